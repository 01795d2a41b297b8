/*
 * Base for the xUnit scene tests: clears PlayerPrefs before each test, finds scene objects by
 * name, and taps objects in turn, settling the scene after each tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test.
	/// </summary>
	protected SceneTest () { PlayerPrefs.DeleteAll(); }

	/// <summary>
	/// Single throws when no object has the name or more than one does.
	/// </summary>
	protected static GameObject find (string name) { return Engine.objects.Single(o => o.name == name); }
	protected static T component<T> () where T : Component { return Engine.objects.Select(o => o.GetComponent(typeof(T))).OfType<T>().Single(); }
	protected static string look (string name) { return find(name).renderer.material.name; }

	protected static void tap (params string[] names)
	{
		foreach (string name in names)
		{
			// Fails with the object's name as the message when no active object has that name.
			Assert.True(Scenes.Tap(name), name);
			Scenes.Settle();
		}
	}
}
