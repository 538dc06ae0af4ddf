/*
 * Drives LogoLoader through its splash sequence in quarter-second frames. It reads the splash
 * material and the camera to check which logo shows, its fade, the camera's size and colour, and
 * the hand-over to the menu level. Each test starts from a cleared scene holding one 512×256 logo,
 * three background colours, a camera and an inactive chamoline object.
 */
using UnityEngine;
using Xunit;

public class LogoLoaderTests
{
	private LogoLoader	_logo;
	private Texture		_inspectorLogo = new Texture { width = 512, height = 256 };
	private Color[]		_colors = { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) };

	public LogoLoaderTests()
	{
		Engine.Clear();
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<Renderer>();
		_logo = splash.AddComponent<LogoLoader>();
		_logo.logos = new Texture[] { _inspectorLogo };
		_logo.colors = _colors;
		_logo.ortoCamera = new GameObject("Camera").AddComponent<Camera>();
		_logo.chamoline = new GameObject("Chamoline");
		_logo.chamoline.active = false;
	}

	/// <summary>
	/// Advances the frames and returns the renderer's material, so one call both steps and reads.
	/// </summary>
	private Material Frames(int count)
	{
		Scene.Frames(count, 0.25f);
		return _logo.renderer.material;
	}

	[Fact]
	public void ShowsEachLogoInTurnThenLoadsTheMenu()
	{
		string log = Scene.Log(() => Frames(3));
		// The first logo file must be asked for before the second.
		Assert.InRange(log.IndexOf("logo_01.png"), 0, log.IndexOf("logo_02.png"));
		Material material = _logo.renderer.material;
		Texture first = material.mainTexture;
		// Loaded files are 1024 wide, unlike the 512-wide logo set in the inspector.
		Assert.Equal(1024, first.width);
		Assert.Equal(0.25f, material.color.a);
		// 3.84 fits the screen height over 200 (768 / 200); the iOS test's 800 gives 4.
		Assert.Equal(3.84f, _logo.ortoCamera.orthographicSize, 4);
		Assert.Equal(_colors[0], _logo.ortoCamera.backgroundColor);
		Assert.Equal(1, Frames(5).color.a);
		// Alpha is expected at 0.25 after 0.75 s, 1 after 2 s and 0.5 after 4 s: a fade in, a hold
		// and a fade out.
		Assert.Equal(0.5f, Frames(8).color.a);
		Texture second = Frames(2).mainTexture;
		Assert.NotSame(first, second);
		Assert.Equal(1024, second.width);
		Assert.Equal(_colors[1], _logo.ortoCamera.backgroundColor);
		Assert.Equal(10.24f, _logo.transform.localScale.x, 4);
		Assert.Equal(0.25f, Frames(1).color.a);
		Assert.Same(_inspectorLogo, Frames(15).mainTexture);
		Assert.Equal(_colors[2], _logo.ortoCamera.backgroundColor);
		// 0.75 matches 768 / 1024.
		Assert.Equal(new Vector2(1, 0.75f), material.mainTextureScale);
		Frames(3);
		Assert.False(_logo.chamoline.active);
		Frames(1);
		// The chamoline comes on only one frame after the last fade, when the loader disables
		// itself and loads "01_menu".
		Assert.True(_logo.chamoline.active && !_logo.enabled);
		Assert.Equal("01_menu", Application.loadedLevelName);
	}

	[Fact]
	public void AClickDuringAHoldJumpsToTheFadeOut()
	{
		Frames(8);
		Input.buttonDown = 0;
		// A click during the hold is expected to jump to the fade out, giving 0.75 two frames
		// later.
		Assert.Equal(0.75f, Frames(2).color.a);
	}

	[Fact]
	public void OnIosLoadsTheLogoThatFitsTheScreenAndTakesItsSize()
	{
		APvDZ_Platform.current = PLATFORM.IOS;
		Screen.width = 1280;
		Screen.height = 800;
		try
		{
			Assert.Contains("index 3 1280X800", Scene.Log(() => Frames(4)));
		}
		finally { APvDZ_Platform.current = PLATFORM.ANDROID; }
		Assert.Equal(12.8f, _logo.transform.localScale.x, 4);
		Assert.Equal(8, _logo.transform.localScale.y, 4);
		Assert.Equal(4, _logo.ortoCamera.orthographicSize, 4);
	}

	[Fact]
	public void AMissingLogoIsLoggedAndSkipped()
	{
		string dataPath = Application.dataPath;
		Application.dataPath = "/nowhere";
		try
		{
			Assert.Contains("Couldn't open file /nowhere/StreamingAssets/logo_01.png", Scene.Log(() => Frames(3)));
		}
		finally { Application.dataPath = dataPath; }
		// After the error is logged, the inspector's logo still shows.
		Assert.Same(_inspectorLogo, _logo.renderer.material.mainTexture);
	}
}
