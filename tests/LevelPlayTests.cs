using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPlayTests : Scene
{
	/// <summary>
	/// Objects with no isSpore component give null through ?. and so fail the == true test, which
	/// keeps cells and other tagged objects out of the count.
	/// </summary>
	static GameObject[] Spores(string tag) => GameObject.FindGameObjectsWithTag(tag).Where(o => o.GetComponent<isSpore>()?.spore == true).ToArray();

	[Fact]
	public void FireSpawnsSporesOfItsTagAtItsRateFromItsFirePoint()
	{
		GameObject cell = Level.Cell("White", Vector3.zero, spore);
		var fire = cell.GetComponent<Fire>();
		fire.fireRate = 1;
		// A yaw of 90 points the cell along +x, so its spore should leave with a positive x
		// velocity and a yaw near 90.
		cell.transform.eulerAngles = new Vector3(0, 90, 0);
		Until(() => Spores("White").Length > 0);
		// With fireRate 1 the first spore is expected at 1 s; the window up to 1.02 leaves room
		// for about one frame of lateness.
		Assert.InRange(Time.time, 1, 1.02f);
		GameObject shot = Assert.Single(Spores("White"));
		Assert.Same(fire.whiteSporeMaterial, shot.GetComponent<Renderer>().material);
		Assert.True(Vector3.Distance(fire.firePoint.transform.position, shot.transform.position) < 0.01f);
		Assert.InRange(shot.transform.eulerAngles.y, 85, 95);
		Assert.InRange(shot.GetComponent<Rigidbody>().velocity.x, 5.9f, 6);
		// Time reaches about 2.05 s, so the second shot, due at 2 s, has been fired; both spores
		// still live, since a spore lasts ten seconds.
		Engine.Run(1.05f);
		Assert.Equal(2, Spores("White").Length);
		fire.fireOn = false;
		Engine.Run(2);
		Assert.Equal(2, Spores("White").Length);
	}

	[Fact]
	public void SporeHitShiftsTheCellsStrengthsAndConvertsItAtHalfPlusOne()
	{
		GameObject cell = Cell("Grey");
		Frames(1);
		var s = cell.GetComponent<strengthManager>();
		s.white = 2;
		// A non-zero counter is set so the assertion below can show that a hit of another colour
		// clears it.
		cell.GetComponent<boostCell>().hitCounter = 5;
		GameObject shot = Shoot("White", new Vector3(-3, 0, 0), Vector3.zero);
		Until(() => s.white == 3);
		// The first hit takes White from 2 to 3 and Grey from its starting 7 to 6, which is not
		// yet enough to convert the cell.
		Assert.Equal((6, 0), (s.grey, s.green));
		Assert.Equal(0, cell.GetComponent<boostCell>().hitCounter);
		// A spent spore is retagged NonDestroy and given the dead material, so it stops counting
		// as a live White spore.
		Assert.Equal("NonDestroy", shot.tag);
		Assert.Same(shot.GetComponent<collision>().deadColor, shot.GetComponent<Renderer>().material);
		Assert.True(shot.GetComponent<moveSpore>().hasCollided);
		Assert.Equal("Grey", cell.tag);

		Shoot("White", new Vector3(-3, 0, 0), Vector3.zero);
		// The second hit takes White to 4, the mark at which the cell becomes White and switches
		// to player control.
		Until(() => s.white == 4);
		Assert.Equal("White", cell.tag);
		Assert.True(cell.GetComponent<rotation>().enabled && cell.GetComponent<LineRenderer>().enabled);
		Assert.False(cell.GetComponent<autoRotate>().isEnabled);
		// Index 1 is the cell's second SphereCollider, which is turned off for player-controlled
		// cells.
		Assert.False(cell.GetComponents<SphereCollider>()[1].enabled);
		Assert.True(cell.GetComponent<Fire>().fireOn);
		// The last argument compares to three decimal places.
		Assert.Equal(0.025f, cell.GetComponent<material>().meshObj.GetComponent<Renderer>().material.GetFloat("_OutlineWidth"), 3);

		// A fifth White strength is past the exact mark and converts nothing back.
		s.white = 4;
		// White is set to 4 and the tag changed to Green, so the next hit takes White to 5, one
		// past the mark.
		cell.tag = "Green";
		Shoot("White", new Vector3(-3, 0, 0), Vector3.zero);
		Until(() => s.white == 5);
		Assert.Equal("Green", cell.tag);
	}

	[Fact]
	public void OwnColourHitsCountBoostsAndGrowTheColourButNotForBlack()
	{
		GameObject green = Cell("Green"), black = Cell("Black", 10);
		Frames(1);
		var s = green.GetComponent<strengthManager>();
		s.green = 5;
		Shoot("Green", new Vector3(-3, 0, 0), Vector3.zero);
		// An own-colour hit raises the colour by one and adds one to the boost counter.
		Until(() => s.green == 6);
		Assert.Equal(1, green.GetComponent<boostCell>().hitCounter);
		s.green = 7;
		Shoot("Green", new Vector3(-3, 0, 0), Vector3.zero);
		Until(() => green.GetComponent<boostCell>().hitCounter == 2);
		// At 7 a further own-colour hit still counts toward the boost but leaves the strength at
		// 7.
		Assert.Equal(7, s.green);

		// The Black cell sits at x = 10, so the shot starts 3 units short of it and has 60 frames
		// to arrive.
		GameObject shot = Shoot("Black", new Vector3(7, 0, 0), new Vector3(10, 0, 0));
		Frames(60);
		Assert.Equal(0, black.GetComponent<boostCell>().hitCounter);
		Assert.Equal("Black", shot.tag);
	}

	[Fact]
	public void SporesOfTwoColoursDestroyEachOtherAndOfOneColourPass()
	{
		// a and b are of different colours and meet at the origin; c and d are both White and meet
		// on the line z = 5.
		GameObject a = Shoot("White", new Vector3(-2, 0, 0), Vector3.zero), b = Shoot("Green", new Vector3(2, 0, 0), Vector3.zero);
		GameObject c = Shoot("White", new Vector3(-2, 0, 5), new Vector3(0, 0, 5)), d = Shoot("White", new Vector3(2, 0, 5), new Vector3(0, 0, 5));
		Frames(25);
		Assert.Equal(("NonDestroy", "NonDestroy"), (a.tag, b.tag));
		Assert.True(a.GetComponent<moveSpore>().hasCollided && b.GetComponent<moveSpore>().hasCollided);
		// The scripts set a spore's mass to 0.25 when it collides.
		Assert.Equal(0.25f, a.GetComponent<Rigidbody>().mass);
		Assert.False(c.GetComponent<moveSpore>().hasCollided || d.GetComponent<moveSpore>().hasCollided);
		Frames(30);
		// Destroyed objects compare equal to null, as Unity objects do, which is what shows both
		// spores have been removed.
		Assert.True(a == null && b == null);
	}

	[Fact]
	public void SporeFlashesHalvesAndShrinksAwayAfterTenSeconds()
	{
		GameObject shot = (GameObject)Object.Instantiate(spore, Vector3.zero, Quaternion.identity);
		var life = shot.GetComponent<moveSpore>();
		// At 9.9 s the spore is still alive; the Until below waits for the ten-second mark.
		Engine.Run(9.9f);
		Assert.False(life.hasCollided);
		Until(() => life.hasCollided);
		// The spore's flash must be its own copy, not the prefab's object.
		Assert.NotSame(spore.GetComponent<moveSpore>().flash, life.flash);
		Frames(1);
		// One frame after the collision the scale should be between 0.2 and 0.25, and 0.3 s later
		// the spore is gone.
		Assert.InRange(shot.transform.localScale.x, 0.2f, 0.25f);
		Engine.Run(0.3f);
		Assert.True(shot == null);
	}

	[Fact]
	public void TwelfthOwnHitBoostsTheCellForTwoSeconds()
	{
		// Sound is switched on in the preferences so that the boost plays its audio source.
		PlayerPrefs.SetInt("sound", 1);
		GameObject cell = Cell("White");
		Frames(1);
		var boost = cell.GetComponent<boostCell>();
		Vector3 centre = boost.centerJoint.transform.position;
		for (int i = 0; i < 11; i++) boost.IncrementCounter();
		// Eleven own hits leave the fire rate at its normal 1000.
		Assert.Equal(1000, cell.GetComponent<Fire>().fireRate);
		boost.IncrementCounter();
		// The twelfth hit sets the boost values: rate 250 and speed 350.
		Assert.Equal((250f, 350f), (cell.GetComponent<Fire>().fireRate, cell.GetComponent<Fire>().fireSpeed));
		Assert.True(boost.soundObj.GetComponent<AudioSource>().isPlaying);
		Frames(1);
		Assert.NotEqual(centre, boost.centerJoint.transform.position);
		// Just over the two seconds of the boost, rate and speed go back to 1000 and 300 and the
		// centre joint returns to where it was.
		Engine.Run(2.05f);
		Assert.Equal((1000f, 300f), (cell.GetComponent<Fire>().fireRate, cell.GetComponent<Fire>().fireSpeed));
		Assert.Equal(centre, boost.centerJoint.transform.position);
	}

	[Fact]
	public void StrengthsGrowTheTagsColourEverySevenAndAHalfSecondsWithinLimits()
	{
		GameObject cell = Cell("Grey");
		var s = cell.GetComponent<strengthManager>();
		s.green = 3;
		// After one frame Grey stands at 7, while the Green 3 set before the first frame is still
		// there.
		Frames(1);
		Assert.Equal(7, s.grey);
		// At 7.4 s no tick has happened; by 7.6 s one tick has passed at 7.5 s. Grey is already at
		// its limit and stays at 7, while Green falls from 3 to 2 and White stays 0.
		Engine.Run(7.4f);
		Assert.Equal(3, s.green);
		Engine.Run(0.2f);
		Assert.Equal((7, 2, 0), (s.grey, s.green, s.white));
		Assert.Equal(3f, cell.GetComponent<material>().transitionTime);
	}

	[Fact]
	public void CellLookTakesItsTagsColoursAndEasesTowardTheStrengthBlend()
	{
		GameObject a = Cell("Green"), b = Cell("Green", 5);
		Frames(1);
		var look = a.GetComponent<material>();
		Material mat = look.meshObj.GetComponent<Renderer>().material;
		// Reading material gives each renderer its own copy, so two cells of one colour never
		// share a material.
		Assert.NotSame(mat, b.GetComponent<material>().meshObj.GetComponent<Renderer>().material);
		Assert.Equal((Color)new Color32(0, 180, 24, 255), mat.GetColor("_Color"));
		Assert.Same(look.greenCellNormal, mat.GetTexture("_Normal"));
		Assert.Equal(0, mat.GetFloat("_OutlineWidth"));
		Frames(30);
		// Without an UpdateColor call the colour stays at the Green starting value through 30
		// frames.
		Assert.Equal((Color)new Color32(0, 180, 24, 255), mat.GetColor("_Color"));

		look.UpdateColor();
		// After UpdateColor the colour eases over two seconds toward the blend of the current
		// strengths.
		Engine.Run(2);
		// Green 7 alone: 0, 25 and 3 units of 255 per strength.
		Assert.Equal(175 / 255f, mat.GetColor("_Color").g, 2);
		Assert.Equal(21 / 255f, mat.GetColor("_Color").b, 2);

		look.ChangeToYellow();
		Assert.Equal(0.025f, mat.GetFloat("_OutlineWidth"));
		Assert.Equal((Color)new Color32(209, 255, 45, 255), mat.GetColor("_OutlineColor"));
		Assert.Same(look.yellowCellNormal, mat.GetTexture("_Normal"));
		Engine.Run(1);
		// The yellow outline starts at 0.025 and after one second has eased down to between 0.005
		// and 0.015.
		Assert.InRange(mat.GetFloat("_OutlineWidth"), 0.005f, 0.015f);
	}

	[Fact]
	public void DraggingTheWhiteCellTurnsItFlatTowardThePointerWithAFadingLine()
	{
		GameObject camera = Level.Camera(), cell = Cell("White");
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(10, 0, 0);
		Frames(1);
		// The mouse is pressed over the cell before OnMouseDown, so the camera marks the press as
		// on an object and does not pan.
		Input.PressMouse(Level.ScreenPoint(cell));
		cell.SendMessage("OnMouseDown");
		Assert.True(camera.GetComponent<moveCamera>().onObject);
		Level.Drag(cell, Level.ScreenPoint(cell), Level.ScreenPoint(target));
		var line = cell.GetComponent<LineRenderer>();
		// The line's far end follows the pointer to the target at x = 10 and is drawn nearly
		// opaque.
		Assert.True(Vector3.Distance(line.GetPosition(1), target.transform.position) < 0.01f);
		Assert.InRange(line.endColor.a, 0.9f, 1);
		Engine.Run(1);
		// Aiming at a target on +x on the cell's plane gives yaw 90 and pitch 0; within a second
		// the line has faded out.
		Assert.Equal(90, cell.transform.eulerAngles.y, 0);
		Assert.Equal(0, cell.transform.eulerAngles.x, 1);
		Assert.Equal(0, line.startColor.a);
		Assert.Equal(0, line.endColor.a);
	}

	[Fact]
	public void OnlyAWhiteCellOutsideTheMenuIsAimed()
	{
		GameObject camera = Level.Camera(), grey = Cell("Grey"), menu = Cell("White", 5);
		menu.GetComponent<initiate>().menu = true;
		Frames(1);
		// Neither a Grey cell nor a White menu cell may react to a press and drag.
		foreach (GameObject cell in new[] { grey, menu })
		{
			cell.SendMessage("OnMouseDown");
			Input.mousePosition = new Vector3(100, 100, 0);
			cell.SendMessage("OnMouseDrag");
		}
		Assert.False(camera.GetComponent<moveCamera>().onObject);
		// Unless it is aimed, the menu cell's line end stays at the cell's own position.
		Assert.Equal(menu.transform.position, menu.GetComponent<LineRenderer>().GetPosition(1));
	}

	[Fact]
	public void AutoAimTurnsTowardIncomingSporesElseTheNearestRival()
	{
		GameObject green = Cell("Green"), white = Cell("White", 10), grey = Cell("Grey", 0, -15);
		Engine.Run(1.5f);
		// With no spores in flight the Green cell at the origin faces the nearer rival, White at x
		// = 10 rather than Grey at z = -15, giving yaw 90.
		Assert.Equal(90, green.transform.eulerAngles.y, 0);
		GameObject shot = Shoot("White", new Vector3(0, 0, -1.1f), Vector3.zero);
		// The shot starts 1.1 units behind the Green cell and creeps toward it along +z, so the
		// cell turns to face it, near yaw 180.
		shot.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.3f);
		Frames(30);
		Assert.Contains(shot, green.GetComponent<autoRotate>().spores);
		Assert.InRange(green.transform.eulerAngles.y, 170, 180);

		// With only its own tag in sight it turns toward the nearest tower of any tag.
		Object.Destroy(shot);
		// With every tower Green no rival is left, so the fallback aims at the nearest tower,
		// White at x = 10, for yaw 90.
		white.tag = grey.tag = "Green";
		Engine.Run(1.5f);
		Assert.Equal(90, green.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void GreyFiresOnlyWhileASporeComesAtIt()
	{
		GameObject grey = Cell("Grey");
		Frames(2);
		Assert.False(grey.GetComponent<Fire>().fireOn);
		Shoot("Green", new Vector3(-3, 0, 0), Vector3.zero);
		// After 20 frames the spore from x = -3 is on its way in; 20 frames later it has hit and
		// the cell stops firing.
		Frames(20);
		Assert.True(grey.GetComponent<Fire>().fireOn);
		Frames(20);
		Assert.False(grey.GetComponent<Fire>().fireOn);

		// A spore that passed by and was dropped counts again when it comes back at the cell.
		GameObject pass = Shoot("Green", new Vector3(-3, 0, 0.95f), new Vector3(3, 0, 0.95f));
		Frames(22);
		Assert.True(grey.GetComponent<Fire>().fireOn);
		Frames(40);
		Assert.False(grey.GetComponent<Fire>().fireOn);
		pass.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		// Turning it round sends it back toward the cell at 6 units a second.
		pass.GetComponent<Rigidbody>().velocity = new Vector3(-6, 0, 0);
		Frames(24);
		Assert.True(grey.GetComponent<Fire>().fireOn);
	}

	[Fact]
	public void LevelStartSwitchesRivalsToAutoAimAndListsTowersInSight()
	{
		GameObject white = Cell("White"), grey = Cell("Grey", 5), green = Cell("Green", 10), yellow = Cell("Yellow", 0, 5);
		Frames(1);
		Assert.False(grey.GetComponent<rotation>().enabled || grey.GetComponent<LineRenderer>().enabled);
		Assert.True(grey.GetComponent<autoRotate>().isEnabled);
		// A rival's second SphereCollider is turned on with radius 0.3.
		Assert.Equal((true, 0.3f), (grey.GetComponents<SphereCollider>()[1].enabled, grey.GetComponents<SphereCollider>()[1].radius));
		Assert.True(white.GetComponent<rotation>().enabled);
		Assert.False(white.GetComponents<SphereCollider>()[1].enabled);
		// Grey stands between White and Green.
		Assert.Equal(new[] { grey, yellow }, white.GetComponent<autoRotate>().towers);
		Assert.Equal(new[] { white, green, yellow }, grey.GetComponent<autoRotate>().towers);
		grey.GetComponent<initiate>().TurnOffTriggerCollider();
		// TurnOffTriggerCollider disables only the second collider and leaves the first on.
		Assert.False(grey.GetComponents<SphereCollider>()[1].enabled);
		Assert.True(grey.GetComponents<SphereCollider>()[0].enabled);
	}

	[Fact]
	public void LevelIsWonWhenAllTowersAreWhite()
	{
		GameObject a = Cell("White"), b = Cell("Grey", 10);
		winLevel win = Level.Outcome("level3");
		win.tutorialText = new GameObject("tutorial");
		// After 5.1 s, with Grey still standing, the level is neither won nor lost; once the last
		// tower is White, two more seconds are enough to win.
		Engine.Run(5.1f);
		Assert.False(win.winStuff.activeSelf || win.loseStuff.activeSelf);
		b.tag = "White";
		Engine.Run(2);
		Assert.True(win.winStuff.activeSelf);
		Assert.False(win.loseStuff.activeSelf || win.pauseStuff.activeSelf || win.tutorialText.activeSelf);
		Assert.False(a.GetComponent<Fire>().enabled || b.GetComponent<Fire>().enabled);
		// Winning stores 1 under the level's key; losing in the next test leaves it at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("level3"));
	}

	[Fact]
	public void LevelIsLostWhenNoTowerIsWhite()
	{
		GameObject a = Cell("Green");
		winLevel win = Level.Outcome("level3");
		Engine.Run(5.1f);
		Assert.True(win.loseStuff.activeSelf);
		Assert.False(win.winStuff.activeSelf || win.pauseStuff.activeSelf || a.GetComponent<Fire>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("level3"));
	}

	[Fact]
	public void CiliaGrowOnSomeJointsInTheCellsColourAndSwingWithIt()
	{
		GameObject cell = Cell("Orange");
		var manager = cell.GetComponent<ciliaManager>();
		Frames(2);
		// Cilia grow on only some joints, so the count lies between 1 and 9.
		Assert.InRange(manager.ciliaList.Count, 1, 9);
		cilia one = manager.ciliaList[0].GetComponent<cilia>();
		Assert.Same(manager.orange, one.ciliaMesh.GetComponent<Renderer>().material);
		// Each cilium object is the parent of its first joint.
		Assert.Same(one.gameObject, one.joint0.transform.parent.gameObject);
		manager.ChangeCiliaToBlack();
		Assert.True(manager.ciliaList.All(c => c.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material == manager.black));

		Vector3 out0 = one.joint0.transform.position - cell.transform.position;
		float bearing = Mathf.Atan2(out0.x, out0.z) * Mathf.Rad2Deg;
		// Atan2(x, z) gives the joint's compass bearing from the cell, which may be negative;
		// passing the yaw through Quaternion.Euler brings both values into the same 0 to 360 range
		// before comparing.
		Assert.Equal(bearing, Quaternion.Euler(0, one.joint0.transform.eulerAngles.y, 0).eulerAngles.y, 0);
		Quaternion before = one.joint2.transform.rotation;
		Assert.Equal(0, one.joint1.GetComponent<Rigidbody>().angularVelocity.y);
		Frames(1);
		// While the cell stands still the joints keep their rotation and the swing stays at 0.
		Assert.Equal(before.eulerAngles, one.joint3.transform.rotation.eulerAngles);
		Assert.Equal(0, one.joint1.GetComponent<Rigidbody>().angularVelocity.y);
		// The cell turns the cilium's bearing from 170 across 180 to -170: it swings against the turn.
		cell.transform.eulerAngles = new Vector3(0, 170 - bearing, 0);
		Frames(1);
		float spin = one.joint1.GetComponent<Rigidbody>().angularVelocity.y;
		cell.transform.eulerAngles = new Vector3(0, 190 - bearing, 0);
		Frames(1);
		// The second turn crosses 180, so a lower spin shows the swing is measured across the
		// wrap, not as a jump of nearly 360.
		Assert.True(one.joint1.GetComponent<Rigidbody>().angularVelocity.y < spin);
	}

	[Fact]
	public void MembraneJointsMoveTowardHeightMapOffsetsFromNeighbouringRows()
	{
		var map = new Texture2D(4, 4);
		for (int x = 0; x < 4; x++)
			for (int y = 0; y < 4; y++) map.SetPixel(x, y, new Color(1, 0, 0));
		var parent = new GameObject("membrane", typeof(textureGet)).GetComponent<textureGet>();
		var joints = Enumerable.Range(0, 3).Select(i => new GameObject("joint", typeof(textureGet)).GetComponent<textureGet>()).ToArray();
		parent.parent = true;
		parent.moveObjects = joints.Select(j => j.gameObject).ToArray();
		foreach (textureGet t in joints.Append(parent))
		{
			t.heightMap = map;
			t.frequency = 1;
			t.speed = 1;
			t.movementScale = 2;
		}
		var still = new GameObject("still joint", typeof(textureGet)).GetComponent<textureGet>();
		still.transform.localPosition = new Vector3(0.5f, 0, 0.5f);
		still.speed = 1;
		Frames(1);
		// Joint 2 samples the row just after the parent's, at the parent's column.
		Assert.Equal((parent.x, parent.y + 1), (joints[2].x, joints[2].y));
		Assert.Equal(parent.x, joints[1].x);
		// The parent's column must stay inside the map's 0..3 pixel range.
		for (int i = 0; i < 5; i++, Frames(1)) Assert.InRange(parent.x, 0, map.width - 1);
		Engine.Run(2);
		// After two seconds joint 1 has settled at (1, 0, -1); the joint with no height map stays
		// where it was placed.
		Assert.Equal(new Vector3(1, 0, -1), joints[1].transform.localPosition);
		Assert.Equal(new Vector3(0.5f, 0, 0.5f), still.transform.localPosition);
	}

	[Fact]
	public void ColliderCentreIsTheMeanOfTheJoints()
	{
		var follow = new GameObject("cell", typeof(SphereCollider), typeof(updateCollider)).GetComponent<updateCollider>();
		follow.joints = new[] { new GameObject("a"), new GameObject("b") };
		follow.joints[0].transform.localPosition = new Vector3(1, 0, 2);
		follow.joints[1].transform.localPosition = new Vector3(3, 0, 0);
		Frames(1);
		// The centre is the mean of the joints: ((1+3)/2, 0, (2+0)/2) gives (2, 0, 1).
		Assert.Equal(new Vector3(2, 0, 1), follow.GetComponent<SphereCollider>().center);
	}

	[Fact]
	public void SpringFollowsTheTargetsYaw()
	{
		var follower = new GameObject("follower", typeof(spring)).GetComponent<spring>();
		follower.targetObj = new GameObject("target");
		follower.targetObj.transform.eulerAngles = new Vector3(0, 90, 0);
		(follower.weight, follower.stiffness, follower.damping, follower.speed) = (1, 0.1f, 0.3f, 1);
		Frames(1);
		// In one frame the yaw moves from 0 to about 6.3 toward the target's 90, and settles on 90
		// within 120 frames.
		Assert.Equal(6.3f, follower.transform.eulerAngles.y, 3);
		Frames(120);
		Assert.Equal(90, follower.transform.eulerAngles.y, 0);
		// A target crossing 0 is followed the short way.
		follower.transform.eulerAngles = new Vector3(0, 350, 0);
		follower.targetObj.transform.eulerAngles = new Vector3(0, 10, 0);
		Frames(1);
		// Moving from 350 to 10 the yaw goes up through 360 rather than down through 180.
		Assert.InRange(follower.transform.eulerAngles.y, 350.5f, 360);
		Frames(120);
		Assert.Equal(10, follower.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void FlashRemovesItselfJustAfterItsFirstFrame()
	{
		var bang = (GameObject)Object.Instantiate(spore.GetComponent<collision>().flash, Vector3.zero, Quaternion.identity);
		Frames(3);
		// The flash is still there after three frames and gone after the fourth.
		Assert.False(bang == null);
		Frames(1);
		Assert.True(bang == null);
	}

	[Fact]
	public void ColourChangeRingGrowsAndFades()
	{
		var ring = new GameObject("ring", typeof(Renderer), typeof(colorChange)) { tag = "White" };
		var shared = new Material(Shader.Find("ring"));
		ring.GetComponent<Renderer>().sharedMaterial = shared;
		Frames(2);
		Material mat = ring.GetComponent<Renderer>().material;
		// Reading material copies the shared material, so the ring's changes do not reach the
		// shared one.
		Assert.NotSame(shared, mat);
		Assert.Equal((Color)new Color32(154, 251, 255, 255), mat.GetColor("_Color"));
		Assert.Equal(0.99f, mat.GetFloat("_Opacity"), 4);
		// Two frames grow the scale by 1.005 each, giving 1.005 × 1.005, about 1.010.
		Assert.Equal(1.005f * 1.005f, ring.transform.localScale.x, 4);
	}

	[Fact]
	public void LabelsShowTheParentsTagAndTheFrameRate()
	{
		var label = new GameObject("label", typeof(TextMesh), typeof(tagText));
		label.GetComponent<tagText>().parent = Cell("Grey");
		var rate = new GameObject("rate", typeof(Text), typeof(frameRate));
		Frames(1);
		Assert.Equal("Grey", label.GetComponent<TextMesh>().text);
		// The label reads the parent's tag again on each frame.
		label.GetComponent<tagText>().parent.tag = "White";
		Frames(1);
		Assert.Equal("White", label.GetComponent<TextMesh>().text);
		// The frame-rate text is expected to read 60 to one decimal place.
		Assert.Equal(60, float.Parse(rate.GetComponent<Text>().text), 1);
	}

	[Fact]
	public void DragTurnsTheObjectTowardTheDragPointAtItsSpeed()
	{
		Level.Camera();
		var turner = new GameObject("turner", typeof(mouseClickDrag));
		turner.GetComponent<mouseClickDrag>().rotationSpeed = 45;
		Vector3 point = UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(10, 10, 0));
		Input.mousePosition = point;
		turner.SendMessage("OnMouseDrag");
		Engine.Run(1);
		// Turning at 45 degrees a second, the object is 45 degrees off forward after one second.
		Assert.Equal(45, Vector3.Angle(Vector3.forward, turner.transform.forward), 0);
		Engine.Run(2);
		// The drag point at (10, 10, 0) lies 90 degrees from forward, so by three seconds the turn
		// is complete and forward lies along (1, 1, 0).
		Assert.Equal(0, Vector3.Angle(new Vector3(1, 1, 0), turner.transform.forward), 0);
	}

	[Fact]
	public void DragPrintsMouseHover()
	{
		var hover = new GameObject("hover", typeof(mouseHover));
		var output = new StringWriter();
		System.Console.SetOut(output);
		hover.SendMessage("OnMouseDrag");
		hover.SendMessage("OnMouseDrag");
		// Standard output is restored before the assertion, so nothing written later ends up in
		// the captured text.
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal("mouse hover\nmouse hover\n", output.ToString());
	}
}
