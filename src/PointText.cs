/*
 * Creates floating score text that pops in, drifts up, pops out and destroys itself after three
 * seconds. Create builds the text object; Update then drives its scale and movement.
 */
using UnityEngine;

public class PointText : MonoBehaviour
{
	private	float	_time;

	public static PointText Create(Vector3 position, string text)
	{
		GameObject obj = new GameObject("PointText");
		// Starts at zero scale so the text is not seen before the first Update.
		obj.transform.localScale = Vector3.zero;
		position.z = -8.1f;
		obj.transform.position = position;
		// Parented under the enemies' transform, so it is placed with them.
		obj.transform.parent = Enemies.GetTransform();
		IF_Text textScript = obj.AddComponent<IF_Text>();
		textScript.text	= text;
	    textScript.anchor = IF_ANCHOR.LowerCenter;
	    textScript.align = IF_ANCHOR.LowerCenter;
	    textScript.material = Prefabs.textMaterial;
	    textScript.color = Color.white;
	    textScript.whiteAsia = true;
	    textScript.Init(Vector2.zero, Vector2.zero, 0);
	    textScript.scale = 3;
		textScript.isBig = true;
		textScript.SetText(text);

		return obj.AddComponent<PointText>();
	}

	public	void	Update()
	{
		float t = 0.0f;

		_time += Time.deltaTime;
		if(_time > 3.0f)
		{
			Destroy(gameObject);
		}
		else
		if(_time > 2.7f)
		{
			t = 3.0f - _time;
			// Over 0.3 s, t runs from -1 to 0.3, so the scale goes 0, up to about 1.1 near 0.23 s,
			// then 1 at 0.3 s, giving a slight overshoot; the fade-out runs this in reverse.
			t = 1.3f * t / 0.3f - 1;
			t = (1 - t * t) / (1 - 0.3f * 0.3f);
		}
		else
		if(_time > 0.3f)
		{
			t = 1;
			transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER * 0.5f;
			// Drifts by (0.1, 0.5) cell radii per second while fully shown.
			transform.position += Time.deltaTime * new Vector3(0.1f, 0.5f, 0) * CONST.CELL_RADIUS;
		}
		else
		{
			t = _time;
			t = 1.3f * t / 0.3f - 1;
			t = (1 - t * t) / (1 - 0.3f * 0.3f);
		}

		// On the frame it is destroyed t stays 0, so it is scaled to nothing.
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER * 0.4f * t;
	}
}
