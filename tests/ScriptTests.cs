/*
 * Provides the Scene helpers that advance frames and capture console output, and checks FPS,
 * PauseSlide, Rotate, Skew, Sky, ZeroZed and TestFPS frame by frame. Tests across the assembly run
 * one at a time because Engine, Time, Input and Screen hold static state, which each constructor
 * clears.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	public static void Frames(int count, float deltaTime)
	{
		for(int i=0; i<count; i++)
			Engine.Frame(deltaTime);
	}

	// What the scripts log while the action runs.
	public static string Log(Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		// Output is restored in finally, so a failing action does not leave the console captured.
		// Only Console.Out is taken, so Debug.LogError output does not appear.
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}

public class ScriptTests
{
	public ScriptTests()
	{
		Engine.Clear();
	}

	[Fact]
	public void FpsLogsHelloThenEachFrameTime()
	{
		new GameObject("FPS").AddComponent<FPS>();
		// The greeting is expected in the first frame, ahead of that frame's time.
		Assert.Equal("Hello, world!\n0.25\n0.5\n", Scene.Log(() => { Engine.Frame(0.25f); Engine.Frame(0.5f); }));
	}

	[Fact]
	public void PauseSlideSlidesInFromTheLeftOnEnable()
	{
		PauseSlide slide = new GameObject("Slide").AddComponent<PauseSlide>();
		// Adding the component is expected to place it at -1.38 at once. It is expected at -0.23
		// after 0.25 s and at exactly 0 after 0.375 s.
		Assert.Equal(-1.38f, slide.transform.localPosition.x, 4);
		Scene.Frames(2, 0.125f);
		Assert.Equal(-0.23f, slide.transform.localPosition.x, 4);
		Engine.Frame(0.125f);
		Assert.Equal(0, slide.transform.localPosition.x);
	}

	[Fact]
	public void RotateStepsThirtyDegreesBackwardsEachOneOverSpeedSeconds()
	{
		Rotate rotate = new GameObject("Rotate").AddComponent<Rotate>();
		Rotate other = new GameObject("Rotate").AddComponent<Rotate>();
		rotate.speed = other.speed = 2;
		Engine.Frame(0.25f);
		// The first quarter second is expected to leave the rotation unchanged. At 0.5 s it steps
		// to 330, and at 1 s to 300. Two objects with the same speed stay in step.
		Assert.Equal(Vector3.zero, rotate.transform.eulerAngles);
		Engine.Frame(0.25f);
		Assert.Equal(330, rotate.transform.eulerAngles.z);
		Scene.Frames(2, 0.25f);
		Assert.Equal(300, rotate.transform.eulerAngles.z);
		Assert.Equal(rotate.transform.eulerAngles, other.transform.eulerAngles);
	}

	[Fact]
	public void SkewSwaysOnlyTheTopVerticesWithinAmplitude()
	{
		GameObject quad = new GameObject("Skew");
		Vector3[] start = { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0) };
		quad.AddComponent<MeshFilter>().mesh = new Mesh();
		quad.GetComponent<MeshFilter>().mesh.vertices = start;
		quad.AddComponent<Skew>().amplitude = 0.1f;
		float min = 1, max = 0;
		for(int i=0; i<8; i++)
		{
			Engine.Frame(0.03f);
			Vector3[] v = quad.GetComponent<MeshFilter>().mesh.vertices;
			// The bottom vertices stay put. The top pair moves together, keeping its width of 1
			// and its y of 0.5, with x within the 0.1 amplitude.
			Assert.Equal(new[] { start[0], start[3] }, new[] { v[0], v[3] });
			Assert.InRange(v[1].x, 0.4f, 0.6f);
			Assert.Equal(-1, v[2].x - v[1].x, 4);
			Assert.Equal(0.5f, v[2].y);
			min = Math.Min(min, v[1].x);
			max = Math.Max(max, v[1].x);
		}
		Assert.True(max > min);
	}

	[Fact]
	public void SkyCirclesAtAmplitudeAroundAPointAmplitudeAboveItsStart()
	{
		Sky sky = new GameObject("Sky").AddComponent<Sky>();
		// The position is set after AddComponent but before any frame, so the circle's centre is
		// expected from where the object stands at its first frame.
		sky.transform.position = new Vector3(1, 2, 3);
		sky.amplitude = 0.5f;
		for(int i=0; i<5; i++)
		{
			Engine.Frame(0.03f);
			// The centre is the start raised by the amplitude: (1, 2 + 0.5, 3).
			Vector3 d = sky.transform.position - new Vector3(1, 2.5f, 3);
			Assert.Equal(0.5f, Math.Sqrt(d.x * d.x + d.y * d.y), 4);
			Assert.Equal(0, d.z);
		}
	}

	[Fact]
	public void ZeroZedMovesToZeroZ()
	{
		ZeroZed zed = new GameObject("ZeroZed").AddComponent<ZeroZed>();
		zed.transform.position = new Vector3(1, 2, 3);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(1, 2, 0), zed.transform.position);
	}

	[Fact]
	public void TestFPSSwapsItsObjectsOnEachTouchThatBegins()
	{
		GameObject a = new GameObject("a"), b = new GameObject("b"), test = new GameObject("TestFPS");
		// The object is inactive while g is assigned, so TestFPS wakes with g set. It is then
		// expected to show a and hide b.
		test.active = false;
		test.AddComponent<TestFPS>().g = new GameObject[] { a, b };
		test.active = true;
		Assert.True(a.active && !b.active);
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Moved } };
		Engine.Frame(0.1f);
		Assert.True(a.active && !b.active);
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began } };
		// A Moved touch changes nothing; only a Began touch swaps the two objects.
		Engine.Frame(0.1f);
		Assert.True(b.active && !a.active);
	}
}
