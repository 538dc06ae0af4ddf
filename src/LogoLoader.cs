/*
 * Shows a splash sequence of logos, then loads the menu scene. Start runs as a coroutine: it loads
 * logo images from StreamingAssets, adds the first inspector logo at the end, and sets up the
 * camera. Update stays idle until that finishes. It then counts each logo down through fade-in,
 * display and fade-out, and moves to the next logo or calls Load. A click is stored in _clickFlag
 * and applied by Click, which shortens the current phase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogoLoader : MonoBehaviour
{
	public float				displayTime = 2;
	public float				fadeTime = 1;
	public float				minFadeTime = 0.5f;
	public bool					lastStop = true;
	
	public Texture[] 			logos;
	public Color[] 				colors;
	public Camera 				ortoCamera;
	public bool					fadeInFirst = false;
	private float				_time;
	private int					_curTexture;
	private bool				_canUpdate = true;
	private	bool				_clickFlag = false;
	
	public GameObject			chamoline;
	
	public IEnumerator Start()
	{
		// Blocks Update until loading has finished.
		_canUpdate = false;
		fadeInFirst = true;
		
		List<Texture> textures = new List<Texture>();
		
		string folder = "file://" + Application.dataPath + "/StreamingAssets/";
		// Only iOS loads logo_00; other platforms start at logo_01; both stop after logo_02.
		for(int i=APvDZ_Platform.current==PLATFORM.IOS? 0: 1; i<3; i++)
		{
			string fileName = folder + "logo_" + i.ToString("00") + ".png";
			Debug.Log(fileName);
			
			if(i == 0)
			{
				int[] widths = {2560, 1920, 1366, 1280, 1024, 800};
				int[] heights = {1440, 1200, 768, 800, 768, 600};
				int index = 0;
				// Picks the first entry that fits the screen in both width and height, with
				// 800x600 as the fallback; a 1366x768 screen fails the first two and gets index 2,
				// so it loads logo_00_2.png.
				while(index < 5 && (Screen.width < widths[index] || Screen.height < heights[index]))
					index++;
				
				Debug.Log("index " + index + " " + widths[index] + "X" + heights[index]);
				Debug.Log("resolution " + Screen.width + "X" + Screen.height);
				fileName = fileName.Replace(".png", "_" + index + ".png");
			}
			
			WWW www = new WWW(fileName);
			yield return www;
			
			// A logo that fails to load is skipped, so the sequence just gets shorter.
			if(www.error == null && www.textureNonReadable != null)
			{
				textures.Add(www.textureNonReadable);
			}
			else
			{
				Debug.Log(www.error);
			}
		}
		
		// The inspector's first logo always shows last; colors needs an entry for every logo in
		// the final list.
		textures.Add(logos[0]);
		logos = textures.ToArray();
		
		_curTexture = 0;
		
		renderer.material.mainTexture = logos[_curTexture];
		if(fadeInFirst)
		{
			// The timer counts down from fadeTime*2+displayTime; with the defaults that is 4 s:
			// fade-in above 2, display above 1, fade-out above 0.
			_time = fadeTime * 2 + displayTime;
			renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0);
		}
		else
		{
			_time = fadeTime + displayTime;
			renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		
		int minLen = Mathf.Min(Screen.width, Screen.height);
		int maxLen = Mathf.Max(Screen.width, Screen.height);
		if(APvDZ_Platform.current != PLATFORM.IOS)
		{
			ortoCamera.orthographicSize = 3932.16f / maxLen * minLen / 768f;
		}
		else
		{
			ortoCamera.orthographicSize = 0.005f * minLen;
			transform.localScale = new Vector3(renderer.material.mainTexture.width, renderer.material.mainTexture.height, 1) * 0.01f;
			
			// On iOS the first logo's background color is replaced here.
			colors[0] = new Color32(0, 53, 101, 0);
		}
		
		ortoCamera.backgroundColor = colors[_curTexture];
		
		_canUpdate = true;
	}
	
	public void Update()
	{
		if(!_canUpdate)
			return;
		
		if(_clickFlag)
		{
			Click();
		}
		
		InputUpdate();
		
		_time -= Time.deltaTime;
		if(_time > fadeTime + displayTime)
		{
			// Alpha rises from 0 to 1; with the defaults, _time 3.5 gives (4-3.5)/1 = 0.5.
			renderer.material.color = new Color(0.5f, 0.5f, 0.5f, (fadeTime * 2 + displayTime - _time) / fadeTime);
		}
		else if(_time > fadeTime)
		{
			// With lastStop the final logo starts the menu load as soon as it is fully shown and
			// never fades out.
			if(_curTexture == logos.Length - 1 && lastStop)
			{
				Load();
			}
			
			renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		else if(_time > 0)
		{
			renderer.material.color = new Color(0.5f, 0.5f, 0.5f, _time / fadeTime);
		}
		else
		{
			if(_curTexture == logos.Length - 1)
			{
				Load();
			}
			else
			{
				_curTexture++;
				renderer.material.mainTexture = logos[_curTexture];
				_time = fadeTime * 2 + displayTime;
				ortoCamera.backgroundColor = colors[_curTexture];
				// Logos after the first use a 1024x768 quad at 0.01 scale.
				this.transform.localScale = new Vector3(1024f, 768f, 1) * 0.01f;
				
				if(_curTexture == logos.Length - 1)
				{
					// The last logo shows only the lower three quarters of its texture height.
					renderer.material.mainTextureScale = new Vector2(1f, 0.75f);
				}
				else
				{
					ortoCamera.orthographicSize = 3932.16f / Mathf.Max(Screen.width, Screen.height) * Mathf.Min(Screen.width, Screen.height) / 768f;
				}
			}
		}
	}
	
	private void Click()
	{
		if(_curTexture == logos.Length - 1 && lastStop)
			return;
		
		// A click in the first minFadeTime of a fade-in stays pending and is retried each frame;
		// during a fade-out it also stays set and carries over to the next logo.
		if(_time > fadeTime * 2 + displayTime - minFadeTime)
		{
		}
		else if(_time > fadeTime + displayTime)
		{
			// Jumps to the point in the fade-out with the same alpha: with the defaults, _time 3.2
			// (alpha 0.8) becomes 0.8 (alpha 0.8).
			_time = fadeTime * 2 + displayTime - _time;
			_clickFlag = false;
		}
		// display
		else if(_time > fadeTime)
		{
			// Skips the rest of the display phase and starts the fade-out.
			_time = fadeTime;
			_clickFlag = false;
		}
	}
	
	private void InputUpdate()
	{
		if(Input.GetMouseButtonDown(0))
		{
			_clickFlag = true;
		}
	}
	
	private void Load()
	{
		// Disabling this component stops Update, so the menu load starts from here only once.
		chamoline.active = true;
		enabled = false;
		Application.LoadLevelAsync("01_menu");
	}
}
