/// <summary>
/// The clock of a timed level.
/// </summary>
public class GameData
{
    public static float TimeLeft;
    // The seconds that a watched video gives.
    public static float VideoBonusTime = 30;
    public static bool bOutOfTime;
}
