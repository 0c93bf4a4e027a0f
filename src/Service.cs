/*
 * Bridges the game to the current Android activity. Each Call method fetches that activity through
 * UnityPlayer and invokes a Java method on it by name, and the matching Get method takes a string
 * reply and parses it. Purchases, rewarded videos and comment prompts store a static order number
 * before calling out. Their reply handlers read that number to choose the reward, then reset it to
 * 99 after a successful reply. Rewards are mostly coins added to PlayerPrefs under PlayerCoins,
 * plus flags in GlobalValue.TheRecordNumber that are saved back as a whole array. The other
 * replies are parsed into GlobalValue fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;  

public class Service : MonoBehaviour
{
    /// <summary>
    /// Static and false by default, so the Android queries in Awake run unless other code sets this
    /// to true first.
    /// </summary>
    public static bool UnityEditor;
    /// <summary>
    /// Shared by every Service instance and kept across scene loads. It holds the product of the
    /// last pay request so GetPayCallback knows which reward to grant, and 99 means no purchase is
    /// pending.
    /// </summary>
    private static int order_num=99;
    /// <summary>
    /// Scratch value for the coin total being written back; the stored total lives in PlayerPrefs
    /// under PlayerCoins.
    /// </summary>
    private int _Coin;
    //Public Function
    private void Awake()
    {
        // Seeds LastLevel with 0 on first launch so that later reads find a value.
        if (!PlayerPrefs.HasKey("LastLevel"))
        {
            PlayerPrefs.SetInt("LastLevel", 0);
        }

        // Loads the saved flag array into GlobalValue once per Awake; every reward handler below
        // edits this copy and then saves the whole array back.
        GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10);
        // Restores normal time in case a previous scene left the game paused.
        Time.timeScale = 1;
        if (!UnityEditor)
        {
            CallVideoAppeared();
            CallCommentAppeared();
        }
    }
    //内购的东西
    public void CallPay1(int index)
    {
        // Gets the running Android activity from UnityPlayer and invokes a method by name on it;
        // every Call method below repeats this pattern.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Set before the Java call so the pending product is known when the reply comes back; a
        // second purchase started before the first reply overwrites it.
        order_num = 1; 
        jo.Call("SDKPay", index,order_num);
    }
    public void CallPay2(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 2;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay3(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 3;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay4(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 4;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay5(int index)
    {     
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 5;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay9(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 9;
        jo.Call("SDKPay", index, order_num);
    }
    public void GetPayCallback(string str)
    {
        // bool.Parse accepts only true or false, ignoring case and surrounding whitespace, and
        // throws on anything else; a false reply leaves order_num as it was.
        bool payFlag = bool.Parse(str);
        if (payFlag)
        {
            if (order_num == 1)
            {               
                // Example: with 1200 stored coins, product 1 writes 1700. It also marks slot 0 of
                // TheRecordNumber and hides the Buy1 button, so that shop path must exist in the
                // active scene.
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 500;
                PlayerPrefs.SetInt("PlayerCoins",_Coin);
                GlobalValue.TheRecordNumber[0] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
                GameObject.Find("Canvas").transform.Find("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject.SetActive(false);
            }
            else if (order_num == 2)
            {
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 1000;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            else if (order_num == 3)
            {
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 5000;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            else if (order_num == 4)
            {
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 10000;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            else if (order_num == 5)
            {
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 20000;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            // Reset only after a success, so a repeated true reply matches no product and grants
            // nothing again.
            order_num = 99;
            
        }
    }
    //内购的东西end
    //插屏
    public void CallInMenu()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Maps_Screen");
    }
    public void CallInGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Game_Screen");
    }
    //插屏 End
    //视频和对应的方法
    public static int video_order_num = 99;
    public void CallVideo(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Recorded before the Java call so GetVideoCallback can pick the reward when the result
        // returns; the field is public and static, so other code can read it too.
        video_order_num = num;
        jo.Call("show_Inter_Video_Ad",video_order_num);
    }
    public void GetVideoCallback(string str)
    {
        bool videoFlag = bool.Parse(str);
        if (videoFlag)
        {
            if (video_order_num == 1)
            {
                //以下是奖励给玩家的步骤，如果是金币什么的，就要算在玩家的账户里。+ = 螺母获得的数值
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 500;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            else if (video_order_num == 2)
            {
                //视频弹出的提示框选择“好的”，这里反馈给玩家奖励     
                print("时间");
                // Case 2 restarts DelayPause, refills the timer with the bonus time, clears the
                // out-of-time flag and closes the watch-video popup, so play resumes with fresh
                // time.
                RoomScene.instance.StartCoroutine(RoomScene.instance.DelayPause());
                GameData.TimeLeft = GameData.VideoBonusTime;
                GameData.bOutOfTime = false;
                RoomScene.instance.menuManager.ClosePopUpMenu(RoomScene.instance.PopUpWatchVideoForTime);
            }
            else if (video_order_num == 3)
            {
                //以下就是有提示奖励的时候才能添加的东西，包括视频播出后，弹出确认框，点击确认框的奖励。将弹出暂停时间，改变游戏状态，延时启动协程，直接弹出正确答案                             
                RoomScene.instance.videoBonusHints++;
                  RoomScene.instance.StartCoroutine(RoomScene.instance.DelayPause());
                Debug.Log("提示");
                // Stopping by name only ends coroutines that were started with the string
                // overload, which is why FadeInHint is started by name below, so that a later
                // reward can stop it.
                RoomScene.instance.StopCoroutine("FadeInHint");
                RoomScene.instance.StopCoroutine("FadeOutHint");
                RoomScene.instance.bHintActivated = true;
                RoomScene.instance.bVideoBonusHintActivated = true;                                                                                                                   
                RoomScene.instance.StartCoroutine("FadeInHint");
            }
            else if (video_order_num == 4)
            {
                //看视频的解锁代码
                GameObject.Find(GlobalVariables_shoes.unlockPath).GetComponent<LockButton>().unlockThisItem();
                // The unlock above finds its button by the path in unlockPath, so whatever starts
                // this video must set that path first; the sound then confirms the unlock.
                SoundManager_shoes.Instance.Play_ItemUnlocked();             
            }
            else if (video_order_num == 5)
            {
                print("100");
                // Case 5 adds 100 coins in a single read and write; case 6 grants nothing beyond
                // its log line.
                PlayerPrefs.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins") + 100);             
            }
            else if (video_order_num == 6)
            {
                print("666");
            }
            // Cleared only on success, so a later true reply without a new request matches no
            // case.
            video_order_num = 99;
        }
    }
    //视频和对应回调方法 End
    //评论
    public static int comment_order_num = 99;
    public void CallComment(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Recorded before the dialog opens so GetCmCallback knows which of its two rewards to
        // grant.
        comment_order_num = num;
        jo.Call("show_Cm_Dialog", comment_order_num);
    }

    public void GetCmCallback(string str)
    {
        bool cmFlag = bool.Parse(str);
        if (cmFlag)
        {
            if (comment_order_num == 1)
            {
                //以下是奖励给玩家的步骤，如果是金币什么的，就要算在玩家的账户里。+ = 螺母获得的数值
                _Coin = PlayerPrefs.GetInt("PlayerCoins") + 5000;
                PlayerPrefs.SetInt("PlayerCoins", _Coin);
            }
            else if (comment_order_num == 2)
            {
                //以下是奖励给玩家的步骤，如果是解锁什么的，用TheRecordNumber关联到物品里。
                GlobalValue.TheRecordNumber[6] = 1;
                // Reward 2 sets slot 6 of TheRecordNumber and saves the whole array so the unlock
                // survives a restart.
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }
            comment_order_num = 99;
            // After a reward, asks again whether the comment button should still appear;
            // GetValueOfCommentCallback takes that answer.
            CallCommentAppeared();
        }
    }
    //评论 End
    //检查视频和评论
    public void CallVideoAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // GetValueOfVideoCallback parses the reply to this request into GlobalValue.VideoAppear.
        jo.Call("get_Show_Video_Button");
    }
    public void GetValueOfVideoCallback(string str)
    {
        // int.Parse throws on a reply that is not a whole number, and the previous value then
        // stays in place.
        GlobalValue.VideoAppear = int.Parse(str);
    }
    public void CallCommentAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Cm_Button");
    }
    public void GetValueOfCommentCallback(string str)
    {
        GlobalValue.CommentAppear = int.Parse(str);
    }
    //检查视频和评论 End
    //礼包码、开放全局函数等
    public void CallCdkey()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Ex_Dialog");
    }
    public void GetEx_ID(string str)
    {
        // Starts from the stored total, so codes outside 1 to 10 write the same value back
        // unchanged. Each code n from 1 to 10 adds 500 times n, so code 4 adds 2000.
        _Coin = PlayerPrefs.GetInt("PlayerCoins");
        if (int.Parse(str) == 1)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 500;
        }
        else if (int.Parse(str) == 2)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 1000;
        }
        else if (int.Parse(str) == 3)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 1500;
        }
        else if (int.Parse(str) == 4)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 2000;
        }
        else if (int.Parse(str) == 5)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 2500;
        }
        else if (int.Parse(str) == 6)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 3000;
        }
        else if (int.Parse(str) == 7)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 3500;
        }
        else if (int.Parse(str) == 8)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 4000;
        }
        else if (int.Parse(str) == 9)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 4500;
        }
        else if (int.Parse(str) == 10)
        {
            _Coin = PlayerPrefs.GetInt("PlayerCoins") + 5000;
        }
        // A single write covers every branch, including unknown codes.
        PlayerPrefs.SetInt("PlayerCoins", _Coin);
    }
    public void CallGetNoTest_BL()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_NoTest_BL");
    }
    public void GetPercentCallback(string str)
    {
        // Stores the parsed reply to CallGetNoTest_BL; a non-numeric reply throws and leaves the
        // old value.
        GlobalValue.GetNoTest_BL = int.Parse(str);
    }
    public void CallBudan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("check_Budan_Now");
    }
    public void GetBudanCallback(string str)
    {
        int getBudanValue = int.Parse(str);
        // Zero means nothing to restore. Any other value is treated as a product number and
        // replayed through the purchase handler, so 2 adds 1000 coins exactly as a fresh purchase
        // would.
        if (getBudanValue != 0)
        {
            order_num = getBudanValue;
            GetPayCallback("true");
        }
    }
    /// <summary>
    /// GetShowAdsLevel parses the reply to this request into GlobalValue.GetShowAdsLevel.
    /// </summary>
    public void CallShowAdsLevel()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");        
        jo.Call("get_Show_Ad_Level");
    }
    public void GetShowAdsLevel(string str)
    {
        GlobalValue.GetShowAdsLevel = int.Parse(str);
    }
    public void CallShowAds()
    {    
        print("ADS");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Fire-and-forget: no reply handler here reads anything back from this call.
        jo.Call("show_Inter_Ad");
    }
    public void CallCheckAgain()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("checkSendFlag_Again");
    }
    public void CallShowToast(string str0)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The message text is passed straight to the Java method as its only argument.
        jo.Call("showToast",str0);
    }
    //礼包码、开放全局函数等
    //退出
    public void GameExit()
    {
        // Only three scene names are handled; in any other scene this call does nothing.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Homesss":
                // DestroyImmediate removes these objects at once rather than at the end of the
                // frame; in Homesss nothing is loaded afterwards.
                DestroyImmediate(GameObject.Find("SoundManager").gameObject);
                DestroyImmediate(GameObject.Find("AdsManager").gameObject);
                DestroyImmediate(GameObject.Find("GlobalVariables").gameObject);
                break;
            case "MainScene":
                DestroyImmediate(GameObject.Find("SoundManager").gameObject);
                DestroyImmediate(GameObject.Find("AdsManager_shoes").gameObject);
                DestroyImmediate(GameObject.Find("GlobalVariables").gameObject);
                // Splash loads only after the three objects are already gone.
                SceneManager.LoadScene("Splash");
                break;
            case "Home":
                // In Home, exiting is handed to the Android activity.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("gameExit");
                break;
        }
    }
    public void OpenMoreGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("JD_MoreGame");
    }
    public void CallUIType()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // GetUIType parses the reply into GlobalValue.UITypeAppear.
        jo.Call("get_UI_Type");
    }
    public void GetUIType(string str)
    {
        GlobalValue.UITypeAppear = int.Parse(str);
    }

    public void OpenInfo()
    {
        // transform.Find also returns inactive children, which GameObject.Find does not, so the
        // hidden Information panel under Canvas can still be found and shown.
        GameObject newInfo = GameObject.Find("Canvas").transform.Find("Information").gameObject;
        if (newInfo != null)
        {
            newInfo.SetActive(true);
        }

    }
    //退出 End
}
