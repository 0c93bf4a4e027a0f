/// <summary>
/// Values that Service keeps from the prefs and from the SDK's answers.
/// </summary>
public class GlobalValue
{
    public static int[] TheRecordNumber;
    public static int VideoAppear;
    public static int CommentAppear;
    public static int GetNoTest_BL;
    public static int GetShowAdsLevel;
    public static int UITypeAppear;
}
