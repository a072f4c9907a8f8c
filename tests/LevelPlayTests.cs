using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests : Scene
{
	static GameObject[] Spores() => GameObject.FindGameObjectsWithTag("White").Where(o => o.GetComponent<isSpore>()?.spore == true).ToArray();

	[Fact]
	public void FireSpawnsSporesOfItsTagAtItsRateFromItsFirePoint()
	{
		GameObject cell = Level.Cell("White", Vector3.zero, Level.Spore());
		var fire = cell.GetComponent<Fire>();
		fire.fireRate = 1;
		while (Spores().Length == 0) Frames(1);
		Assert.InRange(Time.time, 1, 1.02f);
		GameObject spore = Assert.Single(Spores());
		Assert.Same(fire.whiteSporeMaterial, spore.GetComponent<Renderer>().material);
		Assert.True(Vector3.Distance(fire.firePoint.transform.position, spore.transform.position) < 0.2f);
		Assert.True(spore.GetComponent<Rigidbody>().velocity.magnitude > 5);
		Engine.Run(1.05f);
		Assert.Equal(2, Spores().Length);
	}
}
