using UnityEngine;

public class Enemies
{
	private static Transform	_transform;

	/// <summary>
	/// The scene's "Enemies" object, made on the first call.
	/// </summary>
	public static Transform GetTransform()
	{
		if(!_transform)
			_transform = new GameObject("Enemies").transform;
		return _transform;
	}
}
