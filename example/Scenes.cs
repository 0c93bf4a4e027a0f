// The host's part: Unity loads these scenes from the game's scene files, which are not here. On each
// load this builds the objects that the scripts look up, as the scene holds them, wired as its
// buttons are. Art is a blank placeholder: sprites cut from one empty atlas.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// At 512 by 64 pixels this gives eight 64-pixel cells side by side, indices 0 to 7: the shoe
    /// parts use 0 to 5, the empty slot uses 6 and the item icon background uses 7.
    /// </summary>
    static readonly Texture2D atlas = new Texture2D(512, 64) { name = "ShoesAtlas" };

    // Starts the game: the engine starts anew, with the saved prefs, and loads Splash.
    public static void Start()
    {
        // This is the build order: Application.loadedLevel is the index in this list, so MainScene
        // is 1.
        PlayerLoop.scenes = new[] { "Splash", "MainScene", "GameplayScene" };
        PlayerLoop.Boot();
        // The event outlives Boot, so removing the handler first keeps Build from running twice
        // per load when Start is called again.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        // This only queues the load: the load, and Build with it, happens at the end of the next
        // PlayerLoop frame.
        Application.LoadLevel("Splash");
    }

    // The player taps the button at path; a button that takes no taps does nothing.
    public static void Tap(string path)
    {
        // Find returns active objects only, so path must lead to an active object that holds a
        // Button.
        Button button = GameObject.Find(path).GetComponent<Button>();
        if (button.interactable)
        {
            button.onClick.Invoke();
        }
    }

    public static Sprite Art(int index)
    {
        // The cell index runs along x: Art(7) cuts x 448 to 512, the last cell. Each call makes a
        // new Sprite with a centred pivot.
        return Sprite.Create(atlas, new Rect(index * 64, 0, 64, 64), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Splash holds only the persistent managers. MainScene and GameplayScene share a camera with
    /// Service, a canvas with MenuManager_shoes, its pop-ups, the transition and the information
    /// object, and then add their own menus.
    /// </summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Splash")
        {
            BuildSplash();
            return;
        }
        // The camera comes first, so Camera.main finds it; the kept Splash objects carry no
        // Camera.
        GameObject camera = Make("Main Camera", null);
        camera.AddComponent<Camera>();
        Service service = camera.AddComponent<Service>();
        GameObject canvas = Make("Canvas", null);
        // The canvas is active, so the manager is awoken here, before the fields below are set.
        // Start is sent only in the next frame, once all of them are wired.
        MenuManager_shoes manager = canvas.AddComponent<MenuManager_shoes>();
        GameObject menus = Make("Menus", canvas);
        manager.popUpsHolder = Make("PopUps", canvas);
        // Each pop-up takes the path of its close button and the name of its text object, and all
        // three start inactive.
        PopUp(manager, "PopUpMessage", "ButtonOk", "TextMessage");
        PopUp(manager, "PopUpDialog", "ButtonsHolder/ButtonNo", "TextDialog");
        PopUp(manager, "PopUpSpecialOffer", "ButtonExit", "TextMessage");
        manager.transition = Make("Transition", canvas).AddComponent<Animator>();
        manager.transition.gameObject.AddComponent<AnimEvents>();
        Make("Information", canvas).SetActive(false);
        if (scene.name == "MainScene")
        {
            GameObject mainMenu = Menu("MainMenu", menus, true);
            // In both mode buttons the game mode is set before the scene load is asked for.
            Button(Make("ButtonDream", mainMenu), () => { manager.GameModeUpdate("MenuDream_1"); manager.LoadScene("GameplayScene"); });
            Button(Make("ButtonDesign", mainMenu), () => { manager.GameModeUpdate("MenuDesign_1"); manager.LoadScene("GameplayScene"); });
            Button(Make("ButtonInfo", mainMenu), service.OpenInfo);
            manager.videoAdd = Button(Make("VideoAdd", mainMenu), manager.VideoAddCoin);
            // Path makes the whole nested shop chain under the canvas.
            Button(Path(canvas, "MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1"), () => service.CallPay1(1));
            manager.disabledObjects = new[] { Make("Loading", canvas) };
        }
        else
        {
            // Any scene other than Splash and MainScene gets the gameplay menus.
            BuildGameplay(manager, canvas, menus);
        }
    }

    /// <summary>
    /// The three managers made here call DontDestroyOnLoad in Awake, which AddComponent runs at
    /// once on these active roots, so they outlive the next load.
    /// </summary>
    static void BuildSplash()
    {
        SoundManager_shoes sound = Make("SoundManager", null).AddComponent<SoundManager_shoes>();
        sound.menuMusic = Sound(sound, "MenuMusic");
        sound.gameplayMusic = Sound(sound, "GameplayMusic");
        sound.buttonClick = Sound(sound, "ButtonClick");
        sound.popupOpen = Sound(sound, "PopupOpen");
        sound.popupClose = Sound(sound, "PopupClose");
        sound.winSound = Sound(sound, "WinSound");
        sound.loseSound = Sound(sound, "LoseSound");
        sound.designShoesWinSound = Sound(sound, "DesignShoesWinSound");
        sound.itemSelect = Sound(sound, "ItemSelect");
        sound.itemUnlocked = Sound(sound, "ItemUnlocked");
        Make("AdsManager_shoes", null).AddComponent<AdsManager_shoes>();
        Make("GlobalVariables", null).AddComponent<GlobalVariables_shoes>();
        // MainScene loads at the end of the next frame, after these managers' Start.
        Application.LoadLevel("MainScene");
    }

    static void BuildGameplay(MenuManager_shoes manager, GameObject canvas, GameObject menus)
    {
        GameObject dream1 = Menu("MenuDream_1", menus, false);
        GameObject dream2 = Menu("MenuDream_2", menus, false);
        dream2.AddComponent<AdsOnce>();
        GameObject preview = Menu("MenuPreview", menus, false);
        manager.menuPreview = preview;
        // The Back and Play buttons both just close the preview.
        Button(Path(preview, "AnimationHolder/ButtonBack"), () => manager.CloseMenu(preview));
        Button(Path(preview, "AnimationHolder/ButtonPlay"), () => manager.CloseMenu(preview));
        Button(Make("ButtonPreview", dream2), () => { manager.EnableButtonOnPrevMenu(preview); manager.ShowMenu(preview); });

        // The dream shoe in the preview, part by part, and the parts that the player picks.
        manager.targetObjects = new GameObject[3];
        manager.selectedObjects = new GameObject[3];
        for (int part = 0; part < 3; part++)
        {
            // The target shows choice 0 of each part: Art(0), Art(2) and Art(4).
            manager.targetObjects[part] = Path(preview, "AnimationHolder/Target/Part" + part);
            manager.targetObjects[part].AddComponent<Image>().sprite = Art(2 * part);
            Image slot = Make("Slot" + part, dream1).AddComponent<Image>();
            // The slot starts on cell 6, which no choice uses.
            slot.sprite = Art(6);
            manager.selectedObjects[part] = slot.gameObject;
            for (int choice = 0; choice < 2; choice++)
            {
                // A copy is made on each pass, since the lambdas would otherwise share the loop
                // variable part; Part2Choice1 gets art 5. Choosing 0, 0 and 1, as the player does,
                // fills the slots with cells 0, 2 and 5 against the target's 0, 2 and 4.
                int art = 2 * part + choice;
                Button(Make("Part" + part + "Choice" + choice, dream1), () => { slot.sprite = Art(art); manager.Play_ItemSelect(); });
            }
        }
        Button(Make("ButtonCompare", dream1), manager.CompareShoes);

        manager.winScreen = Menu("WinHolder", menus, false);
        // Star2Holder and Star3Holder each get three stars, with only Star0 shown.
        for (int holder = 2; holder <= 3; holder++)
        {
            for (int star = 0; star < 3; star++)
            {
                Make("Star" + star, Path(manager.winScreen, "AnimationHolder/Stand/WinHeaderHolder/Star" + holder + "Holder")).AddComponent<Image>().enabled = star == 0;
            }
        }
        Path(manager.winScreen, "AnimationHolder/Stand/InfoBG/YourScore/ScorelText").AddComponent<Text>();
        manager.loseScreen = Menu("LoseHolder", menus, false);
        Path(manager.loseScreen, "AnimationHolder/Stand/InfoBG/YourScore/ScorelText").AddComponent<Text>();

        // The design items: heels, a top, a deco and socks; the first heel and the top are locked.
        GameObject design = Menu("MenuDesign_1", menus, false);
        // The items scroll is active itself but sits under the inactive design menu, so it shows
        // once MenuDesign_1 is active.
        GameObject items = Menu("ItemsScroll", design, true);
        Button(Make("ButtonItems", design), () => manager.ShowMenu(items));
        string[] names = { "Heel1", "Heel2", "Top1", "Deco1", "Sock1" };
        string[] tags = { "Heels", "Heels", "Tops", "Decos", "Socks" };
        // The names and tags arrays are paired by index.
        for (int i = 0; i < names.Length; i++)
        {
            GameObject item = Make(names[i], items);
            // The tags let GlobalVariables_shoes.ObjectsToCheck find the items by category.
            item.tag = tags[i];
            item.AddComponent<Animator>();
            ScrollButton scrollButton = item.AddComponent<ScrollButton>();
            Button(item, () => { scrollButton.SetAlive(); scrollButton.ActivateIconBg(Art(7)); manager.Play_ItemSelect(); });
            if (names[i] == "Heel1" || names[i] == "Top1")
            {
                // The lock is a child of the item, so unlockThisItem stores the item's name, which
                // is the name LockItems checks. WatchVideoToUnlock records a path such as
                // Canvas/Menus/MenuDesign_1/ItemsScroll/Heel1/Lock.
                LockButton lockButton = Make("Lock", item).AddComponent<LockButton>();
                Button(lockButton.gameObject, lockButton.WatchVideoToUnlock);
            }
        }

        manager.shoeSparkles = Make("ShoeSparkles", canvas);
        manager.shoeSparkles.SetActive(false);
        // There is one video button per menu, and each is kept in its own manager field.
        manager.videoAdd1 = Button(Make("VideoAdd1", dream1), manager.VideoAddCoin);
        manager.videoAdd2 = Button(Make("VideoAdd2", dream2), manager.VideoAddCoin);
        manager.videoAdd3 = Button(Make("VideoAdd3", preview), manager.VideoAddCoin);
        manager.videoAdd4 = Button(Make("VideoAdd4", design), manager.VideoAddCoin);
        manager.videoAdd5 = Button(Make("VideoAdd5", manager.winScreen), manager.VideoAddCoin);
        // The tutorial object is built last, and the player finds it as Canvas/Tutorial.
        Make("Tutorial", canvas).AddComponent<TutorialController>();
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject made = new GameObject(name);
        // A null parent makes a root object, which a scene load destroys unless it is kept.
        made.transform.SetParent(parent == null ? null : parent.transform);
        return made;
    }

    // The object at path below root, made where it is missing.
    static GameObject Path(GameObject root, string path)
    {
        // Each name goes one level down and an existing child is reused, so the Back and Play
        // paths of the preview share one AnimationHolder.
        foreach (string name in path.Split('/'))
        {
            Transform child = root.transform.Find(name);
            root = child != null ? child.gameObject : Make(name, root);
        }
        return root;
    }

    static GameObject Menu(string name, GameObject parent, bool active)
    {
        GameObject menu = Make(name, parent);
        // The active state is set before the components are added, so on an inactive menu their
        // Awake waits until the menu becomes active.
        menu.SetActive(active);
        menu.AddComponent<Animator>();
        menu.AddComponent<Menu_shoes>();
        return menu;
    }

    static void PopUp(MenuManager_shoes manager, string name, string button, string text)
    {
        GameObject popUp = Menu(name, manager.popUpsHolder, false);
        Path(popUp, "AnimationHolder/Body/HeaderHolder/TextHeader").AddComponent<Text>();
        Path(popUp, "AnimationHolder/Body/ContentHolder/TextBG/" + text).AddComponent<Text>();
        // PopUpDialog closes through ButtonsHolder/ButtonNo; the other two close through one
        // button directly under Body.
        Button(Path(popUp, "AnimationHolder/Body/" + button), () => manager.ClosePopUpMenu(popUp));
    }

    static GameObject Button(GameObject target, UnityAction onClick)
    {
        target.AddComponent<Image>();
        // The method returns the target so that callers can keep it, as the video buttons do.
        target.AddComponent<Button>().onClick.AddListener(onClick);
        return target;
    }

    static AudioSource Sound(SoundManager_shoes sound, string name)
    {
        // Each source is a child named after its sound, and a component takes its object's name,
        // so the logs show that name.
        return Make(name, sound.gameObject).AddComponent<AudioSource>();
    }
}
