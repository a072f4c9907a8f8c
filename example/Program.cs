using UnityEngine;

// The project's start: plays one level on the engine stand-in and prints how it goes.
Random.InitState(1);
Level.Camera();
GameObject spore = Level.Spore();
GameObject player = Level.Cell("White", new Vector3(-8, 0, 0), spore);
GameObject[] cells = { player, Level.Cell("Grey", new Vector3(4, 0, 0), spore), Level.Cell("Green", new Vector3(14, 0, 0), spore) };
winLevel outcome = Level.Outcome("level2");

Engine.Step(1 / 60f);
// The player aims the White cell at the Grey one.
Level.Drag(player, Level.ScreenPoint(player), Level.ScreenPoint(cells[1]));

for (int frame = 1; frame <= 120 * 60 && !outcome.winStuff.activeSelf && !outcome.loseStuff.activeSelf; frame++)
{
	Engine.Step(1 / 60f);
	if (frame % (5 * 60) == 0)
	{
		System.Console.WriteLine($"{Time.time,5:F1} s");
		foreach (GameObject cell in cells)
		{
			var s = cell.GetComponent<strengthManager>();
			System.Console.WriteLine($"  {cell.name,-10} now {cell.tag,-6} white {s.white} grey {s.grey} green {s.green} orange {s.orange} yellow {s.yellow} black {s.black}");
		}
	}
}
string result = outcome.winStuff.activeSelf ? "won" : outcome.loseStuff.activeSelf ? "lost" : "undecided after two minutes";
System.Console.WriteLine($"Level {result} at {Time.time:F1} s; PlayerPrefs level2 = {PlayerPrefs.GetInt("level2")}");
