/// <summary>
/// Two shared constants: a character size multiplier and a cell radius.
/// </summary>
public class CONST
{
	public const float	CHARACTER_SIZE_MULTIPLIER = 1.5f;
	public const float	CELL_RADIUS = 0.5f;
}
