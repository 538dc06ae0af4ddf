using UnityEngine;

/// <summary>
/// The game's text: one quad a character, scale wide and high, laid out from the anchor.
/// </summary>
public class IF_Text : MonoBehaviour
{
	public string		text;
	public IF_ANCHOR	anchor;
	public IF_ANCHOR	align;
	public Material		material;
	public Color		color = Color.white;
	public bool			whiteAsia;
	public float		scale = 1;
	public bool			isBig;

	private Vector2		_offset;
	private Vector2		_size;
	private int			_depth;
	private Mesh		_mesh;

	public void Init(Vector2 offset, Vector2 size, int depth)
	{
		_offset = offset;
		_size = size;
		_depth = depth;
		_mesh = gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
		gameObject.AddComponent<Renderer>().material = material;
		material.color = color;
	}

	public void SetText(string text)
	{
		this.text = text;
		Vector3[] vertices = new Vector3[text.Length * 4];
		// LowerCenter: centred on the middle of the box, resting on its bottom.
		float left = _offset.x + (_size.x - text.Length * scale) / 2;
		for(int i=0; i<text.Length; i++)
		{
			float x = left + i * scale;
			vertices[i * 4] = new Vector3(x, _offset.y, _depth);
			vertices[i * 4 + 1] = new Vector3(x + scale, _offset.y, _depth);
			vertices[i * 4 + 2] = new Vector3(x + scale, _offset.y + scale, _depth);
			vertices[i * 4 + 3] = new Vector3(x, _offset.y + scale, _depth);
		}
		_mesh.vertices = vertices;
	}
}

public enum IF_ANCHOR { LowerCenter }
