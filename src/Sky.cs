using UnityEngine;

/// <summary>
/// Moves the object around a circle of radius amplitude centred one amplitude above its start, so
/// it never dips below its start height.
/// </summary>
public class Sky : MonoBehaviour
{
	public	float	amplitude = 0.01f;
	public	float	period = 0.1f;
	private	float	_phase = 0;
	private	Vector3	_startPosition;

	private	void	Start()
	{
		_startPosition = transform.position;

		_phase = 2.0f * Mathf.PI * Random.value;
	}
	
	// Update is called once per frame
	private	void	Update()
	{
		// One full circle takes 2*period seconds; a random phase keeps copies out of step.
		float curPhase = Time.fixedTime * Mathf.PI / period + _phase;
		transform.position =
		    _startPosition +
		    amplitude * new Vector3(Mathf.Cos(curPhase), Mathf.Sin(curPhase) + 1, 0);
	}
}
