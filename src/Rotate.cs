using UnityEngine;

public class Rotate : MonoBehaviour
{
	public	float	speed = 1;

	/// <summary>
	/// Each Rotate keeps its own step counter and timer.
	/// </summary>
	private float	_time = 0;
	private int	phase;

	private void	Update()
	{
		_time += Time.deltaTime * speed;

		if(_time >= 1.0f)
		{
			if(--phase < 0)
			{
				phase += 12;
			}
			// Turns in 30 degree steps, one step backwards per unit of accumulated time.
			transform.eulerAngles = new Vector3(0, 0, phase * 360 / 12);
			_time -= 1.0f;
		}
	}
}
