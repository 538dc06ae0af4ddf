/*
 * Spawns the slow-effect prefab and animates it as four frames of a 2x2 texture sheet.
 */
using UnityEngine;

public class Slow : MonoBehaviour
{
	public static Slow Show(Vector3 pos)
	{
		Slow slow = Instantiate(Prefabs.slow) as Slow;
		slow.transform.position = pos;
		return slow;
	}

	public void	Start()
	{
		// Shows one quarter of the texture at a time.
		renderer.material.mainTextureScale = 0.5f * Vector2.one;
		renderer.material.mainTextureOffset = new Vector2(0.5f, 0.0f);
	}

	public void	Update()
	{
		float t = Mathf.Repeat(Time.fixedTime, 0.25f * 2.0f);
		// Each frame lasts 0.125 s; phases 0 to 3 use offsets (0.5,0), (0,0), (0.5,0.5), (0,0.5).
		int phase = (int)(t / (0.25f * 2.0f) * 4.0f);
		renderer.material.mainTextureOffset = new Vector2(1 - phase % 2, phase / 2) * 0.5f;
	}
}
