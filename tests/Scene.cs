using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected SceneTest() { Host.Reset(); }
	public void Dispose() { Host.Reset(); }

	protected static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		return go;
	}
}
