/*
 * Sways the top of a quad by shifting mesh vertices 1 and 2 sideways along a sine wave.
 */
using UnityEngine;

public class Skew : MonoBehaviour
{
	public	float	amplitude = 0.01f;
	public	float	period = 0.1f;

	private	float	_phase = 0;
	private	Mesh	_mesh;
	private	Vector3[]	_vertices;

	private	void	Start()
	{
		// Reading .mesh gives this renderer its own mesh, so other objects do not sway with it.
		_mesh = GetComponent<MeshFilter>().mesh;
		_vertices = _mesh.vertices;

		// A random starting phase keeps copies out of step.
		_phase = 2.0f * Mathf.PI * Random.value;
	}
	
	// Update is called once per frame
	private	void	Update()
	{
		// One full sway takes 2*period seconds; with the defaults that is 0.2 s.
		float curPhase = amplitude * Mathf.Sin(Time.fixedTime * Mathf.PI / period + _phase);
		_vertices[1].x = 0.5f + curPhase;
		_vertices[2].x = -0.5f + curPhase;

		_mesh.vertices = _vertices;
	}
}
