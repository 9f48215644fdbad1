/*
 * Shared base for the scene tests: the constructor resets Host, so every test starts on an empty
 * scene, and the helpers build named, tagged objects at a position, add components, count objects
 * by name and create a Game with a difficulty (2 by default). Parallel test runs are disabled
 * because Host state is shared by all tests.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty stand-in scene; objects are built as a scene would hold them.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Host.Reset(); }

	protected static GameObject Place(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		return go;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component
	{
		return Place(name, Vector3.zero, tag).AddComponent<T>();
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
	{
		// The tolerance is compared against the distance between the two vectors, not per
		// component.
		Assert.True((expected - actual).magnitude <= tolerance, "expected " + expected + ", got " + actual);
	}

	protected static int Count(string name) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	protected static Game NewGame(int difficulty = 2)
	{
		Game game = Add<Game>("Game");
		game.pprefsGameDifficulty = difficulty;
		return game;
	}
}
