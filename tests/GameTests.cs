/*
 * Runs PointText, PauseParticle, Slow, Test and CollisionClass.GetIntersect through Engine.Frame
 * and checks positions, scales, texture offsets, logs and lifetimes. The constructor clears the
 * static scene, time and screen size before each test. Tests that need Prefabs fields set them
 * themselves before calling the script.
 */
using AShim;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		Engine.Clear();
	}

	[Fact]
	public void PointTextPopsUpUnderEnemiesDriftsAndGoes()
	{
		Prefabs.textMaterial = new Material();
		PointText text = PointText.Create(new Vector3(1, 2, 5), "+25");
		// The text is expected at the given x and y, at z -8.1.
		Vector3 start = new Vector3(1, 2, -8.1f);
		Assert.Same(Enemies.GetTransform(), text.transform.parent);
		Assert.Equal(start, text.transform.position);
		Vector3[] v = text.GetComponent<MeshFilter>().mesh.vertices;
		Assert.Equal(12, v.Length);
		// Three characters give 12 vertices, four each. The figures fit IF_Text's layout at a
		// character scale of 3, centred on x 0: the third quad starts at -4.5 + 2·3 = 1.5, so its
		// right edge v[9] is at 4.5 and its top v[10] at 3.
		Assert.Equal(new[] { -4.5f, 0, 4.5f, 3 }, new[] { v[0].x, v[0].y, v[9].x, v[10].y });
		float size = 0.4f * CONST.CHARACTER_SIZE_MULTIPLIER;
		Engine.Frame(0.25f);
		// After 0.25 s the text is expected larger than its final size, then back to exactly that
		// size after 1 s.
		Assert.InRange(text.transform.localScale.x, 1.05f * size, 1.1f * size);
		Scene.Frames(3, 0.25f);
		Assert.Equal(size, text.transform.localScale.x, 4);
		Vector3 drift = text.transform.position - start;
		// After 1 s it has drifted 0.0375 right and 0.1875 up, given a cell radius of 0.5.
		Assert.Equal(0.075f * CONST.CELL_RADIUS, drift.x, 4);
		Assert.Equal(0.375f * CONST.CELL_RADIUS, drift.y, 4);
		Scene.Frames(8, 0.25f);
		Assert.True(text);
		Engine.Frame(0.25f);
		// It is expected to survive 12 frames (3 s) and be destroyed on the 13th, so the bool
		// conversion gives false.
		Assert.False(text);
	}

	[Fact]
	public void PauseParticleScalesItsEmitterAndRunsItUnlessPaused()
	{
		GameObject particles = new GameObject("Particles");
		ParticleEmitter emitter = particles.AddComponent<ParticleEmitter>();
		emitter.minSize = 1;
		emitter.maxSize = 2;
		emitter.minEnergy = 3;
		emitter.rndVelocity = new Vector3(1, 0, 2);
		particles.AddComponent<PauseParticle>();
		float m = CONST.CHARACTER_SIZE_MULTIPLIER;
		// Scaling is expected as soon as the component is added, before any frame.
		Assert.Equal(new[] { m, 2 * m, 3 * m }, new[] { emitter.minSize, emitter.maxSize, emitter.minEnergy });
		Assert.Equal(new Vector3(m, 0, 2 * m), emitter.rndVelocity);
		GameLogic.isPause = true;
		Engine.Frame(0.1f);
		Assert.False(emitter.enabled);
		GameLogic.isStartingLevel = true;
		Engine.Frame(0.1f);
		Assert.True(emitter.enabled);
		// These flags are static and not reset by Engine.Clear, so the test clears them itself.
		GameLogic.isPause = GameLogic.isStartingLevel = false;

		GameObject bare = new GameObject("Bare");
		bare.AddComponent<PauseParticle>();
		// With no emitter, the PauseParticle is expected to remove itself, and the next frame must
		// not throw.
		Assert.Null(bare.GetComponent<PauseParticle>());
		Engine.Frame(0.1f);
	}

	[Fact]
	public void SlowShowsACopyAtPosSteppingThroughItsAtlas()
	{
		GameObject prefab = new GameObject("Slow");
		prefab.AddComponent<Renderer>();
		Prefabs.slow = prefab.AddComponent<Slow>();
		prefab.active = false;
		Slow slow = Slow.Show(new Vector3(1, 2, 3));
		Assert.NotSame(Prefabs.slow, slow);
		Assert.Equal(new Vector3(1, 2, 3), slow.transform.position);
		string offsets = "";
		for(int i=0; i<5; i++)
		{
			Engine.Frame(0.125f);
			offsets += slow.renderer.material.mainTextureOffset;
		}
		// Each 0.125 s frame steps the offset through a 2×2 atlas and back to (0, 0), printed in
		// the Vector2 format with one decimal.
		Assert.Equal("(0.0, 0.0)(0.5, 0.5)(0.0, 0.5)(0.5, 0.0)(0.0, 0.0)", offsets);
	}

	[Fact]
	public void TestLogsWhereEachSegmentEntersTheBox()
	{
		new GameObject("Test").AddComponent<Test>();
		Assert.Equal("(2.0, 3.0)\n(3.0, 3.0)\n", Scene.Log(() => Engine.Frame(0.1f)));
	}

	[Fact]
	public void GetIntersectGivesTheStartInsideAndTheEndOnAMiss()
	{
		Box box = new Box(new Vector2(0, 0), new Vector2(5, 3));
		// The box spans 0 to 5 in x and 0 to 3 in y. The first segment starts inside, so enter
		// stays 0 and the start comes back.
		Assert.Equal(new Vector2(1, 1), CollisionClass.GetIntersect(new Segment(new Vector2(1, 1), new Vector2(9, 9)), box));
		// With no y change and y 4 above the box, Clip sets enter to 2, past leave, so the end
		// comes back.
		Assert.Equal(new Vector2(4, 4), CollisionClass.GetIntersect(new Segment(new Vector2(1, 4), new Vector2(4, 4)), box));
		// x limits the segment to t ≤ 1/3, while y gives t ≥ 2/3; enter exceeds leave, so the end
		// (7, 2) comes back.
		Assert.Equal(new Vector2(7, 2), CollisionClass.GetIntersect(new Segment(new Vector2(4, 5), new Vector2(7, 2)), box));
	}
}
