/*
 * Drives the game through its scenes and asserts what each player action or SDK callback leaves
 * behind: the loaded scene, menu and popup state, music, coins and records in PlayerPrefs, and the
 * strings sent through AndroidJavaObject. Before every test the constructor removes the prefs file
 * and resets two statics, then Launch starts from Splash and runs frames until MainScene is up.
 * Helpers find canvas objects by path, tap buttons, press Cancel and advance simulated time. Many
 * checks run right after a call or after PlayerLoop.Run of a chosen length, so those lengths carry
 * the timing rules under test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, then the rules they rest on. Each test starts the game from Splash
// in the example's scenes, with empty prefs and the game's statics as a launch leaves them.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset and launch run once before each
    /// test.
    /// </summary>
    public JobTests()
    {
        // File.Delete does not throw when the file is absent, so a first run needs no guard;
        // removing it keeps coins, unlocks and records saved by an earlier test out of this
        // launch.
        File.Delete("PlayerPrefs.txt");
        // Starting at -1 lets the launch's own MainScene load bring the count to 0, as
        // MainSceneStart asserts; three further loads then read 1, 2 and 0.
        GlobalVariables_shoes.mainSceneLoadCount = -1;
        // Cleared so the main menu's VideoAdd button starts hidden; VideoButtons expects it
        // inactive until a callback of "1" arrives.
        GlobalValue.VideoAppear = 0;
        Launch();
    }

    /// <summary>
    /// Also called in the middle of a test without the constructor's resets, so a relaunch still
    /// finds whatever was written to PlayerPrefs.txt by an earlier Save.
    /// </summary>
    static void Launch()
    {
        Scenes.Start();
        // 0.1 s of frames is enough for Splash to create the persistent managers and hand over to
        // MainScene, as the first test asserts.
        PlayerLoop.Run(0.1f);
    }

    /// <summary>
    /// Each of these looks its object up on every read, so after a scene load it returns the one in
    /// the scene now loaded rather than a destroyed one.
    /// </summary>
    static MenuManager_shoes Manager => GameObject.Find("Canvas").GetComponent<MenuManager_shoes>();
    static Service Service => Camera.main.GetComponent<Service>();
    /// <summary>
    /// Read afresh too: the transition test asserts that the instance after BackMainUI is a
    /// different object from the one before.
    /// </summary>
    static SoundManager_shoes Sound => SoundManager_shoes.Instance;
    static int Coins => PlayerPrefs.GetInt("PlayerCoins");
    /// <summary>
    /// Indexes Count - 1, so reading it before any SDK call has been recorded throws.
    /// </summary>
    static string LastCall => AndroidJavaObject.calls[AndroidJavaObject.calls.Count - 1];

    // The object at path below the canvas, inactive ones too.
    static GameObject At(string path) => GameObject.Find("Canvas").transform.Find(path).gameObject;

    /// <summary>
    /// Open is the menu's own flag and differs from activeSelf: a popup closed by ClosePopUpMenu
    /// reports not open at once but stays active for more than 1.1 s and less than 1.3 s.
    /// </summary>
    static bool IsOpen(string path) => At(path).GetComponent<Menu_shoes>().IsOpen;

    static void Play(string mode)
    {
        // The tests pass "Design" or "Dream", tapping ButtonDesign or ButtonDream; 0.2 s lets
        // GameplayScene load and its start run.
        Scenes.Tap("Canvas/Menus/MainMenu/Button" + mode);
        PlayerLoop.Run(0.2f);
    }

    /// <summary>
    /// 0.05 s is enough for a scene change or a quit; callers pass 1.3 s when a closing popup must
    /// be hidden before the next press.
    /// </summary>
    static void Back(float seconds = 0.05f)
    {
        PlayerLoop.Press("Cancel");
        PlayerLoop.Run(seconds);
    }

    /// <summary>
    /// Splash must leave one SoundManager and one AdsManager_shoes whose Instance statics point at
    /// the objects found by name.
    /// </summary>
    [Fact]
    public void Start_SplashMakesThePersistentManagersAndGoesOnToMainScene()
    {
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Same(SoundManager_shoes.Instance, GameObject.Find("SoundManager").GetComponent<SoundManager_shoes>());
        Assert.Same(AdsManager_shoes.Instance, GameObject.Find("AdsManager_shoes").GetComponent<AdsManager_shoes>());
        Assert.NotNull(GameObject.Find("GlobalVariables"));
    }

    /// <summary>
    /// Besides the checks on objects and music, the three keys must exist with value 0 and the
    /// prefs file must already be on disk, so the main scene's start saves without any Save call
    /// here.
    /// </summary>
    [Fact]
    public void MainSceneStart_HidesObjectsCreatesKeysPlaysMenuMusicAndSaves()
    {
        Assert.False(At("Loading").activeSelf);
        Assert.False(Input.multiTouchEnabled);
        foreach (string key in new[] { "DreamTutorialCompleted", "DesignTutorialCompleted", "PlayerCoins" })
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
        Assert.True(Sound.menuMusic.isPlaying);
        Assert.False(Sound.gameplayMusic.isPlaying);
        Assert.Equal("IdleTransition", Manager.transition.state);
        Assert.Equal(0, GlobalVariables_shoes.mainSceneLoadCount);
        Assert.True(File.Exists("PlayerPrefs.txt"));
    }

    [Theory]
    [InlineData(0, 3)] // not rated: ShowInitialPopUps(3, 1) resets the count at the third load
    [InlineData(1, 0)] // rated: every third load resets it
    public void MainSceneLoads_AreCountedUntilTheThirdResetsThem(int rated, int appStartedNumber)
    {
        // Set before the loads so the main scene reads them; the last two asserts check that
        // Rate_shoes ends with the same values.
        PlayerPrefs.SetInt("alreadyRated", rated);
        PlayerPrefs.SetInt("appStartedNumber", appStartedNumber);
        int[] counts = new int[3];
        for (int i = 0; i < 3; i++)
        {
            Application.LoadLevel("MainScene");
            PlayerLoop.Run(0.05f);
            counts[i] = GlobalVariables_shoes.mainSceneLoadCount;
        }
        // After the launch left the count at 0, three loads read 1, 2 and 0, for either pair of
        // inputs.
        Assert.Equal(new[] { 1, 2, 0 }, counts);
        Assert.Equal(rated, Rate_shoes.alreadyRated);
        Assert.Equal(appStartedNumber, Rate_shoes.appStartedNumber);
    }

    /// <summary>
    /// Heel1 and Top1 are both locked at start; the message popup shows only while the design
    /// tutorial is not done, and five objects are queued for checking on either start.
    /// </summary>
    [Fact]
    public void GameplayStart_DesignModeLocksItemsAndShowsTheTutorialUntilItIsDone()
    {
        Play("Design");
        Assert.True(Sound.gameplayMusic.isPlaying);
        Assert.False(Sound.menuMusic.isPlaying);
        Assert.True(IsOpen("Menus/MenuDesign_1"));
        Assert.True(At("Menus/MenuDesign_1/ItemsScroll/Heel1/Lock").activeSelf);
        Assert.True(At("Menus/MenuDesign_1/ItemsScroll/Top1/Lock").activeSelf);
        Assert.Equal(5, GlobalVariables_shoes.gameObjectsToCheck.Count);
        Assert.True(IsOpen("PopUps/PopUpMessage"));

        // Completing the tutorial and reloading reopens the design menu with the popup inactive.
        At("Tutorial").GetComponent<TutorialController>().CompleteDesignTutorial();
        Manager.ReloadScene();
        PlayerLoop.Run(0.05f);
        Assert.True(IsOpen("Menus/MenuDesign_1"));
        Assert.False(At("PopUps/PopUpMessage").activeSelf);
        Assert.Equal(5, GlobalVariables_shoes.gameObjectsToCheck.Count);
    }

    /// <summary>
    /// At a dream start the preview opens over MenuDream_1 with its back button hidden, unlike a
    /// preview opened by its button in the Menus test.
    /// </summary>
    [Fact]
    public void GameplayStart_DreamModeOpensThePreviewWithoutItsBackButton()
    {
        Play("Dream");
        Assert.True(IsOpen("Menus/MenuDream_1"));
        Assert.True(IsOpen("Menus/MenuPreview"));
        Assert.False(At("Menus/MenuPreview/AnimationHolder/ButtonBack").activeSelf);
        Assert.True(IsOpen("PopUps/PopUpMessage"));
    }

    [Fact]
    public void Back_ClosesTheTopPopUpFirstThenSavesAndQuitsInMainScene()
    {
        // Three popups opened in order; each Cancel below closes only the newest still open,
        // SpecialOffer then Dialog then Message.
        Manager.ShowPopUpMessage("t", "m");
        Manager.ShowPopUpDialog("t", "d");
        Manager.ShowPopUpMenu(At("PopUps/PopUpSpecialOffer"));
        Back(1.3f);
        Assert.False(IsOpen("PopUps/PopUpSpecialOffer"));
        Assert.True(IsOpen("PopUps/PopUpDialog"));
        Back(1.3f);
        Assert.False(IsOpen("PopUps/PopUpDialog"));
        Assert.False(At("PopUps/PopUpDialog").activeSelf);
        Assert.True(IsOpen("PopUps/PopUpMessage"));
        Back(1.3f);
        Assert.False(At("PopUps/PopUpMessage").activeSelf);
        // With popups left open the Cancel press closes one of them instead of quitting.
        Assert.False(PlayerLoop.quit);

        // With no popup open, Cancel in MainScene quits and saves: the coins appear in the file in
        // the Save format of key, type and value between tabs.
        CoinsScript.UpdateCoins(7);
        Back();
        Assert.True(PlayerLoop.quit);
        Assert.Contains("PlayerCoins\tint\t7", File.ReadAllLines("PlayerPrefs.txt"));
    }

    /// <summary>
    /// Cancel first closes the dream message popup; over MenuDream_2 after the tutorial it closes
    /// the preview and stays in GameplayScene.
    /// </summary>
    [Fact]
    public void Back_InGameplayClosesThePreviewOnlyOverMenuDream2AfterTheTutorial()
    {
        Play("Dream");
        Back(1.3f);
        Assert.False(At("PopUps/PopUpMessage").activeSelf);
        At("Tutorial").GetComponent<TutorialController>().CompleteDreamTutorial();
        Manager.ShowMenu(At("Menus/MenuDream_2"));
        Back();
        Assert.Equal("GameplayScene", Application.loadedLevelName);
        Assert.False(IsOpen("Menus/MenuPreview"));

        // Without MenuDream_2 active, Cancel leaves gameplay for MainScene and swaps the music
        // back.
        Manager.DisableObject(At("Menus/MenuDream_2"));
        Back();
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(Sound.menuMusic.isPlaying);
        Assert.False(Sound.gameplayMusic.isPlaying);
    }

    [Fact]
    public void Menus_ShowCloseEnableAndDisable()
    {
        Play("Dream");
        // ShowMenu alone plays no click and sets currentMenu; tapping ButtonPreview opens the
        // preview with its back button shown.
        Manager.ShowMenu(At("Menus/MenuDream_2"));
        Assert.False(Sound.buttonClick.isPlaying);
        Assert.Same(At("Menus/MenuDream_2").GetComponent<Menu_shoes>(), Manager.currentMenu);
        Scenes.Tap("Canvas/Menus/MenuDream_2/ButtonPreview");
        Assert.True(At("Menus/MenuPreview/AnimationHolder/ButtonBack").activeSelf);
        Manager.CloseMenu(At("Menus/MenuPreview"));
        Assert.False(IsOpen("Menus/MenuPreview"));

        // Switching the mode and reloading brings up MenuDesign_1, where ButtonItems plays the
        // click and opens ItemsScroll.
        Manager.GameModeUpdate("MenuDesign_1");
        Manager.ReloadScene();
        PlayerLoop.Run(0.05f);
        Scenes.Tap("Canvas/Menus/MenuDesign_1/ButtonItems");
        Assert.True(Sound.buttonClick.isPlaying);
        Assert.True(IsOpen("Menus/MenuDesign_1/ItemsScroll"));
        // CloseChildren closes every menu under Menus; EnableChildren activates them all,
        // LoseHolder included.
        Manager.CloseChildren(At("Menus"));
        Assert.False(IsOpen("Menus/MenuDesign_1"));
        Assert.False(IsOpen("Menus/WinHolder"));
        Manager.EnableChildren(At("Menus"));
        Assert.True(At("Menus/LoseHolder").activeSelf);
        Manager.DisableObject(At("Menus/LoseHolder"));
        Assert.False(At("Menus/LoseHolder").activeSelf);
        Manager.EnableObject(At("Menus/LoseHolder"));
        Assert.True(At("Menus/LoseHolder").activeSelf);
    }

    [Fact]
    public void PopUps_ShowWithTextsCloseAndHideLater()
    {
        // The title and text land in the header and message Text components, the open sound plays
        // and PopUpIsActive reports true.
        Manager.ShowPopUpMessage("Title", "Text");
        Assert.Equal("Title", At("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text);
        Assert.Equal("Text", At("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text);
        Assert.True(IsOpen("PopUps/PopUpMessage") && Sound.popupOpen.isPlaying && Manager.PopUpIsActive());
        Manager.ClosePopUpMenu(At("PopUps/PopUpMessage"));
        Assert.False(IsOpen("PopUps/PopUpMessage"));
        Assert.True(Sound.popupClose.isPlaying);
        // 1.1 s after closing the popup is still active; by 1.3 s it is hidden and PopUpIsActive
        // is false.
        PlayerLoop.Run(1.1f);
        Assert.True(At("PopUps/PopUpMessage").activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.False(At("PopUps/PopUpMessage").activeSelf);
        Assert.False(Manager.PopUpIsActive());

        // The title-only and text-only setters change the texts without opening anything, so
        // PopUpIsActive stays false.
        Manager.ShowPopUpMessageTitleText("Title 2");
        Manager.ShowPopUpDialogTitleText("Dialog title");
        Assert.Equal("Title 2", At("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text);
        Assert.False(Manager.PopUpIsActive());
        Manager.ShowPopUpMessageCustomMessageText("Text 2");
        Assert.Equal("Text 2", At("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text);
        // ShowPopUpDialog opens the dialog; the later custom text call replaces its question in
        // the open dialog.
        Manager.ShowPopUpDialog("Dialog", "Question");
        Assert.Equal("Question", At("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text);
        Manager.ShowPopUpDialogCustomMessageText("Other question");
        Assert.Equal("Other question", At("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text);
        Assert.True(IsOpen("PopUps/PopUpDialog"));
    }

    [Fact]
    public void SceneChanges_LoadLaterWithTheGameplayButtonsBlocked()
    {
        Play("Dream");
        // LoadScene blocks ButtonCompare at once, but the scene still holds after one frame and
        // has changed within 0.1 s.
        Manager.LoadScene("MainScene");
        Assert.False(At("Menus/MenuDream_1/ButtonCompare").GetComponent<Button>().interactable);
        PlayerLoop.Frame();
        Assert.Equal("GameplayScene", Application.loadedLevelName);
        PlayerLoop.Run(0.1f);
        Assert.Equal("MainScene", Application.loadedLevelName);

        // An empty scene name changes nothing even after 0.2 s.
        Manager.LoadScene(string.Empty);
        PlayerLoop.Run(0.2f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Manager.GameModeUpdate("MenuDream_1");
        // The async load reaches GameplayScene within 0.05 s.
        Manager.LoadSceneAsync("GameplayScene");
        PlayerLoop.Run(0.05f);
        Assert.Equal("GameplayScene", Application.loadedLevelName);
    }

    [Fact]
    public void SceneChanges_TransitionAndBackToSplash()
    {
        Manager.GameModeUpdate("MenuDesign_1");
        // Only the ShowTransition state is entered here; calling AnimEvents.LoadScene stands for
        // the animation's event, after which the load lands between 0.9 s and 1.1 s.
        Manager.LoadSceneWithTransition("GameplayScene");
        Assert.Equal("ShowTransition", Manager.transition.state);
        Manager.transition.GetComponent<AnimEvents>().LoadScene();
        PlayerLoop.Run(0.9f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        PlayerLoop.Run(0.2f);
        Assert.Equal("GameplayScene", Application.loadedLevelName);
        Assert.True(IsOpen("Menus/MenuDesign_1"));

        SoundManager_shoes before = Sound;
        // BackMainUI destroys the SoundManager at once; 0.1 s later MainScene is back with a new
        // instance.
        Manager.BackMainUI();
        Assert.Null(GameObject.Find("SoundManager"));
        PlayerLoop.Run(0.1f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.NotSame(before, Sound);
        // Outside the Home scene GameExit removes the AdsManager, which is present again within
        // 0.1 s; in Home it sends gameExit() to the SDK instead.
        Service.GameExit();
        Assert.Null(GameObject.Find("AdsManager_shoes"));
        PlayerLoop.Run(0.1f);
        Assert.NotNull(GameObject.Find("AdsManager_shoes"));

        Application.LoadLevel("Home");
        PlayerLoop.Run(0.05f);
        Service.GameExit();
        Assert.Equal("gameExit()", LastCall);
    }

    /// <summary>
    /// Each part whose choice is 0 earns 5 coins: choices 0,0,1 give 10 coins, the win screen and
    /// star 2 but not star 3; all three give 15 and both stars; none gives 0 and the lose screen.
    /// </summary>
    [Theory]
    [InlineData(new[] { 1, 1, 1 }, 0, "LoseHolder", false, false)]
    [InlineData(new[] { 0, 1, 1 }, 5, "WinHolder", false, false)]
    [InlineData(new[] { 0, 0, 1 }, 10, "WinHolder", true, false)]
    [InlineData(new[] { 0, 0, 0 }, 15, "WinHolder", true, true)]
    public void CompareShoes_RewardsTheMatchesOnceTheTutorialIsDone(int[] choices, int coins, string screen, bool star2, bool star3)
    {
        Play("Dream");
        for (int part = 0; part < 3; part++) Scenes.Tap("Canvas/Menus/MenuDream_1/Part" + part + "Choice" + choices[part]);
        // Before the dream tutorial is done a comparison shows neither screen, pays nothing and
        // shows no interstitial.
        Manager.CompareShoes();
        Assert.False(At("Menus/" + screen).activeSelf);
        Assert.DoesNotContain("show_Inter_Ad()", AndroidJavaObject.calls);

        At("Tutorial").GetComponent<TutorialController>().CompleteDreamTutorial();
        Manager.CompareShoes();
        Assert.Equal(coins, Coins);
        Assert.True(IsOpen("Menus/" + screen));
        // Each result screen shows the same number of coins that was paid.
        Assert.Equal(coins.ToString(), At("Menus/" + screen + "/AnimationHolder/Stand/InfoBG/YourScore/ScorelText").GetComponent<Text>().text);
        Assert.Equal(star2, At("Menus/WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star2Holder/Star2").GetComponent<Image>().enabled);
        Assert.Equal(star3, At("Menus/WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star3Holder/Star2").GetComponent<Image>().enabled);
        Assert.True(coins == 0 ? Sound.loseSound.isPlaying : Sound.winSound.isPlaying);
        Assert.Equal("show_Inter_Ad()", LastCall);

        // A second comparison after targetObjects is replaced with two empty slots leaves the
        // coins unchanged.
        Manager.targetObjects = new GameObject[2];
        Manager.CompareShoes();
        Assert.Equal(coins, Coins);
    }

    [Fact]
    public void VideoButtons_FollowTheSdksAnswerEveryFrame()
    {
        PlayerLoop.Frame();
        Assert.False(At("Menus/MainMenu/VideoAdd").activeSelf);
        Service.GetValueOfVideoCallback("1");
        PlayerLoop.Frame();
        Assert.True(At("Menus/MainMenu/VideoAdd").activeSelf);
        Play("Dream");
        Assert.True(Manager.videoAdd1.activeSelf && Manager.videoAdd5.activeSelf);
        Service.GetValueOfVideoCallback("0");
        PlayerLoop.Frame();
        Assert.False(Manager.videoAdd1.activeSelf || Manager.videoAdd2.activeSelf || Manager.videoAdd3.activeSelf || Manager.videoAdd4.activeSelf || Manager.videoAdd5.activeSelf);
    }

    [Fact]
    public void RewardedVideo_PaysOnlyForAWatchedVideo()
    {
        // Video 1 pays 500 only on "true", and a second "true" pays nothing more; the VideoAdd
        // button asks for video 5, which pays 100 (500 to 600); video 6 pays nothing.
        Service.CallVideo(1);
        Assert.Equal("show_Inter_Video_Ad(1)", LastCall);
        Service.GetVideoCallback("false");
        Assert.Equal(0, Coins);
        Service.GetVideoCallback("true");
        Assert.Equal(500, Coins);
        Service.GetVideoCallback("true");
        Assert.Equal(500, Coins);
        Service.GetValueOfVideoCallback("1");
        PlayerLoop.Frame();
        Scenes.Tap("Canvas/Menus/MainMenu/VideoAdd");
        Assert.Equal("show_Inter_Video_Ad(5)", LastCall);
        Service.GetVideoCallback("true");
        Assert.Equal(600, Coins);
        Service.CallVideo(6);
        Service.GetVideoCallback("true");
        Assert.Equal(600, Coins);
    }

    [Fact]
    public void RewardedVideo_GivesMoreTimeAndAHintInARoomScene()
    {
        // Builds the popup and RoomScene by hand, with the time run out and the game paused, to
        // test videos 2 and 3.
        GameObject popUp = new GameObject("PopUpWatchVideoForTime");
        popUp.transform.SetParent(Manager.popUpsHolder.transform);
        popUp.AddComponent<Animator>();
        popUp.AddComponent<Menu_shoes>();
        RoomScene room = new GameObject("RoomScene").AddComponent<RoomScene>();
        room.menuManager = Manager;
        room.PopUpWatchVideoForTime = popUp;
        room.hintImage = new GameObject("Hint").AddComponent<Image>();
        Manager.ShowPopUpMenu(popUp);
        GameData.TimeLeft = 0;
        GameData.bOutOfTime = true;
        Time.timeScale = 0;

        // Video 2 refills TimeLeft to VideoBonusTime, clears bOutOfTime and closes the popup; the
        // next frame sets timeScale back to 1, and 1.3 s later the popup is hidden.
        Service.CallVideo(2);
        Service.GetVideoCallback("true");
        Assert.Equal(GameData.VideoBonusTime, GameData.TimeLeft);
        Assert.False(GameData.bOutOfTime);
        Assert.False(popUp.GetComponent<Menu_shoes>().IsOpen);
        PlayerLoop.Frame();
        Assert.Equal(1, Time.timeScale);
        PlayerLoop.Run(1.3f);
        Assert.False(popUp.activeSelf);

        // Video 3 grants one hint: the hint image starts at alpha 0 and reaches 1 within 0.6 s.
        Service.CallVideo(3);
        Service.GetVideoCallback("true");
        Assert.Equal(1, room.videoBonusHints);
        Assert.True(room.bHintActivated && room.bVideoBonusHintActivated);
        Assert.Equal(0, room.hintImage.color.a);
        PlayerLoop.Run(0.6f);
        Assert.Equal(1, room.hintImage.color.a);
    }

    [Theory]
    [InlineData(2, 1000)]
    [InlineData(3, 5000)]
    [InlineData(4, 10000)]
    [InlineData(5, 20000)]
    [InlineData(9, 0)]
    public void Purchases_CreditTheOrderOnlyWhenPaid(int order, int coins)
    {
        // Reflection picks CallPay2 to CallPay9 by order; each sends SDKPay(7, order). Orders 2 to
        // 5 pay 1000, 5000, 10000 and 20000 on "true"; order 9 pays nothing; "false" and a
        // repeated "true" pay nothing.
        typeof(Service).GetMethod("CallPay" + order).Invoke(Service, new object[] { 7 });
        Assert.Equal("SDKPay(7, " + order + ")", LastCall);
        Service.GetPayCallback("false");
        Assert.Equal(0, Coins);
        Service.GetPayCallback("true");
        Assert.Equal(coins, Coins);
        Service.GetPayCallback("true");
        Assert.Equal(coins, Coins);
    }

    [Fact]
    public void Purchases_FirstOrderRecordsAndHidesItsButtonAndUnfinishedOrdersAreCredited()
    {
        // Buying from the shop sends order 1, which pays 500 and sets record 0 to 1, saved as ten
        // comma-separated ints; the Buy1 button is then gone.
        Scenes.Tap("Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1");
        Assert.Equal("SDKPay(1, 1)", LastCall);
        Service.GetPayCallback("true");
        Assert.Equal(500, Coins);
        Assert.Equal(1, GlobalValue.TheRecordNumber[0]);
        Assert.Equal("1,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("TheRecordNumber"));
        Assert.Null(GameObject.Find("Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1"));

        // Unfinished orders are credited by number: "0" pays nothing and "3" pays 5000, the same
        // as a paid order 3.
        Service.CallBudan();
        Assert.Equal("check_Budan_Now()", LastCall);
        Service.GetBudanCallback("0");
        Assert.Equal(500, Coins);
        Service.GetBudanCallback("3");
        Assert.Equal(5500, Coins);
    }

    [Fact]
    public void Interstitials_AreAskedOfTheSdk()
    {
        // Each screen call sends its own SDK string; ActionGameFinish shows an interstitial and
        // plays the click.
        Service.CallInMenu();
        Assert.Equal("in_Maps_Screen()", LastCall);
        Service.CallInGame();
        Assert.Equal("in_Game_Screen()", LastCall);
        Manager.ActionGameFinish();
        Assert.Equal("show_Inter_Ad()", LastCall);
        Assert.True(Sound.buttonClick.isPlaying);

        Play("Dream");
        AndroidJavaObject.calls.Clear();
        // Showing MenuDream_2 sends exactly one interstitial request.
        Manager.ShowMenu(At("Menus/MenuDream_2"));
        Assert.Equal(new[] { "show_Inter_Ad()" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void CommentDialog_RewardsAWrittenCommentAndAsksAgainForTheButton()
    {
        // Comment 1 pays 5000 on "true" and asks again whether to show the comment button; comment
        // 2 only sets record 6 to 1 and pays nothing.
        Service.CallComment(1);
        Assert.Equal("show_Cm_Dialog(1)", LastCall);
        Service.GetCmCallback("false");
        Assert.Equal(0, Coins);
        Service.GetCmCallback("true");
        Assert.Equal(5000, Coins);
        Assert.Equal("get_Show_Cm_Button()", LastCall);
        Service.CallComment(2);
        Service.GetCmCallback("true");
        Assert.Equal(1, GlobalValue.TheRecordNumber[6]);
        Assert.Equal("0,0,0,0,0,0,1,0,0,0", PlayerPrefs.GetString("TheRecordNumber"));
        Assert.Equal(5000, Coins);
    }

    [Fact]
    public void SdkSettings_AreAskedAndTheirAnswersKept()
    {
        // Each answer string is parsed into its GlobalValue int: "1", "2", "3" and "40" read back
        // as 1, 2, 3 and 40.
        Service.CallCommentAppeared();
        Assert.Equal("get_Show_Cm_Button()", LastCall);
        Service.GetValueOfCommentCallback("1");
        Service.CallUIType();
        Assert.Equal("get_UI_Type()", LastCall);
        Service.GetUIType("2");
        Service.CallShowAdsLevel();
        Assert.Equal("get_Show_Ad_Level()", LastCall);
        Service.GetShowAdsLevel("3");
        Service.CallGetNoTest_BL();
        Assert.Equal("get_NoTest_BL()", LastCall);
        Service.GetPercentCallback("40");
        Assert.Equal(new[] { 1, 2, 3, 40 }, new[] { GlobalValue.CommentAppear, GlobalValue.UITypeAppear, GlobalValue.GetShowAdsLevel, GlobalValue.GetNoTest_BL });
    }

    [Fact]
    public void GiftCode_GivesFiveHundredCoinsAnId()
    {
        // Gift ID 1 pays 500 and ID 10 pays 5000 (500 to 5500); ID 11 leaves the 9000 coins set
        // just before unchanged.
        Service.CallCdkey();
        Assert.Equal("show_Ex_Dialog()", LastCall);
        Service.GetEx_ID("1");
        Assert.Equal(500, Coins);
        Service.GetEx_ID("10");
        Assert.Equal(5500, Coins);
        PlayerPrefs.SetInt("PlayerCoins", 9000);
        Service.GetEx_ID("11");
        Assert.Equal(9000, Coins);
    }

    [Fact]
    public void OtherSdkCalls()
    {
        Service.CallCheckAgain();
        Assert.Equal("checkSendFlag_Again()", LastCall);
        Service.CallShowToast("Saved");
        Assert.Equal("showToast(Saved)", LastCall);
        Service.OpenMoreGame();
        Assert.Equal("JD_MoreGame()", LastCall);
    }

    [Fact]
    public void ServiceStart_LoadsTheRecordsResumesTimeAndAsksForTheButtons()
    {
        // The launch sends exactly these two requests, creates LastLevel and loads ten zero
        // records.
        Assert.Equal(new[] { "get_Show_Video_Button()", "get_Show_Cm_Button()" }, AndroidJavaObject.calls);
        Assert.True(PlayerPrefs.HasKey("LastLevel"));
        Assert.Equal(new int[10], GlobalValue.TheRecordNumber);

        // A stored three-value array is read back at the next start as three values, not padded to
        // ten, and a paused timeScale is set back to 1.
        PlayerPrefsExtend.SetIntArray("TheRecordNumber", new[] { 1, 2, 3 });
        Time.timeScale = 0;
        Manager.ReloadScene();
        PlayerLoop.Run(0.05f);
        Assert.Equal(new[] { 1, 2, 3 }, GlobalValue.TheRecordNumber);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OpenInfo_ShowsTheInformation()
    {
        Scenes.Tap("Canvas/Menus/MainMenu/ButtonInfo");
        Assert.True(At("Information").activeSelf);
    }

    [Fact]
    public void ItemLocks_AWatchedVideoUnlocksOneItemForGood()
    {
        Play("Design");
        // Tapping a lock asks for video 4 and keeps the lock's full path; "false" leaves the lock,
        // "true" hides it and plays the unlock sound.
        Scenes.Tap("Canvas/Menus/MenuDesign_1/ItemsScroll/Heel1/Lock");
        Assert.Equal("show_Inter_Video_Ad(4)", LastCall);
        Assert.Equal("Canvas/Menus/MenuDesign_1/ItemsScroll/Heel1/Lock", GlobalVariables_shoes.unlockPath);
        Service.GetVideoCallback("false");
        Assert.True(At("Menus/MenuDesign_1/ItemsScroll/Heel1/Lock").activeSelf);
        Service.GetVideoCallback("true");
        Assert.False(At("Menus/MenuDesign_1/ItemsScroll/Heel1/Lock").activeSelf);
        Assert.True(Sound.itemUnlocked.isPlaying);

        // After saving and relaunching, Heel1 stays unlocked while Top1 is still locked.
        PlayerPrefs.Save();
        Launch();
        Play("Design");
        Assert.False(At("Menus/MenuDesign_1/ItemsScroll/Heel1/Lock").activeSelf);
        Assert.True(At("Menus/MenuDesign_1/ItemsScroll/Top1/Lock").activeSelf);
    }

    [Fact]
    public void ScrollButtons_SetAliveAndPutOneBackgroundOnEverySibling()
    {
        Play("Design");
        Scenes.Tap("Canvas/Menus/MenuDesign_1/ItemsScroll/Heel2");
        // Only the tapped item is Alive; every non-lock image in the scroll gets the sprite whose
        // rect centre matches Scenes.Art(7).
        Assert.True(At("Menus/MenuDesign_1/ItemsScroll/Heel2").GetComponent<Animator>().GetBool("Alive"));
        Assert.False(At("Menus/MenuDesign_1/ItemsScroll/Heel1").GetComponent<Animator>().GetBool("Alive"));
        foreach (Image image in At("Menus/MenuDesign_1/ItemsScroll").GetComponentsInChildren<Image>(true))
            if (image.name != "Lock") Assert.True(image.sprite.textureRect.center == Scenes.Art(7).textureRect.center, image.name);
        Assert.True(Sound.itemSelect.isPlaying);
    }

    /// <summary>
    /// Counts OnEnable calls so the test can tell how often the sparkles object was switched back
    /// on.
    /// </summary>
    class Sparkles : MonoBehaviour
    {
        public int restarts;

        void OnEnable()
        {
            restarts++;
        }
    }

    [Fact]
    public void Effects_SparklesRestartAndSoundsPlay()
    {
        Play("Dream");
        Sparkles sparkles = Manager.shoeSparkles.AddComponent<Sparkles>();
        Manager.FireShoeSparkles();
        Manager.FireShoeSparkles();
        // Two fires must give two OnEnable calls, so a fire restarts the sparkles even while they
        // are already showing.
        Assert.Equal(2, sparkles.restarts);
        Manager.Play_DesignWinSound();
        Assert.True(Sound.designShoesWinSound.isPlaying);
        Manager.Play_ItemSelect();
        Assert.True(Sound.itemSelect.isPlaying);
    }

    [Fact]
    public void SavedProgress_OnlyWhatWasSavedOutlivesARestart()
    {
        // Only the saved 40 is on disk; the later unsaved change is lost and the relaunch reads 40
        // back.
        CoinsScript.UpdateCoins(40);
        PlayerPrefs.Save();
        CoinsScript.UpdateCoins(2);
        Launch();
        Assert.Equal(40, Coins);
    }
}
