using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with fixed random numbers and no prefs.</summary>
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
	}

	public void Dispose() => Engine.Reset();

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Step(1 / 60f);
	}
}
