/// <summary>
/// Whether the player has rated the game, and how often the game was started.
/// </summary>
public class Rate_shoes
{
    public static int alreadyRated;
    public static int appStartedNumber;
}
