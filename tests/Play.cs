using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: a scene from the scene table, frames, the pointer; it keeps
/// what the game prints.
/// </summary>
static class Play
{
	static StringWriter output;

	public static void Open(string scene)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Assert.True(Engine.Open(scene));
	}

	public static void Wait(float seconds)
	{
		Engine.Wait(seconds);
	}

	/// <summary>
	/// Presses, holds for about that long, releases.
	/// </summary>
	public static void Hold(string name, float seconds)
	{
		Assert.True(Engine.Press(name));
		Engine.Wait(seconds - Engine.frameTime);
		Engine.Release();
	}

	public static void Tap(string name)
	{
		Hold(name, Engine.frameTime);
	}

	public static void Drag(string name, float x, float y)
	{
		Assert.True(Engine.Press(name));
		Engine.Drag(x, y);
		Engine.Release();
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	public static float Alpha(string name)
	{
		return Find(name).GetComponent<tk2dSprite>().color.a;
	}

	public static bool Enabled(string button)
	{
		return Find(button).GetComponent<tk2dButton>().enabled;
	}

	/// <summary>
	/// How many times the game printed that line; no script may have failed.
	/// </summary>
	public static int Count(string line)
	{
		string[] lines = output.ToString().Split(Environment.NewLine);
		Assert.DoesNotContain(lines, l => l.Contains("Exception in "));
		return lines.Count(l => l == line);
	}

	public static string Scene
	{
		get { return SceneTable.buildList[Application.loadedLevel]; }
	}
}
