// The host's part of the scene GameMain2: builds, in code, the objects that the scripts find or
// are handed, laid out in screen pixels (1024 x 768, the centre at 0). Art is blank.
using System.IO;
using UnityEngine;
using EasyMotion2D;

public static class GameMain2
{
    /// <summary>
    /// Things are placed along the ground layer, one every 700 units from x 600. Names repeat: Food
    /// appears four times, Enemy_1 and Heart twice each. A lookup by name finds the first active
    /// one.
    /// </summary>
    static readonly string[] Things = { "Food", "Heart", "Food", "Item_Jump", "Enemy_1", "Food", "Item_Trap", "Bullet_3", "Item_1", "Enemy_1", "Bullet_4", "Land", "Food", "Heart" };
    /// <summary>
    /// These are the resource paths of the music and sounds. Each becomes a one-second clip named
    /// after its path.
    /// </summary>
    static readonly string[] Sounds = { "Music/BGM_Title", "Music/BGM_Game", "Sound/Rain", "Sound/EatFood", "Sound/EatPower", "Sound/DuangLand", "Sound/JumpTan", "Sound/PandaCry", "Sound/PandaHurt", "Sound/Hurt_Enemy_1", "Sound/Hurt_Enemy_2", "Sound/Hurt_Enemy_3", "Sound/Hurt_Enemy_4" };

    /// <summary>
    /// Assets are registered first, then the hierarchy is built under UI Root. The order of
    /// creation matters, because a raycast reports the last-made collider under the point, so
    /// buttons made after a panel's full-screen box win over it. Setting, about, pause and lose
    /// panels, the countdown and both templates end inactive.
    /// </summary>
    public static void Build(string dragonFile)
    {
        // Registering a GameObject as an asset takes it out of the scene's object list, so Find
        // and the show command never see the dust template.
        Resources.Add("Prefabs/PandaDust", new GameObject("PandaDust"));
        // A clip length of 1 makes each sound report playing for one second of real time after
        // Play, so OOAudioPlayer drops it about a second later.
        foreach (string sound in Sounds) Resources.Add(sound, new AudioClip { name = sound, length = 1 });

        Transform root = Make("UI Root", null, 0, 0).transform;
        GameObject uiCamera = Make("Camera", Make("Camera_Parent", root, 0, 0).transform, 0, 0);
        // The blur is made disabled and handed to CameraCtr; nothing here enables it.
        BlurEffect blur = uiCamera.AddComponent<BlurEffect>();
        blur.enabled = false;
        uiCamera.AddComponent<CameraCtr>().mBlurEffect = blur;
        MaskManager mask = Make("Mask", root, 0, 0).AddComponent<MaskManager>();
        mask.MaskDark = Widget<UIWidget>("MaskDark", mask.transform, 0, 0).gameObject;
        GameMainManager manager = Make("GameMainManager", root, 0, 0).AddComponent<GameMainManager>();
        manager.mUICamera = uiCamera.AddComponent<Camera>();
        manager.mGameUI = Make("Camera_GameUI", root, 0, 0).AddComponent<Camera>();
        manager.mMaskManager = mask;

        // The game: six scrolling layers, the things to meet riding the ground layer, the panda.
        GameObject game = manager.Panel_Game = Make("Panel_Game", root, -600, -200);
        // Halving the panel halves every position and collider below it. The panda at local (-300,
        // -299) lands at world (-600 + 0.5 × -300, -200 + 0.5 × -299) = (-750, -349.5).
        game.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        BGControler bg = Make("BG", game.transform, 0, 0).AddComponent<BGControler>();
        bg.mLayers = new Transform[6];
        // Layers are counted from 1, as GetLayerDistance and BGControler's GetValue(i + 1) take
        // them, so Layer_1 is mLayers[0].
        for (int i = 1; i <= 6; i++)
        {
            bg.mLayers[i - 1] = Make("Layer_" + i, bg.transform, 0, 0).transform;
            // The two pieces of a layer lie end to end. The first's left edge is at -512 and the
            // second's at -512 + D, where D is the layer's distance, which is also each piece's
            // width.
            MoveBG first = Piece(bg.mLayers[i - 1], i, 1, -512), second = Piece(bg.mLayers[i - 1], i, 2, -512 + GameMainManager.GetLayerDistance(i));
            first.mOther = second.mSelf;
            second.mOther = first.mSelf;
        }
        // The enemy layer hangs under Layer_1, so the things scroll with the layer whose movement
        // BGControler adds up in mAllMoveDistance.
        GameObject enemies = manager.Layer_Enemy = Make("Layer_Enemy", bg.mLayers[0], 0, 0);
        GameObject effect = Make("AEffect", enemies.transform, 0, 0);
        // The effect template is inactive, so it fails activeInHierarchy and Find and the tag
        // searches skip it; the player gets it by reference.
        effect.SetActive(false);
        for (int i = 0; i < Things.Length; i++)
        {
            // For the last thing, at index 13, x = 600 + 700 × 13 = 9700. Land floats at y -150,
            // the rest sit at -260.
            GameObject thing = Make(Things[i], enemies.transform, 600 + 700 * i, Things[i] == "Land" ? -150 : -260);
            // Only Food and Land keep their name as tag; the rest are Untagged and can be found by
            // name only.
            thing.tag = Things[i] == "Food" || Things[i] == "Land" ? Things[i] : "Untagged";
            // Land gets a 600 × 40 platform box centred 20 below its origin; every other thing
            // gets a 60 × 80 box on its origin.
            Box(thing, Things[i] == "Land" ? 600 : 60, Things[i] == "Land" ? 40 : 80, Things[i] == "Land" ? -20 : 0);
        }
        // The ground lies under the panel, not the scrolling layers, so it never moves. It is
        // 20000 wide, centred at -300 - 20 = -320 with height 40, so its top edge is at local y
        // -300.
        Box(Make("Land", game.transform, 0, -300), 20000, 40, -20).gameObject.tag = "Land";

        GameObject panda = Make("Panda", game.transform, -300, -299);
        // The panda's box is centred 50 above its origin with height 100, so its bottom is at -299
        // + 50 - 50 = -299, one unit above the ground's top at -300.
        Box(panda, 80, 100, 50);
        SpriteAnimation animation = panda.AddComponent<SpriteAnimation>();
        // The run clip carries one event, with parameter Step, at 0.25 s, halfway through its 0.5
        // s; the jump clip keeps the defaults.
        animation.clips = new[] {
            new SpriteAnimationClip { name = "panda_run_Clip", length = 0.5f, events = new[] { new SpriteAnimationEvent { time = 0.25f, parameter = "Step" } } },
            new SpriteAnimationClip { name = "panda_jump_Clip" } };
        PlayerLogic player = manager.mPlayer = panda.AddComponent<PlayerLogic>();
        // The control wraps the SpriteAnimation on the same object and pauses and plays it by
        // switching its enabled flag.
        player.mAnimation = panda.AddComponent<SpriteAnimationControl>();
        player.mAnimation.mAnimation = animation;
        player.mRender = panda.AddComponent<EasyMotion2D.SpriteRenderer>();
        // Camera_Game is an empty object under the panel; the player gets only its transform.
        player.mCamera = Make("Camera_Game", game.transform, 0, 0).transform;
        player.Prefab_AEffect = effect;
        // The faces are sprites known only by name; the show command prints the name of the head's
        // override sprite.
        player.Face_Normal = new[] { new EasyMotion2D.Sprite { name = "Face_Normal_1" }, new EasyMotion2D.Sprite { name = "Face_Normal_2" } };
        player.Face_Cry = new EasyMotion2D.Sprite { name = "Face_Cry" };
        player.Face_Happy = new EasyMotion2D.Sprite { name = "Face_Happy" };

        // The title's scenery: clouds, the solar-term circle, birds and particles.
        manager.Panel_Cloud = Make("Panel_Cloud", root, 0, 400);
        Make("Session_Circle", root, 0, -700).AddComponent<UISessionCircle>();
        // The labels turn by themselves, so they sit beside the turning circle, not on it.
        GameObject session = manager.Prefab_Session = Make("Prefab_Session", Make("Session_Txt", root, 0, -700).transform, 0, 0);
        // The text sprite sits 160 below Prefab_Session's origin, which lies at Session_Txt's (0,
        // -700).
        session.AddComponent<UISessionRotater>().Spr_Txt = Widget<UISprite>("Spr_Txt", session.transform, 0, -160);
        // The session label stays inactive as the manager's Prefab_Session.
        session.SetActive(false);
        // When FlyAway is called, each bird glides (1200, 600) from where it stands over two
        // seconds.
        manager.mBirds = new[] { Make("Bird_1", root, -200, 100).AddComponent<BirdCtr>(), Make("Bird_2", root, -120, 130).AddComponent<BirdCtr>() };
        // The three title particle systems report stopped until something calls Play on them.
        manager.mParticle = new[] { Make("Particle_Title", root, 0, 0).AddComponent<ParticleSystem>(), Make("Particle_Leaf", root, 0, 0).AddComponent<ParticleSystem>(), Make("Particle_Snow", root, 0, 0).AddComponent<ParticleSystem>() };
        GameObject rain = Make("Particle_Rain", root, 0, 0);
        manager.mRainParticle = rain.AddComponent<RainParticle>();
        // RainParticle and the particle system it is given share one object.
        manager.mRainParticle.mParticle = rain.AddComponent<ParticleSystem>();

        // The title and its dialogs.
        GameObject titleName = Widget<UIWidget>("Title_Name", root, 0, 180).gameObject;
        GameObject title = Make("Panel_Title", root, 0, 0);
        // GUI is layer 1 of the three layer names known here; every button is put on it as well.
        title.layer = LayerMask.NameToLayer("GUI");
        // A 1024 × 768 box covers the screen. It is made before the title's buttons, so a ray at
        // one of them hits the button rather than the panel.
        Box(title, 1024, 768, 0);
        PanelTitle panelTitle = manager.Panel_Title = title.AddComponent<PanelTitle>();
        panelTitle.Title_Name = titleName;
        panelTitle.Group_TopLeft = Widget<UIWidget>("Group_TopLeft", title.transform, -400, 320).gameObject;
        // These two buttons send OnSetting and OnAboutUs to the manager's object through
        // UIButtonMessage.
        Button("Btn_Setting", panelTitle.Group_TopLeft, 0, 0, manager.gameObject, "OnSetting");
        Button("Btn_AboutUs", panelTitle.Group_TopLeft, 100, 0, manager.gameObject, "OnAboutUs");
        panelTitle.Group_TopRight = Widget<UIWidget>("Group_TopRight", title.transform, 300, 320).gameObject;
        foreach (string name in new[] { "Btn_Music", "Btn_Sound" })
        {
            GameObject button = Button(name, panelTitle.Group_TopRight, name == "Btn_Music" ? 0 : 100, 0, null, null);
            button.AddComponent<UISprite>();
            button.AddComponent<SoundIconCtr>();
        }
        panelTitle.Texture_Play = Widget<UITexture>("Texture_Play", title.transform, 0, -100).gameObject;

        PanelSetting setting = manager.Panel_Setting = Make("Panel_Setting", root, 0, 0).AddComponent<PanelSetting>();
        setting.Panel_Game = game;
        // The settings group starts one screen width, 1024, to the left, off screen.
        setting.Group_Main = Make("Group_Main", setting.transform, -1024, 0);
        setting.Btn_Back = Button("Btn_Back", setting.gameObject, -450, 320, setting.gameObject, "OnCloseSetting");
        // The settings back button starts fully transparent.
        setting.Btn_Back.AddComponent<UIWidget>().alpha = 0;
        setting.gameObject.SetActive(false);

        PanelAboutUs about = manager.Panel_AboutUs = Make("Panel_AboutUs", root, 0, 0).AddComponent<PanelAboutUs>();
        about.Panel_Game = game;
        about.Group_Bottom = Widget<UIWidget>("Group_Bottom", about.transform, 0, -300).gameObject;
        about.Group_Bottom.GetComponent<UIWidget>().alpha = 0;
        // Inside Group_Bottom at (0, -300), this back button ends at (-450, -300).
        Button("Btn_Back", about.Group_Bottom, -450, 0, about.gameObject, "OnCloseAboutUs");
        about.Head_List = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The five heads are 160 apart: x = -320 + 160 × i gives -320, -160, 0, 160 and 320.
            about.Head_List[i] = Button("Head_" + (i + 1), about.gameObject, -320 + 160 * i, 0, null, null);
            // Scale 0 hides each head and shrinks its box to zero size. A zero-wide rectangle
            // contains no point, so no ray hits a head until it is scaled up.
            about.Head_List[i].transform.localScale = new Vector3(0, 0, 1);
            about.Head_List[i].AddComponent<UIHead>();
        }
        about.gameObject.SetActive(false);

        // The game's UI, off the top until a run starts, and its pause and lose panels.
        GameObject topLeft = Make("GameUI_TopLeft", root, 0, 200);
        manager.Sprite_Food = Widget<UISprite>("Sprite_Food", topLeft.transform, -460, 340);
        manager.Label_Food = Widget<UILabel>("Label_Food", topLeft.transform, -400, 340);
        GameObject topRight = Make("GameUI_TopRight", root, 0, 200);
        // The heart label is made but not handed to the manager.
        Widget<UILabel>("Label_Heart", topRight.transform, 380, 340);
        Button("Btn_Pause", topRight, 460, 340, manager.gameObject, "OnPause");

        CountDown countDown = Widget<UISprite>("Count_Down", root, 0, 0).gameObject.AddComponent<CountDown>();
        // CountDown's sprite is the UISprite on its own object.
        countDown.mSprite = countDown.GetComponent<UISprite>();
        countDown.gameObject.SetActive(false);
        PanelPause pause = manager.Panel_Pause = Make("Panel_Pause", root, 0, 0).AddComponent<PanelPause>();
        pause.Count_Down = countDown;
        // The pause group waits at y 800, above the 768-high screen whose top edge is at 384; the
        // lose group does the same.
        pause.Group_Main = Make("Group_Main", pause.transform, 0, 800);
        Button("Btn_Continue", pause.Group_Main, 0, 100, pause.gameObject, "OnContinue");
        Button("Btn_Retry", pause.Group_Main, 0, 0, pause.gameObject, "OnRetry");
        Button("Btn_Home", pause.Group_Main, 0, -100, pause.gameObject, "OnHome");
        pause.gameObject.SetActive(false);

        PanelLose lose = manager.Panel_Lose = Make("Panel_Lose", root, 0, 0).AddComponent<PanelLose>();
        lose.Group_Main = Make("Group_Main", lose.transform, 0, 800);
        lose.Label_Counts = new UILabel[4];
        // The four count labels are 200 apart, at x -300, -100, 100 and 300.
        for (int i = 0; i < 4; i++) lose.Label_Counts[i] = Widget<UILabel>("Label_Count_" + (i + 1), lose.Group_Main.transform, -300 + 200 * i, 100);
        lose.Label_Days = Widget<UILabel>("Label_Days", lose.Group_Main.transform, 100, 0);
        lose.Label_Years = Widget<UILabel>("Label_Years", lose.Group_Main.transform, -100, 0);
        lose.Texture_Years = Widget<UITexture>("Texture_Years", lose.Group_Main.transform, -50, 0);
        // The years label and its texture start transparent.
        lose.Label_Years.alpha = lose.Texture_Years.alpha = 0;
        Button("Btn_Retry", lose.Group_Main, -100, -200, lose.gameObject, "OnRetry");
        Button("Btn_Home", lose.Group_Main, 100, -200, lose.gameObject, "OnHome");
        lose.gameObject.SetActive(false);

        Make("Test", root, 0, 0).AddComponent<Test>();
        if (dragonFile != null)
        {
            // The DragonBones file is read whole when the scene is built, and a missing file
            // throws from File.ReadAllText. With no path, no UniDragon object exists.
            Make("UniDragon", root, 0, 0).AddComponent<UniDragonClass>().mText = new TextAsset { text = File.ReadAllText(dragonFile) };
        }
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject obj = new GameObject(name);
        // The parent is set before the position, so x and y are always relative to the parent, or
        // to the world when parent is null.
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static T Widget<T>(string name, Transform parent, float x, float y) where T : UIWidget, new()
    {
        return Make(name, parent, x, y).AddComponent<T>();
    }

    static BoxCollider Box(GameObject obj, float width, float height, float centerY)
    {
        BoxCollider box = obj.AddComponent<BoxCollider>();
        // The box has depth 0. Its centre offset is in local units and is scaled with the object
        // when its world rectangle is worked out.
        box.size = new Vector3(width, height, 0);
        box.center = new Vector3(0, centerY, 0);
        return box;
    }

    // A UI button: its click goes on to the method of the target, or to its own OnClick.
    static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string method)
    {
        GameObject button = Make(name, parent.transform, x, y);
        // Every button is tagged UI, put on the GUI layer and given a 90 × 60 box.
        button.tag = "UI";
        button.layer = LayerMask.NameToLayer("GUI");
        Box(button, 90, 60, 0);
        // Without a target no UIButtonMessage is added, so a click is passed on to no other
        // object, only to the button's own components.
        if (target != null)
        {
            UIButtonMessage message = button.AddComponent<UIButtonMessage>();
            message.target = target;
            message.functionName = method;
        }
        return button;
    }

    // A background piece, its left edge at x, as wide as its layer's picture.
    static MoveBG Piece(Transform layer, int layerIndex, int idx, float x)
    {
        MoveBG piece = Make("BG_" + idx, layer, x, 0).AddComponent<MoveBG>();
        piece.mSelf = piece.gameObject.AddComponent<UITexture>();
        // Each piece is as wide as its layer's distance, which is what lets Build place the second
        // piece exactly at the first's right end.
        piece.mSelf.width = GameMainManager.GetLayerDistance(layerIndex);
        // mIdx is 1 for the first piece of a layer and 2 for the second.
        piece.mIdx = idx;
        return piece;
    }
}
