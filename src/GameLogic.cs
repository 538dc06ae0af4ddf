/// <summary>
/// Set by the game's pause and level start.
/// </summary>
public class GameLogic
{
	public static bool	isPause = false;
	public static bool	isStartingLevel = false;
}
