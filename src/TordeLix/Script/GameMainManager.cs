/*
 * Scene controller reached through a static Instance that is set in Awake. Start builds the ring
 * of 24 session objects, then either shows the title or starts play at once, depending on the
 * static start-scene string. During play it keeps hearts and per-season food counts, and turns the
 * player's travelled distance into one of four seasons with rain and particle effects. It also
 * routes panel, blur and screen-shake requests, and derives the move speed that rotating objects
 * read each frame.
 */
using UnityEngine;

public class GameMainManager : MonoBehaviour {


    private static GameMainManager mInstance = null;
    public EGameStatus mGameStatus;
    public PlayerLogic mPlayer;
    public GameObject Prefab_Session;
    public GameObject Panel_Game;
    public GameObject Panel_Cloud;
    public GameObject Layer_Enemy;
    public Camera mUICamera;
    public Camera mGameUI;

    public int mCollectCount = 0;


    public PanelSetting Panel_Setting;
    public PanelAboutUs Panel_AboutUs;
    public PanelPause Panel_Pause;
    public PanelTitle Panel_Title;
    public PanelLose Panel_Lose;
    public bool mIsOpenDialog = false;

    public UILabel Label_Food;
    public UISprite Sprite_Food;

    public static AudioSource Sound_Rain;

    public static string mStartScene = "Title";


    public MaskManager mMaskManager;
    public RainParticle mRainParticle;


    public ParticleSystem [] mParticle;
    public BirdCtr [] mBirds;

    public float mScaleTime = 1.0f;

    public int mEffect_ID = 1;
    public int mHeartCount = 3;

    private int [] mSeasonFood = new int[4];
    /// <summary>
    /// While the player's super time is positive the speed factor is 3 instead of 1.2, and both are
    /// multiplied by mScaleTime.
    /// </summary>
    public float mMoveScale
    {
        get{
            return mPlayer.mSuperTime > 0 ? 3f * mScaleTime : 1.2f * mScaleTime;
        }
    }
    /// <summary>
    /// Stays -1 until SetMoveDistance assigns a season, and UpdateUI reads slot 0 in that case.
    /// </summary>
    private int mCurrentSeason = -1;
    public static GameMainManager Instance
    {
        get { return mInstance; }
    }



    void Awake()
    {
        // A later instance would overwrite this reference.
        mInstance = this;
    }


    // Use this for initialization
    void Start()
    {
        OOAudioPlayer.Instance.StopAllSound();

        InitSession();
       
        // Any other value hides the title and calls OnStartGame after a short delay. That call
        // only proceeds if the status is still Title.
        if (mStartScene == "Title")
        {
            OOAudioPlayer.Instance.PlayMusic("Music/BGM_Title");
            PlayParticle(true, 0);
        }
        else
        {
            Panel_Title.gameObject.SetActive(false);
            Panel_Title.Title_Name.SetActive(false);

            Invoke("OnStartGame", 0.01f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
        }

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
        {
            Application.Quit();
        }

        if (Input.GetMouseButtonDown(0) && mGameStatus == EGameStatus.Title)
        {
        }
        if (Input.GetKeyDown(KeyCode.Alpha2)) { 
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3)) { 
        } else if (Input.GetKeyDown(KeyCode.Alpha4)) { 
        }

        if (Input.GetKey(KeyCode.F))
        {
            Time.timeScale = 15;
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            Time.timeScale = 1;
        }

        if (Input.GetKey(KeyCode.A))
        {
            mHeartCount++;
            UpdateUI();
        }
    }

    /// <summary>
    /// Acts only from the Title status, so a second call does nothing. It tweens the game and cloud
    /// panels to the origin, starts the player animation and HUD, switches to game music and stops
    /// title particle 0.
    /// </summary>
    public void OnStartGame()
    {
        if (mGameStatus == EGameStatus.Title)
        {
            TweenPosition.Begin(this.Panel_Game, 0.8f, Vector3.zero);
            TweenScale.Begin(this.Panel_Game, 0.8f, Vector3.one);

            mGameStatus = EGameStatus.Playing;

            TweenPosition.Begin(Panel_Cloud,1.0f,new Vector3(0,0,0));

            mPlayer.mAnimation.Play();

            ShowGameUI();

            OOAudioPlayer.Instance.PlayMusic("Music/BGM_Game");
            PlayParticle(false, 0);


            FlyBirdAway();
        }
    }

    public void ShowGameUI()
    {
        UpdateUI();

        TweenPosition.Begin(GameObject.Find("GameUI_TopLeft"),0.5f,new Vector3(0,0,0));
        TweenPosition.Begin(GameObject.Find("GameUI_TopRight"),0.5f,new Vector3(0,0,0));
    }

    /// <summary>
    /// The game ends only when the count reaches exactly zero. Switching to Die halts every update
    /// that checks for Playing, and disabling the collider stops further trigger hits.
    /// </summary>
    public void HurtPlayer()
    {
        mHeartCount--;
        UpdateUI();
        if (mHeartCount == 0)
        {
            mGameStatus = EGameStatus.Die;
            mPlayer.collider.enabled = false;

            ShowGameLose(true);
        }
    }

    public void UpdateUI()
    {
        Label_Food.text = mSeasonFood[mCurrentSeason == -1 ? 0 : mCurrentSeason].ToString();
        GameObject.Find("Label_Heart").GetComponent<UILabel>().text = mHeartCount.ToString();
    }

    /// <summary>
    /// Layers are 1-based, so layer n reads element n-1, and only layers 1 to 6 have values.
    /// </summary>
    static float [] Default = new float[]{350.0f,295.33f,270.73f,223.35f,176.49f,176.49f};
    public static int GetLayerDistance(int layer)
    {

        // Scales each layer against layer 1, so layer 1 maps to 2880. Example: layer 2 gives 2880
        // / 350 * 295.33 ≈ 2430.1, which truncates to 2430.
        return (int)(2880.0f / Default[0] * Default[layer - 1]);
    }

    public static int GetValue(int layer)
    {
        return PlayerPrefs.GetInt("Layer3_" + layer,(int)Default [layer - 1]);
    }
    void AddValue(int layer)
    {
        PlayerPrefs.SetInt("Layer3_" + layer, GetValue(layer) + 1);
    }

    void SubValue(int layer)
    {
        PlayerPrefs.SetInt("Layer3_" + layer, GetValue(layer) - 1);
    }

    void OnGUI()
    {
    }
    void InitSession()
    {
        // Copy i is rotated (i-1)*15 degrees, so the 24 copies cover 0 to 345 degrees, and copy i
        // gets sprite "JieQi_i".
        for (int i = 1; i <= 24; i++)
        {
            var obj = Instantiate(Prefab_Session) as GameObject;
            obj.transform.parent = Prefab_Session.transform.parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = new Vector3(0, 0, (i - 1) * 15);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.SetActive(true);
            obj.name = "Session_" + i.ToString();

            obj.GetComponent<UISessionRotater>().Spr_Txt.spriteName = "JieQi_" + i;
        }
    }

    void OnSetting()
    {
        // The shared flag stops a second dialog from opening, and it is not cleared here.
        if (!mIsOpenDialog)
        {
            mIsOpenDialog = true;
            Panel_Setting.OnOpenSetting();
        }
    }

    void OnAboutUs()
    {
        if (!mIsOpenDialog)
        {
            mIsOpenDialog = true;
            
            Panel_AboutUs.OnOpenAboutUs();
        }
    }

    void OnPause()
    {
        Panel_Pause.OnOpenPause();

        Time.timeScale = 0.0f;
    }

    public void ShakeScreen()
    {
        iTween.ShakePosition(mUICamera.transform.parent.gameObject,new Vector3(0.03f,0.03f,0),0.3f);
    }

    public void ShowTitle(bool isShow)
    {
        if (isShow == false)
        {
            Panel_Title.OnCloseTitle();
        }
        else
        {
            Panel_Title.OnOpenTitle();
        }
    }

    public void ShowGameLose(bool isShow)
    {
        if (isShow == true)
        {
            Panel_Lose.OnOpenPanel();
        }
        else
        {
            Panel_Lose.OnClosePanel();
        }

        
    }

    public void DeActiveBlur()
    {
        mUICamera.GetComponent<BlurEffect>().enabled = false;
    }

    /// <summary>
    /// Showing enables the blur and tweens it from 0 to 8. Hiding tweens it back to 0 and disables
    /// the component one second later.
    /// </summary>
    public void ShowCameraBlur(bool isBlur)
    {
        if (isBlur)
        { mUICamera.GetComponent<BlurEffect>().enabled = isBlur;
            iTween.ValueTo(mUICamera.gameObject,iTween.Hash("from",0f,"to",8f,"onupdate","OnUpdateBlur"));
           
        }
        else
        {
            iTween.ValueTo(mUICamera.gameObject, iTween.Hash("from", 8f, "to", 0f, "onupdate", "OnUpdateBlur"));
            Invoke("DeActiveBlur", 1.0f);
           
        }
    }

    public void SetSeason(int season)
    {

    }

    public int GetSeasonFood(int season)
    {
        return mSeasonFood[season];
    }

    /// <summary>
    /// Each 11520 units of travel, in either direction, moves on one season, wrapping after four.
    /// Example: distance -30000 gives 30000/11520 ≈ 2.6, which truncates to season 2. The work
    /// below runs only when the season changes.
    /// </summary>
    public void SetMoveDistance(float distance)
    {
        int s = (int)(Mathf.Abs(distance) / 11520f) % 4;
        if (mCurrentSeason != s)
        {

            // Rain belongs to season 0, but only beyond 43200 units, so the first stretch stays
            // dry. A looping rain sound is created once, kept in a static field, and faded in or
            // out over 4 s.
            if (Mathf.Abs(distance) > 43200f)
            {
                if (s == 0)
                {
                    mRainParticle.StartRain();
                    if (Sound_Rain == null)
                    {
                        Sound_Rain = OOAudioPlayer.Instance.PlaySound("Sound/Rain");
                        Sound_Rain.loop = true;
                        Sound_Rain.volume = 0;
                    }
                    iTween.AudioTo(Sound_Rain.gameObject, OOAudioPlayer.Instance.SoundVolume * 0.5f, 1, 4f);

                }
                else if (mCurrentSeason == 0)
                {
                    mRainParticle.EndRain();
                    if (Sound_Rain != null)
                    {
                        iTween.AudioTo(Sound_Rain.gameObject, 0, 1, 4f);
                    }
                }
            }

            // Particle slot 2 plays throughout season 3.
            if (s == 3)
            {
                PlayParticle(true, 2);
            }
            else if (mCurrentSeason == 3)
            {
                PlayParticle(false, 2);
            }


            mCurrentSeason = s;
            Sprite_Food.spriteName = "collceting_" + (mCurrentSeason + 1);
            
        }
    }

    /// <summary>
    /// This indexes with the current season directly, so SetMoveDistance must have set a season
    /// first.
    /// </summary>
    public void AddCollect()
    {
        mSeasonFood[mCurrentSeason]++;
        UpdateUI();
    }

    public void PlayParticle(bool play, int idx)
    {
        if (play)
        {
            mParticle[idx].Play();
        }
        else
        {
            mParticle[idx].Stop();
        }
    }

   
    public void FlyBirdAway()
    {
        foreach (var b in mBirds)
        {
            b.FlyAway();
        }
    }
}
