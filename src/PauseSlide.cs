/*
 * On each enable, slides the object in from the left: x starts at -1.38 and reaches 0 after 0.3 s.
 */
using UnityEngine;

public class PauseSlide : MonoBehaviour
{
	private	float	_time;

	public	void	OnEnable()
	{
		_time = 0.3f;
		// Calling Update right away places the object before its first rendered frame.
		Update();
	}

	public	void	Update()
	{
		if(_time > 0.0f)
		{
			_time = Mathf.Max(_time - Time.deltaTime, 0.0f);
		}
		else
		{
			_time = 0.0f;
		}
		transform.localPosition = -4.6f * Vector3.right * _time;
	}
}
