using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with fixed random numbers, no prefs and a spore prefab.</summary>
public abstract class Scene : IDisposable
{
	protected readonly GameObject spore;

	protected Scene()
	{
		PlayerPrefs.file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stand-in-test-prefs.txt");
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		spore = Level.Spore();
	}

	public void Dispose() => Engine.Reset();

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Step(1 / 60f);
	}

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1200 && !done(); i++) Engine.Step(1 / 60f);
		Assert.True(done());
	}

	/// <summary>A level cell that does not fire on its own.</summary>
	protected GameObject Cell(string tag, float x = 0, float z = 0)
	{
		GameObject cell = Level.Cell(tag, new Vector3(x, 0, z), spore);
		cell.GetComponent<Fire>().fireRate = 1000;
		return cell;
	}

	/// <summary>A spore of the tag flying from one point toward another.</summary>
	protected GameObject Shoot(string tag, Vector3 from, Vector3 to)
	{
		var shot = (GameObject)UnityEngine.Object.Instantiate(spore, from, Quaternion.LookRotation(to - from));
		shot.tag = tag;
		shot.GetComponent<Rigidbody>().velocity = (to - from).normalized * 6;
		return shot;
	}
}
