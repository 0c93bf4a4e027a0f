/*
 * Drives menus, pop-ups, scene loading and the end-of-round result for both MainScene and
 * GameplayScene. Start branches on the loaded scene name. In MainScene it switches music and
 * advances the static load counter, which ShowInitialPopUps may later reset. In GameplayScene it
 * opens the menu named by GlobalVariables_shoes.gameMode, so GameModeUpdate must have set that
 * name before the scene loaded. Update sets the video-ad buttons from GlobalValue.VideoAppear
 * every frame and routes the Cancel input to the topmost open pop-up first, and otherwise to back
 * navigation or quitting. Menus open through ShowMenu or ShowPopUpMenu and close by setting
 * Menu_shoes.IsOpen to false; pop-ups are also deactivated after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class MenuManager_shoes : MonoBehaviour
{

    public static bool exitInterstitialShown = false;// 出口插页

    /// <summary>
    /// Set by ShowMenu to the Menu_shoes of the last menu shown; CloseMenu does not clear it.
    /// </summary>
    public Menu_shoes currentMenu; //The current active menu
    /// <summary>
    /// Set by ShowPopUpMenu to the Menu_shoes of the last pop-up shown.
    /// </summary>
    private Menu_shoes currentPopUpMenu;   //The current active pop-up menu
    /// <summary>
    /// Each element is deactivated once in Start; elements must be non-null because the loop calls
    /// SetActive without a check.
    /// </summary>
    public GameObject[] disabledObjects;
    /// <summary>
    /// Compared index by index with selectedObjects in CompareShoes; both arrays must have the same
    /// length or no result screen is shown.
    /// </summary>
    public GameObject[] targetObjects;
    public GameObject[] selectedObjects;
    /// <summary>
    /// Checked by the Cancel handler in GameplayScene to choose between closing the preview and
    /// returning to MainScene.
    /// </summary>
    public GameObject menuPreview;
    /// <summary>
    /// Shown by CompareShoes when at least one selected item matches its target; loseScreen is
    /// shown otherwise.
    /// </summary>
    public GameObject winScreen;
    public GameObject loseScreen;
    /// <summary>
    /// Turned off and then on by FireShoeSparkles, so it is re-enabled even when it is already
    /// active.
    /// </summary>
    public GameObject shoeSparkles;

    /// <summary>
    /// Plays IdleTransition on a main-scene load whose counter is 0, and ShowTransition in
    /// LoadSceneWithTransition.
    /// </summary>
    public Animator transition;

    [Header("PopUps holder:")]
    public GameObject popUpsHolder;

    private GameObject modeObject;

    /// <summary>
    /// Scratch reference that CloseChildren overwrites with each child in turn.
    /// </summary>
    private GameObject childToClose;

    /// <summary>
    /// Shown in MainScene only while GlobalValue.VideoAppear is 1. The next five are the
    /// GameplayScene counterparts, and Update touches all five every frame there, so each must be
    /// assigned in that scene.
    /// </summary>
    public GameObject videoAdd;
    public GameObject videoAdd1;
    public GameObject videoAdd2;
    public GameObject videoAdd3;
    public GameObject videoAdd4;
    public GameObject videoAdd5;

    #region Unity API functions

    /// <summary>
    /// Runs once per scene load. The PlayerPrefs keys below are written only when absent, so stored
    /// tutorial flags and coins are kept.
    /// </summary>
    void Start()
    {
        //设置 允许多点触摸 为false
        Input.multiTouchEnabled = false;

        // A null array is skipped.
        if (disabledObjects != null)
        {
            for (int i = 0; i < disabledObjects.Length; i++)
            {
                disabledObjects[i].SetActive(false);
            }
        }

        // Lock state is loaded here, before the gameplay branch below calls LockItems.
        GlobalVariables_shoes.LoadLockedItems();

        ShopButtons();

        //教程
        if (!PlayerPrefs.HasKey("DreamTutorialCompleted"))
        {
            PlayerPrefs.SetInt("DreamTutorialCompleted", 0);
        }

        if (!PlayerPrefs.HasKey("DesignTutorialCompleted"))
        {
            PlayerPrefs.SetInt("DesignTutorialCompleted", 0);
        }

        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            PlayerPrefs.SetInt("PlayerCoins", 0);
        }

        //MainScene场景的设置
        if (Application.loadedLevelName == "MainScene")
        {
            SoundManager_shoes.Instance.ForceStop_GameplayMusic();
            SoundManager_shoes.Instance.Play_MenuMusic();

            // The counter is static, so it persists across scene loads for the session. It is
            // incremented before the checks below, so each branch sees a count that includes this
            // load.
            GlobalVariables_shoes.mainSceneLoadCount++;
            // Cleared on every main-scene visit, so the next GameplayScene load relies on
            // GameModeUpdate setting a menu name again.
            GlobalVariables_shoes.gameMode = string.Empty;


            // A missing key is treated as not rated (0).
            if (PlayerPrefs.HasKey("alreadyRated"))
            {
                Rate_shoes.alreadyRated = PlayerPrefs.GetInt("alreadyRated");
            }
            else
            {
                Rate_shoes.alreadyRated = 0;
            }

            //第1次
            if (GlobalVariables_shoes.mainSceneLoadCount == 0)
            {
                transition.Play("IdleTransition");
                PlayerPrefs.Save();
            }
            //第2次
            else if (GlobalVariables_shoes.mainSceneLoadCount == 1)
            {
                // On the second visit the stored start number is only read and logged; start
                // number 5 logs an extra line only while unlockAll is false.
                Rate_shoes.appStartedNumber = PlayerPrefs.GetInt("appStartedNumber");

                switch (Rate_shoes.appStartedNumber)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        if (GlobalVariables_shoes.unlockAll == false)
                        {
                            Debug.Log("notification for special offer is set");
                        }
                        break;
                    case 6:
                        break;
                    default:
                        Debug.Log("Wrong appStartedNumber " + Rate_shoes.appStartedNumber);
                        break;

                }

            }
            else if (Rate_shoes.alreadyRated == 0)
            {
                // Reached when the count is neither 0 nor 1 and the player has not rated. The
                // stored start number picks the pair passed to ShowInitialPopUps; for example,
                // start number 3 passes (3, 1), so a count of 3 matches the first value and resets
                // the counter to 0.
                Rate_shoes.appStartedNumber = PlayerPrefs.GetInt("appStartedNumber");

                Debug.Log("appStartedNumber " + Rate_shoes.appStartedNumber);
                Debug.Log("mainSceneLoadCount " + GlobalVariables_shoes.mainSceneLoadCount);


                switch (Rate_shoes.appStartedNumber)
                {

                    case 1:
                        ShowInitialPopUps(1, 3);
                        break;
                    case 2:
                        ShowInitialPopUps(1, 3);
                        break;
                    case 3:
                        ShowInitialPopUps(3, 1);
                        break;
                    case 4:
                        ShowInitialPopUps(1, 3);
                        break;
                    case 5:
                        ShowInitialPopUps(2, 3);
                        break;
                    case 6:
                        ShowInitialPopUps(3, 1);
                        break;
                    default:
                        // Start numbers outside 1 to 6 only log.
                        Debug.Log("Wrong appStartedNumber!" + Rate_shoes.appStartedNumber);
                        break;
                }
            }
            else if (GlobalVariables_shoes.mainSceneLoadCount % 3 == 0)
            {

                // Reached by players who have rated, when the count is a multiple of 3, such as 3
                // or 6. The counter restarts at 0 unless everything is unlocked.
                if (GlobalVariables_shoes.unlockAll == false)
                {
                    GlobalVariables_shoes.mainSceneLoadCount = 0;
                }
            }
        }

        //GameplayScene场景的设置
        if (Application.loadedLevelName == "GameplayScene")
        {
            SoundManager_shoes.Instance.Stop_MenuMusic();
            SoundManager_shoes.Instance.Play_GameplayMusic();

            // The mode menu is found under Canvas/Menus by the gameMode string, so gameMode must
            // exactly match a child's name there. With an empty or unknown name Find returns null
            // and the .gameObject access throws.
            modeObject = GameObject.Find("Canvas").transform.Find("Menus/" + GlobalVariables_shoes.gameMode).gameObject;
            ShowMenu(modeObject);

            if (GlobalVariables_shoes.gameMode == "MenuDesign_1")
            {//生成LockList
                // The check list is rebuilt from empty for the four categories and then passed to
                // LockItems in a single call.
                GlobalVariables_shoes.gameObjectsToCheck.Clear();
                GlobalVariables_shoes.ObjectsToCheck("Heels");
                GlobalVariables_shoes.ObjectsToCheck("Tops");
                GlobalVariables_shoes.ObjectsToCheck("Decos");
                GlobalVariables_shoes.ObjectsToCheck("Socks");

                GlobalVariables_shoes.LockItems(GlobalVariables_shoes.gameObjectsToCheck);
                // The tutorial message appears only while the static design-tutorial flag is
                // false.
                if (TutorialController.designTutorialCompleted == false)
                {
                    ShowPopUpMessage("教程", "跟随手指移动完成关卡");
                }
            }

            if (GlobalVariables_shoes.gameMode == "MenuDream_1")
            {
                // Dream mode also opens the preview on top of the mode menu, with its back button
                // hidden. ShowMenu runs twice, so currentMenu ends up holding the preview.
                GameObject _menuPreview = GameObject.Find("Canvas/Menus").transform.Find("MenuPreview").gameObject;
                _menuPreview.transform.Find("AnimationHolder").Find("ButtonBack").gameObject.SetActive(false);
                ShowMenu(_menuPreview);

                if (TutorialController.dreamTutorialCompleted == false)
                {
                    ShowPopUpMessage("教程", "跟随手指移动完成关卡");
                }

            }

        }
    }

    /// <summary>
    /// Polls every frame. Ad-button visibility follows GlobalValue.VideoAppear, where 1 means
    /// shown, and each Cancel press handles at most one pop-up or one navigation step.
    /// </summary>
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainScene")
        {
            if (GlobalValue.VideoAppear == 1)
            {
                videoAdd.SetActive(true);
            }
            else
            {
                videoAdd.SetActive(false);
            }
        }

        if (SceneManager.GetActiveScene().name == "GameplayScene")
        {
            if (GlobalValue.VideoAppear == 1)
            {
                videoAdd1.SetActive(true);
                videoAdd2.SetActive(true);
                videoAdd3.SetActive(true);
                videoAdd4.SetActive(true);
                videoAdd5.SetActive(true);
            }
            else
            {
                videoAdd1.SetActive(false);
                videoAdd2.SetActive(false);
                videoAdd3.SetActive(false);
                videoAdd4.SetActive(false);
                videoAdd5.SetActive(false);
            }
        }


        if (Input.GetButtonDown("Cancel"))
        {
            //关闭弹出菜单
            bool popUpClosed = false;
            // Walks children from last to first, so the sibling drawn on top in the UI is handled
            // first; the loop stops after the first active child.
            for (int i = popUpsHolder.transform.childCount - 1; i >= 0; i--)
            {
                if (popUpsHolder.transform.GetChild(i).gameObject.activeInHierarchy == true)
                {
                    if (popUpsHolder.transform.GetChild(i).name == "PopUpDialog")
                    {
                        // Cancel on a dialog invokes its No button's onClick, so it runs the same
                        // listeners as pressing No.
                        popUpsHolder.transform.GetChild(i).transform.Find("AnimationHolder/Body/ButtonsHolder/ButtonNo").GetComponent<Button>().onClick.Invoke();
                    }
                    else if (popUpsHolder.transform.GetChild(i).name == "PopUpMessage")
                    {
                        // Message pop-ups have no exit button invoked here; they are closed
                        // directly through the delayed hide.
                        ClosePopUpMenu(popUpsHolder.transform.GetChild(i).gameObject);
                    }
                    else
                    {
                        // Any other pop-up needs AnimationHolder/Body/ButtonExit; otherwise Find
                        // returns null and GetComponent throws.
                        popUpsHolder.transform.GetChild(i).transform.Find("AnimationHolder/Body/ButtonExit").GetComponent<Button>().onClick.Invoke();
                    }
                    popUpClosed = true;
                    break;
                }
            }

            //关闭MenuPreview 和 弹出菜单
            if (!popUpClosed)
            {
                // With no pop-up open, Cancel goes back. In gameplay it closes the preview only
                // when MenuDream_2 is active and the dream tutorial is done, and otherwise reloads
                // MainScene; in MainScene it saves and quits; in any other scene it loads
                // MainScene.
                if (Application.loadedLevelName == "GameplayScene")
                {
                    if (menuPreview.activeInHierarchy == true)
                    {
                        if (GameObject.Find("Canvas/Menus").transform.Find("MenuDream_2").gameObject.activeInHierarchy == true && TutorialController.dreamTutorialCompleted == true)
                        {
                            CloseMenu(menuPreview);
                        }
                        else
                        {
                            Application.LoadLevel("MainScene");
                        }
                    }
                    else
                    {
                        Application.LoadLevel("MainScene");
                    }
                }
                else if (Application.loadedLevelName == "MainScene")
                {
                    // Saved before Quit so that values set this session are written to storage.
                    PlayerPrefs.Save();

                    Application.Quit();
                }
                else
                {
                    Application.LoadLevel("MainScene");
                }
            }
            Debug.Log("Exit");
        }
    }

    #endregion

    #region General methods

    /// <summary>
    /// Both helpers ignore null and call SetActive only when the object's own active flag would
    /// change.
    /// </summary>
    public void EnableObject(GameObject gameObject)
    {
        if (gameObject != null)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }
    }

    public void DisableObject(GameObject gameObject)
    {
        if (gameObject != null)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// In gameplay, every Button under Canvas/Menus, inactive ones included, is made
    /// non-interactable before the reload, so further clicks are ignored until the scene is
    /// replaced.
    /// </summary>
    public void ReloadScene() //Reload the current scene
    {
        if (Application.loadedLevelName == "GameplayScene")
        {
            Button[] buttons = GameObject.Find("Canvas/Menus").GetComponentsInChildren<Button>(true);
            foreach (Button button in buttons)
            {
                button.interactable = false;
            }
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Uses the same gameplay button lock as ReloadScene. The load itself is delayed by 0.1 seconds
    /// through LoadSceneCoroutine, and an empty name only logs.
    /// </summary>
    public void LoadScene(string levelName) //Load a scene called levelName
    {
        if(Application.loadedLevelName == "GameplayScene")
        {
            Button[] buttons = GameObject.Find("Canvas/Menus").GetComponentsInChildren<Button>(true);
            foreach (Button button in buttons)
            {
                button.interactable = false;
            }
        }

        if (levelName != string.Empty)
        {
            Debug.Log("Trying to load scene: " + levelName);
            StartCoroutine(LoadSceneCoroutine(levelName));
        }
        else
        {
            Debug.Log("Can't load scene: Level name to set");
        }
    }

    /// <summary>
    /// Only stores the target in GlobalVariables_shoes.sceneToLoad and plays ShowTransition; no
    /// load is started here.
    /// </summary>
    public void LoadSceneWithTransition(string levelName)
    {
        GlobalVariables_shoes.sceneToLoad = levelName;
        transition.Play("ShowTransition");
    }

    IEnumerator LoadSceneCoroutine(string levelName)
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel(levelName);
    }

    /// <summary>
    /// Starts an asynchronous load without keeping the returned operation. An exception thrown by
    /// the call is logged and not rethrown.
    /// </summary>
    public void LoadSceneAsync(string levelName) //Load a scene called levelName Asynchronously
    {
        if (levelName != string.Empty)
        {
            try
            {
                Application.LoadLevelAsync(levelName);
            }
            catch (System.Exception e)
            {
                Debug.Log("Can't load scene: " + e.Message);
            }
        }
        else
        {
            Debug.Log("Can't load scene: Level name to set");
        }
    }

    //Prijava i odjava menua
    public void ShowMenu(GameObject menu) //Shows the given menu
    {
        // Unity's ToString includes the object's name, so any menu whose name contains Scroll
        // plays a click sound.
        string menuName = menu.ToString();
        if (menuName.Contains("Scroll"))
        {
            SoundManager_shoes.Instance.Play_ButtonClick();
        }
        // The object is activated before IsOpen is set. The menu must carry a Menu_shoes
        // component, or the assignment after GetComponent throws.
        menu.gameObject.SetActive(true);
        currentMenu = menu.GetComponent<Menu_shoes>();
        currentMenu.IsOpen = true;
    }

    /// <summary>
    /// Only clears IsOpen; the object stays active, unlike pop-ups, which HidePopUp later
    /// deactivates.
    /// </summary>
    public void CloseMenu(GameObject menu) //Closes the given menu
    {
        if (menu != null)
        {
            menu.GetComponent<Menu_shoes>().IsOpen = false;
        }
    }

    //Prijava i odjava PopUpMenua
    public void ShowPopUpMenu(GameObject menu) //Shows the given pop-up menu
    {
        Debug.Log("ShowPopUpMenu " + menu.name);
        menu.gameObject.SetActive(true);
        currentPopUpMenu = menu.GetComponent<Menu_shoes>();
        currentPopUpMenu.IsOpen = true;
        SoundManager_shoes.Instance.Play_PopupOpen();
    }

    public void ClosePopUpMenu(GameObject menu) //Closes the given pop-up menu
    {
        // The coroutine is started by its name string, so the string must stay equal to the
        // HidePopUp method name.
        StartCoroutine("HidePopUp", menu);
        SoundManager_shoes.Instance.Play_PopupClose();
    }

    /// <summary>
    /// IsOpen becomes false at once, and the object is deactivated 1.2 seconds later.
    /// </summary>
    IEnumerator HidePopUp(GameObject menu)
    {
        menu.GetComponent<Menu_shoes>().IsOpen = false;
        yield return new WaitForSeconds(1.2f);
        menu.SetActive(false);
    }

    public void ShowMessage(string message) //Shows message(prints to the console for now)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// Writes the title and body under the child path PopUps/PopUpMessage and then shows that
    /// pop-up. The title-only variant below changes the header without showing anything.
    /// </summary>
    public void ShowPopUpMessage(string messageTitleText, string messageText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    public void ShowPopUpMessageTitleText(string messageTitleText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;

    }

    public void ShowPopUpMessageCustomMessageText(string messageText)
    {
        transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
    }

    /// <summary>
    /// Same pattern for PopUpDialog, whose body text object is TextDialog rather than TextMessage.
    /// </summary>
    public void ShowPopUpDialog(string dialogTitleText, string dialogMessageText)
    {
        transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;
        transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text = dialogMessageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpDialog").gameObject);
    }

    public void ShowPopUpDialogTitleText(string dialogTitleText)
    {
        transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;

    }

    public void ShowPopUpDialogCustomMessageText(string dialogMessageText)
    {
        transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text = dialogMessageText;
        ShowPopUpMenu(transform.Find("PopUps/PopUpDialog").gameObject);
    }

    /// <summary>
    /// Plays a click and requests an interstitial from AdsManager_shoes.Instance.
    /// </summary>
    public void ActionGameFinish()
    {
        SoundManager_shoes.Instance.Play_ButtonClick();
        AdsManager_shoes.Instance.ShowInterstitial();
    }

    #endregion

    #region Special methods

    //Child appearance
    public void EnableChildren(GameObject gameObject)
    {
        // Activates direct children only, not deeper descendants.
        for (int i = 0; i < gameObject.transform.childCount; i++)
            gameObject.transform.GetChild(i).gameObject.SetActive(true);
    }

    //Child Disappearance
    public void CloseChildren(GameObject gameObject)
    {
        // Each direct child needs a Menu_shoes component. Its IsOpen is cleared, but the child
        // stays active.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            childToClose = gameObject.transform.GetChild(i).gameObject;
            if (childToClose != null)
            {
                childToClose.GetComponent<Menu_shoes>().IsOpen = false;
            }
        }
    }

    public void EnableButtonOnPrevMenu(GameObject gameObject)
    {
        // The given menu must contain AnimationHolder/ButtonBack; this re-shows the back button
        // that Start hides on the dream preview.
        gameObject.transform.Find("AnimationHolder").Find("ButtonBack").gameObject.SetActive(true);
    }

    public void FireShoeSparkles()
    {

        shoeSparkles.SetActive(false);
        shoeSparkles.SetActive(true);
    }

    public void GameModeUpdate(string menuName)
    {
        // Start reads this value on the next GameplayScene load to find the mode menu.
        GlobalVariables_shoes.gameMode = menuName;
        Debug.Log("Game mode je: " + GlobalVariables_shoes.gameMode);
    }

    //Shop buttons
    public void ShopButtons()
    {
    }

    //Comparing shoes
    public void CompareShoes()
    {
        // These lookups run before the length check, so the win and lose holders must exist under
        // Canvas/Menus even when the comparison is skipped.
        GameObject star2Holder = GameObject.Find("Canvas/Menus").transform.Find("WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star2Holder").gameObject;
        GameObject star3Holder = GameObject.Find("Canvas/Menus").transform.Find("WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star3Holder").gameObject;
        GameObject coinsGainWinScreen = GameObject.Find("Canvas/Menus").transform.Find("WinHolder/AnimationHolder/Stand/InfoBG/YourScore/ScorelText").gameObject;
        GameObject coinsGainLoseScreen = GameObject.Find("Canvas/Menus").transform.Find("LoseHolder/AnimationHolder/Stand/InfoBG/YourScore/ScorelText").gameObject;

        if (selectedObjects.Length == targetObjects.Length)
        {
            int matchCount = 0;
            for (int i = 0; i < selectedObjects.Length; i++)
            {
                Sprite selectedSprite = selectedObjects[i].GetComponent<Image>().sprite;
                Sprite targetSprite = targetObjects[i].GetComponent<Image>().sprite;
                // Two sprites count as equal when their rectangles inside the texture share a
                // center and their textures share a name, so sprites cut from one atlas are told
                // apart by position.
                if (selectedSprite.textureRect.center == targetSprite.textureRect.center && selectedSprite.texture.name == targetSprite.texture.name)
                {
                    matchCount = matchCount + 1;
                }
            }
            // Result screens, coins and ads appear only after the dream tutorial is done; before
            // that, matches are counted and nothing else happens.
            if (TutorialController.dreamTutorialCompleted == true)
            {

                // Each match is worth 5 coins. For example, 2 matches add 10 coins and enable both
                // images of the second star. A count of 0, or any count above 3, goes to the lose
                // screen showing 0.
                switch (matchCount)
                {
                    case 1:
                        Debug.Log("Win! You have won 5 coins");
                        CoinsScript.UpdateCoins(5);
                        coinsGainWinScreen.GetComponent<Text>().text = "5";
                        ShowMenu(winScreen);
                        SoundManager_shoes.Instance.Play_WinSound();
                        Camera.main.GetComponent<Service>().CallShowAds();
                        break;
                    case 2:
                        Debug.Log("Win! You have won 10 coins");
                        CoinsScript.UpdateCoins(10);
                        coinsGainWinScreen.GetComponent<Text>().text = "10";
                        star2Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        star2Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        ShowMenu(winScreen);
                        SoundManager_shoes.Instance.Play_WinSound();
                        Camera.main.GetComponent<Service>().CallShowAds();
                        break;
                    case 3:
                        Debug.Log("Win! You have won 15 coins");
                        CoinsScript.UpdateCoins(15);
                        coinsGainWinScreen.GetComponent<Text>().text = "15";
                        star2Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        star2Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        star3Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        star3Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        ShowMenu(winScreen);
                        SoundManager_shoes.Instance.Play_WinSound();
                        Camera.main.GetComponent<Service>().CallShowAds();
                        break;
                    default:
                        Debug.Log("Lose! Try again?");
                        coinsGainLoseScreen.GetComponent<Text>().text = "0";
                        ShowMenu(loseScreen);
                        SoundManager_shoes.Instance.Play_LoseSound();
                        Camera.main.GetComponent<Service>().CallShowAds();
                        break;
                }
            }
        }
        else
        {
            Debug.Log("Nizovi selectedObjects i targetObjects moraju biti iste duzine!");
        }
    }

    public void BuyItem(string ID)
    {
        Debug.Log("BuyItem funkcija je pozvana");
    }

    //Special offer, interstitial ads and rates
    public void ShowInitialPopUps(int interstitialOrder, int specialOfferOrder)
    {
        // Only resets the counter: whichever order the count equals first is tested, and the
        // counter goes back to 0 only if that order is 3. For example, (1, 3) with count 3 fails
        // the first test, matches the second and resets; (2, 3) with count 2 matches the first and
        // leaves the count unchanged.
        if (GlobalVariables_shoes.mainSceneLoadCount == interstitialOrder)
        {
            if (interstitialOrder == 3)
            {
                GlobalVariables_shoes.mainSceneLoadCount = 0;
            }
        }
        else if (GlobalVariables_shoes.mainSceneLoadCount == specialOfferOrder)
        {
            if (specialOfferOrder == 3)
            {
                GlobalVariables_shoes.mainSceneLoadCount = 0;
            }

        }
    }

    //Sound effects
    public void Play_DesignWinSound()
    {
        SoundManager_shoes.Instance.Play_DesignShoesWinSound();
    }

    public void Play_ItemSelect()
    {
        SoundManager_shoes.Instance.Play_ItemSelect();
    }

    public void VideoAddCoin()
    {
        // The main camera must carry a Service component; 5 is passed through to CallVideo.
        Camera.main.GetComponent<Service>().CallVideo(5);

    }

    public void BackMainUI()
    {
        // Destroys the three named objects immediately, before Splash loads, so none of them
        // carries over. If any is missing, Find returns null and the .gameObject access throws.
        DestroyImmediate(GameObject.Find("SoundManager").gameObject);
        DestroyImmediate(GameObject.Find("AdsManager_shoes").gameObject);
        DestroyImmediate(GameObject.Find("GlobalVariables").gameObject);

        SceneManager.LoadScene("Splash");
    }

    public bool PopUpIsActive()
    {
        // Returns true if any direct child of popUpsHolder is active in the hierarchy. The result
        // starts as true, so a holder with no children also reports true.
        bool result = true;

        for (int i = popUpsHolder.transform.childCount - 1; i >= 0; i--)
        {
            if (popUpsHolder.transform.GetChild(i).gameObject.activeInHierarchy == true)
            {
                result = true;
                break;
            }
            else
            {
                result = false;
            }
        }
        return result;
    }
    #endregion
}
