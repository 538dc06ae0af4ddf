// Plays the engine's part: builds one scene of the game's scripts (those named on the command line,
// or all), runs it at 30 frames a second for 10 seconds and prints, once a second, what the renderer
// would show.
using System;
using System.Collections.Generic;
using UnityEngine;

// With no arguments every script is included; otherwise only those whose names match an argument
// exactly, case included.
List<string> names = new List<string>(args);
bool Has(string name) => names.Count == 0 || names.Contains(name);
// The GameObject constructor adds each object to Engine.scene, so everything made here is printed
// once a second while it is active.
GameObject Make(string name, float x, float y, float z)
{
	GameObject o = new GameObject(name);
	o.transform.position = new Vector3(x, y, z);
	return o;
}

Camera camera = Make("Camera", 0, 0, -10).AddComponent<Camera>();
if(Has("LogoLoader"))
{
	GameObject splash = Make("Splash", 0, 0, 0);
	splash.AddComponent<Renderer>();
	LogoLoader logo = splash.AddComponent<LogoLoader>();
	logo.logos = new Texture[] { new Texture { width = 1024, height = 1024 } };
	logo.colors = new Color[] { new Color(0, 0, 0, 1), new Color(1, 1, 1, 1), new Color(0, 0.2f, 0.4f, 1) };
	logo.ortoCamera = camera;
	logo.chamoline = Make("Chamoline", 0, 0, 0);
	logo.chamoline.active = false;
}
if(Has("FPS"))
	Make("FPS", 0, 0, 0).AddComponent<FPS>();
if(Has("PauseParticle"))
{
	GameObject particles = Make("Particles", 1, 0, 0);
	ParticleEmitter emitter = particles.AddComponent<ParticleEmitter>();
	// The emitter's values are set before PauseParticle is added, because adding a behaviour to an
	// active object runs its Awake and OnEnable at once, and the tests expect the emitter scaled
	// by then.
	emitter.minSize = emitter.maxSize = emitter.minEnergy = 1;
	particles.AddComponent<PauseParticle>();
}
if(Has("PauseSlide"))
	Make("PauseSlide", 0, 0, 0).AddComponent<PauseSlide>();
if(Has("Rotate"))
	Make("Rotate", 2, 0, 0).AddComponent<Rotate>();
if(Has("Skew"))
{
	GameObject skew = Make("Skew", 3, 0, 0);
	skew.AddComponent<MeshFilter>().mesh = new Mesh();
	skew.GetComponent<MeshFilter>().mesh.vertices = new Vector3[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
	skew.AddComponent<Skew>();
}
if(Has("Sky"))
	Make("Sky", 4, 0, 0).AddComponent<Sky>().amplitude = 0.5f;
if(Has("ZeroZed"))
	Make("ZeroZed", 5, 0, 3).AddComponent<ZeroZed>();
if(Has("TestFPS"))
{
	GameObject test = Make("TestFPS", 0, 0, 0);
	// The object stays inactive while g is filled, so TestFPS's Awake and OnEnable run only when
	// it is switched back on, with g already set.
	test.active = false;
	test.AddComponent<TestFPS>().g = new GameObject[] { Make("Shown", 0, 1, 0), Make("Hidden", 0, 2, 0) };
	test.active = true;
}
if(Has("Test"))
	Make("Test", 0, 0, 0).AddComponent<Test>();
Prefabs.textMaterial = new Material();
// The Slow prefab is built whatever the arguments, and left inactive so it neither updates nor
// prints; Slow.Show works from a copy of it.
GameObject prefab = Make("Slow", 0, 0, 0);
prefab.AddComponent<Renderer>();
Prefabs.slow = prefab.AddComponent<Slow>();
prefab.active = false;
if(Has("Slow"))
	Slow.Show(new Vector3(-2, 1, 0));
if(Has("PointText"))
	PointText.Create(new Vector3(-3, 1, 0), "+25");
if(Has("APvDZ_Purchase"))
	APvDZ_Purchase.Init();

// 300 frames of 1/30 s make 10 simulated seconds.
for(int frame = 1; frame <= 300; frame++)
{
	Engine.Frame(1f / 30);
	// This buy comes after the first frame, which has let Billing answer Init; its own answer
	// comes a frame later.
	if(frame == 1 && Has("APvDZ_Purchase"))
		APvDZ_Purchase.BuyItem(APvDZ_ITEM.UNLOCK, (bool result, int item) => { Debug.Log("Bought: " + result + " " + item); });
	// Only every 30th frame prints: frame 30 is 1 s and frame 300 is 10 s.
	if(frame % 30 != 0)
		continue;
	Console.WriteLine("-- " + frame / 30 + " s");
	foreach(GameObject o in Engine.scene)
	{
		if(!o.active)
			continue;
		Renderer r = o.GetComponent<Renderer>();
		Transform t = o.transform;
		// The Renderer goes through Object's bool conversion, so only objects with a live Renderer
		// add their colour and texture offset.
		Console.WriteLine(o.name + " " + t.position + " " + t.localScale + " " + t.eulerAngles + (r ? " " + r.material.color + " " + r.material.mainTextureOffset : ""));
	}
}
