using UnityEngine;

public class Rotate : MonoBehaviour
{
	public	float	speed = 1;

	/// <summary>
	/// Both fields are static, so every Rotate shares one step counter and one timer; each instance
	/// adds its own speed.
	/// </summary>
	private static float	_time = 0;
	private static int	phase;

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
