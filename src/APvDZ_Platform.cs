/// <summary>
/// The store's product id prefix, and the platform the game runs on (the host may set it).
/// </summary>
public class APvDZ_Platform
{
	public const string		prefix = "com.example.game";
	public static PLATFORM	current = PLATFORM.ANDROID;
}

public enum PLATFORM { ANDROID, IOS }
