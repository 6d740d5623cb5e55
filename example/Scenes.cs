// Unity's host part for this game: builds MainScene and PlayScene with the objects, components and
// inspector values that the scripts look up or are wired with, and registers the prefabs. Art is a
// blank placeholder: sprites and clips are empty, with a name.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Passes each scene name to Player.Scene along with the method that builds it. Program.Open
    /// calls this first, before SceneManager.LoadScene("MainScene").
    /// </summary>
    public static void Register()
    {
        Player.Scene("MainScene", MainScene);
        Player.Scene("PlayScene", PlayScene);
    }

    static void MainScene()
    {
        Make("Main Camera", null, typeof(Camera));
        // SoundManager and the AudioSource it is given share one object, and AS is pointed at that
        // same AudioSource. clip receives eight blank clips in the order listed, each carrying
        // only its name.
        GameObject sound = Make("SoundManager", null, typeof(AudioSource), typeof(SoundManager));
        sound.GetComponent<SoundManager>().AS = sound.GetComponent<AudioSource>();
        sound.GetComponent<SoundManager>().clip = Clips("click", "right", "wrong", "checkout", "win", "fail", "star", "bar star");
        // Row N is Day N; row 0 is unused.
        LevelConfigure days = Make("LevelConfigure", null, typeof(LevelConfigure)).GetComponent<LevelConfigure>();
        // The three arrays are read by the same day index, so Day N's conditions are element N of
        // each. Day 1 has Fruits alone, Day 3 has 蔬菜, 肉类 and 鱼类, and Day 5 has 紫色 alone, with
        // Type.Null in the slots a day leaves empty.
        days.Levelcondition_1 = new[] { Type.Null, Type.Fruits, Type.红色, Type.蔬菜, Type.黄色, Type.紫色 };
        days.Levelcondition_2 = new[] { Type.Null, Type.Null, Type.Drinks, Type.肉类, Type.清洁用品, Type.Null };
        days.Levelcondition_3 = new[] { Type.Null, Type.Null, Type.Null, Type.鱼类, Type.Null, Type.Null };
        Make("MainManager", null, typeof(MainManager));
        Make("Flurry", null, typeof(flurry));

        // MainUIControl and Level_List both sit on the canvas. Their fields below are filled by
        // Set, by field name, so each string must match a field declared on that exact type.
        GameObject canvas = Ui("Canvas", null, typeof(Canvas), typeof(MainUIControl), typeof(Level_List));
        MainUIControl ui = canvas.GetComponent<MainUIControl>();
        Transform c = canvas.transform;
        Set(ui, "LevelText", Label("LevelText", c));
        // These listeners call MainUIControl methods directly. The level and home buttons pass the
        // strings "tolevel" and "tohome" to BlackShow.
        MakeButton("PlayBtn", c, ui.PlayGame);
        MakeButton("LevelBtn", c, () => ui.BlackShow("tolevel"));
        MakeButton("SettingBtn", c, () => ui.SetSetingPanel(true));

        // Built first and then switched off, so the panel and everything under it stays inactive
        // until shown. Program.Look prints none of it while it is off.
        GameObject seting = Off(Ui("SetingPanel", c, typeof(Image), typeof(UIController)));
        Set(ui, "SetingPanel", seting);
        // Switch returns the button and its knob, and EffectObj receives both as a two-element
        // array.
        Set(ui, "EffectObj", Switch("Effect", seting.transform, ui.EffectSwitch));
        GameObject[] music = Switch("Music", seting.transform, ui.MusicSwitch);
        // The knob, element 1 of the switch, carries the SpriteSwapper with two blank named
        // sprites. Its SwapSprite listener is added after the one Switch added, so a click on
        // MusicBtn runs ui.MusicSwitch first and SwapSprite second.
        SpriteSwapper swapper = music[1].AddComponent<SpriteSwapper>();
        swapper.enabledSprite = new Sprite { name = "music on" };
        swapper.disabledSprite = new Sprite { name = "music off" };
        music[0].GetComponent<Button>().onClick.AddListener(swapper.SwapSprite);
        Set(ui, "MusicObj", music);
        Set(ui, "VibrateObj", Switch("Vibrate", seting.transform, ui.VibrateSwitch));
        MakeButton("CloseBtn", seting.transform, () => ui.SetSetingPanel(false));

        GameObject levels = Off(Ui("LevelPanel", c, typeof(Image)));
        Set(ui, "LevelPanel", levels);
        MakeButton("BackBtn", levels.transform, () => ui.BlackShow("tohome"));
        Set(ui, "LevelListStarText", Label("LevelListStarText", levels.transform));
        GameObject list = Ui("List", levels.transform);
        // The Level_List field List_Parent gets the List object, under which the five Day entries
        // below are built.
        Set(canvas.GetComponent<Level_List>(), "List_Parent", list);
        // Days 1 to 4 can be played; the fifth entry is the "Coming Soon" slot.
        for (int day = 1; day <= 5; day++)
        {
            // Each entry's Button calls PlayGame on the LevelChoiceBtn of the same object. Its
            // children are three star images named Star_01 to Star_03 (Images appends 1 to 3 to
            // "Star_0"), the Level_lab label and the Unlock_sp image.
            GameObject entry = Ui("Day" + day, list.transform, typeof(Image), typeof(Button), typeof(LevelChoiceBtn));
            entry.GetComponent<Button>().onClick.AddListener(entry.GetComponent<LevelChoiceBtn>().PlayGame);
            Images(entry.transform, "Star_0", 3);
            Label("Level_lab", entry.transform);
            Ui("Unlock_sp", entry.transform, typeof(Image));
        }

        // Black's onShow runs ExecuteFunction and then Hide, in the order added. So a Show of this
        // panel fires the function and switches the panel off again within the same call.
        GameObject black = Off(Ui("Black", c, typeof(Image), typeof(AnimEvent), typeof(UIController)));
        black.GetComponent<Image>().color = Color.black;
        UIController fade = black.GetComponent<UIController>();
        fade.onShow.AddListener(black.GetComponent<AnimEvent>().ExecuteFunction);
        fade.onShow.AddListener(fade.Hide);
        Set(ui, "Black", black);
        // BlacktoPlay's onShow has ui.LoadScene as its only listener, so showing this panel is
        // what makes that call.
        GameObject toPlay = Off(Ui("BlacktoPlay", c, typeof(Image), typeof(UIController)));
        toPlay.GetComponent<Image>().color = Color.black;
        toPlay.GetComponent<UIController>().onShow.AddListener(ui.LoadScene);
        Set(ui, "BlacktoPlay", toPlay);

        // Popup and StarsPopup are registered under their own names, which is the key that
        // Resources.Load here matches exactly.
        GameObject popup = Ui("Popup", null, typeof(Image), typeof(Popup));
        Player.Prefab("Popup", popup);
        GameObject starsPopup = Ui("StarsPopup", null, typeof(Image), typeof(StartGamePopup));
        // Star1 to Star3 become the popup's stars. SetAchievedStars colours them by index: with 2
        // it lights Star1 and Star2 and dims Star3.
        starsPopup.GetComponent<StartGamePopup>().stars = Images(starsPopup.transform, "Star", 3);
        Player.Prefab("StarsPopup", starsPopup);
        PopupOpener opener = MakeButton<PopupOpener>("PopupBtn", c);
        opener.popupPrefab = popup;
        StartGamePopupOpener starsOpener = MakeButton<StartGamePopupOpener>("StarsBtn", c);
        starsOpener.popupPrefab = starsPopup;
        starsOpener.starsObtained = 2;
        SceneTransition transition = MakeButton<SceneTransition>("TransitionBtn", c);
        transition.scene = "PlayScene";
        transition.duration = 1;
        transition.color = Color.black;
        // MakeButton<T> adds no click listener, so each script's method is wired here, after its
        // fields have been set.
        opener.GetComponent<Button>().onClick.AddListener(opener.OpenPopup);
        starsOpener.GetComponent<Button>().onClick.AddListener(starsOpener.OpenPopup);
        transition.GetComponent<Button>().onClick.AddListener(transition.PerformTransition);
    }

    static void PlayScene()
    {
        Make("Main Camera", null, typeof(Camera));
        Make("ItemPrefabs", null, typeof(ItemPrefabs), typeof(bianli_prefab));
        // Game_Manager, level_design and PlayControl share one object. gm.ld points at the
        // level_design beside it, and PlayControl's private GM field points at this Game_Manager.
        GameObject manager = Make("GameManager", null, typeof(Game_Manager), typeof(level_design), typeof(PlayControl));
        Game_Manager gm = manager.GetComponent<Game_Manager>();
        gm.ld = manager.GetComponent<level_design>();
        gm.gamespeed = 1;
        Set(manager.GetComponent<PlayControl>(), "GM", gm);
        GameObject bgm = Make("BGM", null, typeof(AudioSource), typeof(BGM), typeof(AudioEvent));
        // BGM's bgm field gets three blank clips, named for ranges of days, in this order.
        Set(bgm.GetComponent<BGM>(), "bgm", Clips("music days 1-19", "music days 20-39", "music days 40+"));

        // The view is x -9 to 9, y -5 to 5. The belt brings the items in from the right.
        GameObject belt = Make("Belt", null, typeof(test));
        belt.GetComponent<test>().xx = 1.5f;
        // Game_Manager's ItemPanel field is the belt's own transform, not a separate panel object.
        Set(gm, "ItemPanel", belt.transform);
        GameObject cart = Make("Cart", null, typeof(gouwuche_chushihua));
        // Inside the view near its bottom edge: x -3 of the -9 to 9 range and y -4.3 of the -5 to
        // 5 range.
        cart.transform.localPosition = new Vector3(-3, -4.3f, 0);
        cart.GetComponent<gouwuche_chushihua>().x = 30;
        // Make parents with SetParent(parent, false), so this child keeps its zero local position.
        // It sits at the cart's point at a fifth of the cart's scale.
        Make("itempanel", cart.transform).transform.localScale = new Vector3(0.2f, 0.2f, 1);
        GameObject cashier = Make("Cashier", null, typeof(shouyiji_yidong));
        // Toward the top right of the view, at x 4 and y 3.5.
        cashier.transform.localPosition = new Vector3(4, 3.5f, 0);
        shouyiji_yidong checkout = cashier.GetComponent<shouyiji_yidong>();
        checkout.test_ = belt.GetComponent<test>();
        // checkout.xx gets the same 1.5 as the belt's test.xx set above.
        checkout.xx = 1.5f;
        checkout.ismove = true;
        // ItemEndFX is a particle object placed under the cashier.
        checkout.ItemEndFX = Make("ItemEndFX", cashier.transform, typeof(ParticleSystem));
        // Right of the view, so the last item crosses it before it can be tapped.
        GameObject end = Make("CheckEnd", null, typeof(BoxCollider2D), typeof(cheeck_end));
        // By this program's BoxCollider2D rule, a 0.2 by 5 box at (9.5, -1.3) spans x 9.4 to 9.6
        // and y -3.8 to 1.2. An unscaled 2 by 2 item box overlaps it once the item's centre is
        // within 1.1 of x 9.5 and within 3.5 of y -1.3.
        end.transform.localPosition = new Vector3(9.5f, -1.3f, 0);
        end.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 5);
        end.GetComponent<BoxCollider2D>().isTrigger = true;
        // cheeck_end's sy is the cashier's shouyiji_yidong, the same component that holds the
        // belt's test.
        end.GetComponent<cheeck_end>().sy = checkout;

        GameObject canvas = Ui("Canvas", null, typeof(Canvas), typeof(PlayUIControl));
        PlayUIControl ui = canvas.GetComponent<PlayUIControl>();
        Transform c = canvas.transform;
        // PlayUIControl and PlayControl are both given this same Game_Manager through their GM
        // fields.
        Set(ui, "GM", gm);
        Set(ui, "LevelText", Label("LevelText", c));
        GameObject pauseBtn = MakeButton("PauseBtn", c, () => ui.SetPausePanel(true));
        // PauseBtn starts with its Button disabled, so Program.Click ignores "click PauseBtn" at
        // first. The GameStartAnim panel's onShow, wired below, calls ui.PauseButtonActivate.
        pauseBtn.GetComponent<Button>().enabled = false;
        Set(ui, "PauseBtn", pauseBtn);
        GameObject pause = Off(Ui("PausePanel", c, typeof(Image)));
        MakeButton("ResumeBtn", pause.transform, () => ui.SetPausePanel(false));
        MakeButton("HomeBtn", pause.transform, ui.Home);
        Set(ui, "PausePanel", pause);
        // FeedBack starts off and holds the FeedBackText label and the ReduceLife image that the
        // UI script is given.
        GameObject feedBack = Off(Ui("FeedBack", c, typeof(UIController)));
        Set(ui, "FeedBackObj", feedBack);
        Set(ui, "FeedBackText", Label("FeedBackText", feedBack.transform));
        Set(ui, "ReduceLife", Ui("ReduceLife", feedBack.transform, typeof(Image)));
        var rows = new GameObject[3];
        var names = new Text[3];
        var counts = new Text[3];
        // Builds three shopping rows, BuyList1 to BuyList3, each with a name label and a count
        // label. The three arrays share one index, so row i's labels are names[i] and counts[i].
        for (int i = 0; i < 3; i++)
        {
            rows[i] = Ui("BuyList" + (i + 1), c, typeof(Image));
            names[i] = Label("BuyListText", rows[i].transform);
            counts[i] = Label("BuyListNumText", rows[i].transform);
        }
        Set(ui, "BuyListObj", rows);
        Set(ui, "BuyListText", names);
        Set(ui, "BuyListNumText", counts);
        GameObject score = Ui("ScoreSlider", c, typeof(Slider));
        Set(ui, "ScoreSlider", score.GetComponent<Slider>());
        // BarStar1 to BarStar3 sit under the score slider, while LifeSp1 to LifeSp5 sit directly
        // on the canvas.
        Set(ui, "BarStar", Images(score.transform, "BarStar", 3));
        Set(ui, "LifeSp", Images(c, "LifeSp", 5));
        Slider time = Ui("GameTimeSlider", c, typeof(Slider)).GetComponent<Slider>();
        // The time slider starts full, at value 1.
        time.value = 1;
        Set(ui, "GameTimeSlider", time);

        GameObject endPanel = Off(Ui("EndPanel", c, typeof(Image), typeof(UIController), typeof(AnimEvent)));
        Transform e = endPanel.transform;
        AnimEvent effects = endPanel.GetComponent<AnimEvent>();
        effects.StarFX = new[] { Make("StarFX1", e, typeof(ParticleSystem)), Make("StarFX2", e, typeof(ParticleSystem)), Make("StarFX3", e, typeof(ParticleSystem)) };
        // UIController.Show invokes these five listeners in the order added, right after the panel
        // is set active. The three star effects run first, then StarSound, then GameOverSound.
        UnityEvent shown = endPanel.GetComponent<UIController>().onShow;
        shown.AddListener(effects.StarFXShow1);
        shown.AddListener(effects.StarFXShow2);
        shown.AddListener(effects.StarFXShow3);
        shown.AddListener(effects.StarSound);
        shown.AddListener(effects.GameOverSound);
        Set(ui, "EndPanel", endPanel);
        Set(ui, "EndLevelText", Label("EndLevelText", e));
        Set(ui, "EndTipsText", Label("EndTipsText", e));
        Set(ui, "EndStarSp", Images(e, "EndStarSp", 3));
        // EndWinBtn gets NextBtn and EndHomeBtn as one array. EndFailBtn gets the single RetryBtn.
        Set(ui, "EndWinBtn", new[] { MakeButton("NextBtn", e, ui.Nextplay), MakeButton("EndHomeBtn", e, ui.Home) });
        Set(ui, "EndFailBtn", MakeButton("RetryBtn", e, ui.Replay));

        GameObject start = Off(Ui("GameStartAnim", c, typeof(UIController)));
        start.GetComponent<UIController>().onShow.AddListener(ui.PauseButtonActivate);
        Set(ui, "GameStartAnim", start);
        GameObject shopping = Off(Ui("ShoppingList", c, typeof(Image), typeof(UIController)));
        Set(ui, "ShoppingListAnim", shopping);
        Set(ui, "ShoppingListLevelText", Label("ShoppingListLevelText", shopping.transform));
        // ShoppingListText takes the labels' GameObjects, not their Text components.
        Set(ui, "ShoppingListText", new[] { Label("ShoppingListText1", shopping.transform).gameObject, Label("ShoppingListText2", shopping.transform).gameObject, Label("ShoppingListText3", shopping.transform).gameObject });
        // One listener closes the shopping list before it starts the game.
        MakeButton("StartBtn", shopping.transform, () => { ui.ShoppingListClose(); ui.GameStart(); });
        GameObject errorTip = Off(Ui("ErrorTipPanel", c, typeof(Image), typeof(UIController)));
        MakeButton("OkBtn", errorTip.transform, ui.ErrorPanelClose);
        Set(ui, "ErrorTipPanel", errorTip);
        // ErrorTipsText is a string array, so it is set straight to these three strings.
        Set(ui, "ErrorTipsText", new[] { "Great!", "Nice!", "Well picked!" });

        // Each item is registered under "prefabs1/" plus its name. Resources.LoadAll in this
        // program matches keys that start with "prefabs1/", so these ten items are what it can
        // return for that path.
        Item("Apple", Type.红色, Type.Fruits);
        Item("Banana", Type.黄色, Type.Fruits);
        Item("Grapes", Type.紫色, Type.Fruits);
        Item("Broccoli", Type.绿色, Type.蔬菜);
        Item("Milk", Type.Drinks);
        Item("Wine", Type.酒, Type.紫色);
        Item("Steak", Type.肉类, Type.红色);
        Item("Fish", Type.鱼类);
        Item("Soap", Type.清洁用品);
        Item("Shoes", Type.Shoes);
        // cuowu is a bare SpriteRenderer object registered under "cuowu".
        Player.Prefab("cuowu", Make("cuowu", null, typeof(SpriteRenderer)));
    }

    static void Item(string name, params Type[] types)
    {
        GameObject item = Make(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ItemInfo), typeof(item_click));
        item.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        // type is the params array as passed. Item("Milk", Type.Drinks) gives one entry, and
        // Item("Apple", Type.红色, Type.Fruits) gives two, in that order.
        item.GetComponent<ItemInfo>().type = types;
        Make("Shadow", item.transform, typeof(SpriteRenderer), typeof(shadow));
        Player.Prefab("prefabs1/" + name, item);
    }

    static GameObject Make(string name, Transform parent, params System.Type[] types)
    {
        var made = new GameObject(name, types);
        // With no parent the new object stays a root. With one, SetParent(parent, false) keeps its
        // local position, rotation and scale rather than its world ones.
        if (parent != null)
            made.transform.SetParent(parent, false);
        return made;
    }

    // UI objects are built with a RectTransform.
    static GameObject Ui(string name, Transform parent, params System.Type[] types)
    {
        // RectTransform always comes first, then the given types. For example, Ui("Black", c,
        // typeof(Image), typeof(AnimEvent), typeof(UIController)) builds a four-type array.
        var all = new System.Type[types.Length + 1];
        all[0] = typeof(RectTransform);
        types.CopyTo(all, 1);
        return Make(name, parent, all);
    }

    static GameObject Off(GameObject gameObject)
    {
        // Returns the same object so a build call can be wrapped, as in Off(Ui(...)).
        gameObject.SetActive(false);
        return gameObject;
    }

    static Text Label(string name, Transform parent)
    {
        return Ui(name, parent, typeof(Text)).GetComponent<Text>();
    }

    static GameObject MakeButton(string name, Transform parent, UnityAction click)
    {
        // Every plain button is an Image plus a Button with the one listener given.
        GameObject button = Ui(name, parent, typeof(Image), typeof(Button));
        button.GetComponent<Button>().onClick.AddListener(click);
        return button;
    }

    // A button that carries a script of its own.
    static T MakeButton<T>(string name, Transform parent) where T : Component
    {
        // Unlike the other overload, this adds no click listener; the caller wires it.
        return Ui(name, parent, typeof(Image), typeof(Button), typeof(T)).GetComponent<T>();
    }

    static Image[] Images(Transform parent, string name, int count)
    {
        // Names count from 1, not 0: Images(c, "LifeSp", 5) builds LifeSp1 to LifeSp5 in that
        // order.
        var images = new Image[count];
        for (int i = 0; i < count; i++)
            images[i] = Ui(name + (i + 1), parent, typeof(Image)).GetComponent<Image>();
        return images;
    }

    // An on-off switch: a label, and a button whose knob moves.
    static GameObject[] Switch(string key, Transform parent, UnityAction click)
    {
        // For key "Music" this builds MusicLabel with a LocalizationText keyed "Music", MusicBtn
        // with the listener, and MusicKnob under the button. Element 0 of the result is the button
        // and element 1 is the knob.
        Label(key + "Label", parent).gameObject.AddComponent<LocalizationText>().key = key;
        GameObject button = MakeButton(key + "Btn", parent, click);
        return new[] { button, Ui(key + "Knob", button.transform, typeof(Image)) };
    }

    static AudioClip[] Clips(params string[] names)
    {
        // Each clip is blank apart from its name.
        var clips = new AudioClip[names.Length];
        for (int i = 0; i < names.Length; i++)
            clips[i] = new AudioClip { name = names[i] };
        return clips;
    }

    // Sets a field as the inspector would, private [SerializeField] ones included.
    static void Set(object target, string field, object value)
    {
        // GetField runs on the runtime type, so a private field declared only in a base class is
        // not found. When no field matches, GetField returns null and SetValue throws a
        // NullReferenceException. A value of the wrong type makes SetValue throw an
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
