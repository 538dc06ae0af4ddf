using UnityEngine;

/// <summary>
/// Filled by the scene.
/// </summary>
public class Prefabs
{
	public static Material	textMaterial;
	public static Slow		slow;
}
