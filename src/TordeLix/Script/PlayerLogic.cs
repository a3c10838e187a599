/*
 * Controls the player with its own vertical physics on top of MoveObject2D, whose speed and
 * gravity fields it sets. Landing is found by testing box-collider rectangles against every object
 * tagged Land. Input and physics run only while playing, but camera follow, face timers, hit
 * flashing and the super-time countdown run every frame. Trigger hits decide between collecting,
 * bouncing off from above, taking damage or smashing through, and report back to GameMainManager.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;

public class PlayerLogic : MoveObject2D
{
    public SpriteAnimationControl mAnimation;

    /// <summary>
    /// Jump speeds are initial upward speeds: JUMP_1 for a tap, JUMP_2 for a stomp bounce and
    /// JUMP_3 for a spring bounce.
    /// </summary>
    private const float GRAVITY = -2500f;
    private const float JUMP_1 = 1000f;
    private const float JUMP_2 = 1360;
    private const float JUMP_3 = 2500;

    private bool mCanEnableJump = true;

    /// <summary>
    /// While true, a press in mid-air can start a fast downward slam, and mHasDuang marks that slam
    /// so the landing shakes the screen.
    /// </summary>
    private bool mCanEnableDuang = true;
    private bool mIsJump = false;
    private bool mIsInit = false;

    public float mVSpeedShow = 0f;

	private bool mIsClickJumpBegin = false;
	/// <summary>
	/// Seconds left in which a held press keeps the upward speed pinned at JUMP_1, so longer
	/// presses give taller jumps.
	/// </summary>
	private float mHandJumpTick = 0;
	private bool mHasDuang = false;

    public Transform mCamera;

    public GameObject Prefab_AEffect;

    public EasyMotion2D.Sprite[] Face_Normal;
    public EasyMotion2D.Sprite Face_Cry;
    public EasyMotion2D.Sprite Face_Happy;
    private float  mFaceTime = 0f;
    public EasyMotion2D.SpriteRenderer mRender;
    private float mHitTime = 0f;

    /// <summary>
    /// While positive, the player takes no damage, moves faster through mMoveScale and destroys
    /// what it touches.
    /// </summary>
    public float mSuperTime = 0;
    private int mEfectID = 1;
    // Use this for initialization
    void Start()
    {
        // The player starts still, with the run clip loaded but paused until play begins.
        SetMotion(0, 0, 0);
        mAnimation.Play("panda_run_Clip");
        mAnimation.Pause();
    }

    void EnableTouch()
    {
        mCanEnableJump = true;
    }

    void EnableDuang()
    {
        mCanEnableDuang = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (mIsInit == false)
        {
            mIsInit = true;
        }

        if (GameMainManager.Instance.mGameStatus == EGameStatus.Playing) { 
            UpdatePlaying();

        }

        UpdateCamera();

        UpdateFace();

        UpdateHited();

        UpdateSuperTime();
    }

    public void PlayMoving()
    {
        mAnimation.Play();
    }

    bool IsTouchUI()
    {
        // Presses on objects tagged UI, or on the GameUI or GUI layers, count as UI and do not
        // cause a jump.
        GameObject obj = AutoScale.GetTouchObject(GameMainManager.Instance.mGameUI);

        if (obj != null)
        {
            if (obj.tag == "UI" || obj.layer == LayerMask.NameToLayer("GameUI") || obj.layer == LayerMask.NameToLayer("GUI"))
            {
                return true;
            }
        }

        return false;
    }

    void UpdatePlaying()
    {
        // While falling, the player's position one frame ahead is tested. If that spot hits land,
        // the player is snapped 1 unit above its top instead of moving into it. Example: land at y
        // 100 with height 40 gives y 141.
        if (mIsJump && mVSpeed < 0 && IsCollideAllLand(transform.localPosition) == null)
        {

            GameObject land = IsCollideAllLand(transform.localPosition + new Vector3(0, mVSpeed * Time.deltaTime, 0));

            if (land != null)
            {
                mVSpeed = 0;
                mGravity = 0;
                mIsJump = false;
                mAnimation.Play("panda_run_Clip");
                Rect t = GetOtherRect(land);
                SetPositionY(t.y + t.height + 1);

				if (mHasDuang) { 
					GameMainManager.Instance.ShakeScreen();

                      AudioSource   a = OOAudioPlayer.Instance.PlaySound("Sound/DuangLand");
                      if (null != a)
                      {
                          // The landing sound is at half volume only when the sound volume is
                          // exactly 1, and silent otherwise.
                          a.volume = OOAudioPlayer.Instance.SoundVolume == 1 ? 0.5f : 0;
                      }
				}
				mHasDuang = false;
            }
            else
            {
                MoveUpdate();
            }
        }
        else
        {
            MoveUpdate();
        }
        
         // A press on the ground starts a jump, and a press in the air, once allowed, forces a
         // slam. Presses over UI, or while mScaleTime is 0, are ignored.
         if ((Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
             && !IsTouchUI() && GameMainManager.Instance.mScaleTime != 0)
        {
            if (mIsJump == false)
            {
                if (mCanEnableJump)
                {
                    Jump(JUMP_1);
                    mHandJumpTick = 0.2f;
                }
            }
            else
            {
                if (mCanEnableDuang)
                {
                    mVSpeed = -2000;
                    mHasDuang = true;
                }
            }
        }
         else if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space)
             )
         {
             // Releasing the button ends the held boost early.
             mHandJumpTick = 0;
         }
         else if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space)
             )
         {
             if (mHandJumpTick > 0)
             {
                 mHandJumpTick -= Time.deltaTime;
                 mVSpeed = JUMP_1;
             }
         }




        mVSpeedShow = mVSpeed;
        // Standing with no speed and no gravity: if nothing lies 2 units below, the player has
        // walked off an edge. It then falls with the same lockouts as a jump, but with no upward
        // speed.
        if ( 
            mVSpeed == 0 && mGravity == 0 && mIsJump == false)
        {
            if (IsCollideAllLand(transform.localPosition + new Vector3(0, -2, 0)) == null)
            {
                mGravity = GRAVITY;
                mIsJump = true;
                mAnimation.Play("panda_jump_Clip");
                mCanEnableJump = false;
                mCanEnableDuang = false;
                Invoke("EnableTouch", 0.50f);
                Invoke("EnableDuang", 0.15f);
            }
            
        }
    }

    /// <summary>
    /// Both lockouts are set here, and Invoke clears them again: the slam after 0.15 s and the next
    /// jump after 0.5 s.
    /// </summary>
    void Jump(float vspeed = JUMP_1)
    {
        mCanEnableJump = false;
        mCanEnableDuang = false;

        mVSpeed = vspeed;
        mGravity = GRAVITY;
        mIsJump = true;
        mAnimation.Play("panda_jump_Clip");

        Invoke("EnableTouch", 0.50f);
        Invoke("EnableDuang", 0.15f);
    }

    bool rectangle_intersect(Rect rec1, Rect rec2)
    {
        // The comparisons are strict, so rectangles that only share an edge do not count as
        // intersecting.
        return rec1.x < rec2.x + rec2.width
            && rec2.x < rec1.x + rec1.width
            && rec1.y < rec2.y + rec2.height
            && rec2.y < rec1.y + rec1.height;
    }

    /// <summary>
    /// The box is placed in Panel_Game's local space from the object's position plus the box
    /// center, with the box size used unscaled.
    /// </summary>
    Rect GetOtherRect(GameObject other)
    {
        BoxCollider box = other.GetComponent<BoxCollider>();
        Vector3 pos = GameObject.Find("Panel_Game").transform.InverseTransformPoint(other.transform.position);

        return new Rect(pos.x - box.size.x / 2 + box.center.x, 
            pos.y - box.size.y / 2 + box.center.y, box.size.x, box.size.y);
    }

    bool IsCollideOther(GameObject other,Vector3 pos)
    {
        BoxCollider box = other.GetComponent<BoxCollider>();
        BoxCollider selfbox = GetComponent<BoxCollider>();

        // An object without a BoxCollider never collides.
        if (box != null)
        {
            Vector3 d = GameObject.Find("Panel_Game").transform.InverseTransformPoint(other.transform.position);
            Rect r1 = new Rect(d.x - box.size.x / 2 + box.center.x, d.y - box.size.y / 2 + box.center.y, box.size.x, box.size.y);
            Rect r2 = new Rect(pos.x - selfbox.size.x / 2 + selfbox.center.x, pos.y - selfbox.size.y / 2 + selfbox.center.y, selfbox.size.x, selfbox.size.y);
            return rectangle_intersect(r1, r2);
        }

        return false;
    }

    GameObject IsCollideAllLand(Vector3 pos)
    {
        // Each call searches the scene and returns the first overlapping Land object, or null.
        GameObject[] land = GameObject.FindGameObjectsWithTag("Land");

        foreach (GameObject lan in land)
        {
            if (IsCollideOther(lan, pos))
                return lan;
        }

        return null;
    }
    /// <summary>
    /// The order matters: land, food, hearts and Item_1 are handled first and return. For
    /// everything else, the box centers decide whether the contact came from above.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        BoxCollider box = (BoxCollider)other;
        if (other.gameObject.tag == "Land")
        {
            return;
        }else if (other.gameObject.tag == "Food")
        {
            OOAudioPlayer.Instance.PlaySound("Sound/EatFood",OOAudioPlayer.Instance.SoundVolume * 0.6f);
            GameMainManager.Instance.AddCollect();
            
            ResourcesLoader.Destroy(other.gameObject);

            return;
        }
        else if (other.gameObject.name == "Heart")
        {
            GameMainManager.Instance.mHeartCount++;
            GameMainManager.Instance.UpdateUI();
            ResourcesLoader.Destroy(other.gameObject);
            OOAudioPlayer.Instance.PlaySound("Sound/EatFood");

            return;
        }else if ( other.gameObject.name == "Item_1")
        {
            // Four seconds of super state double the size and the animation speed, and
            // UpdateSuperTime restores both.
            mSuperTime = 4;
            iTween.ScaleTo(gameObject, new Vector3(2f,2f, 1f), 0.5f);
            OOAudioPlayer.Instance.PlaySound("Sound/EatPower");
            mAnimation.mAnimation.timeScale = 2f;
            GameObject.Destroy(other.gameObject);
            ChangeFace("Happy");
            return;
        }

		Vector3 otherPos = box.center + other.transform.localPosition;
		Vector3 selfPos = ((BoxCollider)collider).center + transform.localPosition;

        if (other.gameObject.name == "Bullet_4" || other.gameObject.name == "Item_Trap")
        {
            HurtSelf("Sound/PandaCry");
        }
        else if (selfPos.y - otherPos.y > 20 && mVSpeed < 0) {
            if (other.gameObject.name == "Item_Jump")
            {
				OOAudioPlayer.Instance.PlaySound("Sound/JumpTan");

                mHasDuang = false;
                Jump(JUMP_3);
                CreateEffect(other.transform.localPosition);

                StartCoroutine(StartTanOther(other.gameObject));
            }
            else {

                if (other.gameObject.name.Contains("Enemy"))
                {
                    OOAudioPlayer.Instance.PlaySound("Sound/Hurt_"+other.gameObject.name);
                }else if(other.gameObject.name.Contains("Bullet_3"))
                {
                    OOAudioPlayer.Instance.PlaySound("Sound/PandaHurt");
                }
                GameMainManager.Instance.ShakeScreen();
                mHasDuang = false;
                Jump(JUMP_2);
                CreateEffect(other.transform.localPosition);
                ResourcesLoader.Destroy(other.gameObject);
            }
        }
        else
        {
            // Side or underside contact with a spring does nothing. Other contacts hurt, unless
            // super state is on, in which case the object is destroyed.
            if (other.gameObject.name == "Item_Jump")
                return;
            if (mSuperTime <= 0)
            {
                HurtSelf("Sound/PandaHurt");
            }
            else { 
				CreateEffect(other.transform.localPosition);
				ResourcesLoader.Destroy(other.gameObject);
				if ( other.gameObject.name.Contains("Enemy"))
				{
					OOAudioPlayer.Instance.PlaySound("Sound/Hurt_"+other.gameObject.name);
				}
			
			}
        }
    }

    public void HurtSelf(string sound)
    {
        // Hits are ignored during the 1.5 s cooldown or the super state. The 0.8 alpha is soon
        // replaced by UpdateHited's blinking.
        if (mHitTime <= 0 && mSuperTime <= 0)
        {
            OOAudioPlayer.Instance.PlaySound(sound);
            mHitTime = 1.5f;
            Debug.Log("hurt.....");
            GameMainManager.Instance.HurtPlayer();
            mRender.color = new Color(1, 1, 1, 0.8f);
            ChangeFace("Cry");
        }
    }

    IEnumerator StartTanOther(GameObject obj)
    {
        // The spring is squashed to 60% height for 0.15 s and then restored.
        TweenScale.Begin(obj, 0.15f, new Vector3(1f, 0.6f, 1.0f));
        yield return new WaitForSeconds(0.15f);
        TweenScale.Begin(obj, 0.1f, new Vector3(1.0f, 1.0f, 1.0f));
    }

    public void UpdateCamera()
    {

        // The camera follows only once the player is more than 400 units up, closing 30% of the
        // gap each frame and floored to whole units. Example: a camera at 0 and a player at 600
        // give target 200 and a camera at 60.
        float targetY = Mathf.Max(transform.localPosition.y - 400, 0);
        float camY = Mathf.Floor(Mathf.Lerp(mCamera.localPosition.y, targetY, 0.3f));
        if (camY != mCamera.localPosition.y)
        {
            mCamera.localPosition = new Vector3(0, camY, 0);
        }
    }

    public void CreateEffect(Vector3 pos)
    {
        GameObject obj = Instantiate(Prefab_AEffect) as GameObject;
        obj.transform.parent = Prefab_AEffect.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = pos;
        obj.SetActive(true);

        GameObject.Destroy(obj,0.5f);
    }

    void OnAnimationEvent(string evnt)
    {
        // Each "Step" animation event spawns a dust puff 10 units above the player in the enemy
        // layer.
        if (evnt == "Step")
        {
            CreateDust();
        }
    }

    void CreateDust()
    {
        GameObject g = Resources.Load<GameObject>("Prefabs/PandaDust");

        var obj = Instantiate(g) as GameObject;
        obj.transform.parent = GameMainManager.Instance.Layer_Enemy.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = GameMainManager.Instance.Layer_Enemy.transform.InverseTransformPoint(this.transform.position) + new Vector3(0,10,0);
    }


    void UpdateFace()
    {
        if (mFaceTime > 0)
        {
            mFaceTime -= Time.deltaTime;
            if (mFaceTime <= 0)
            {
                ChangeFace("Normal");
            }
        }
    }

    /// <summary>
    /// This overrides the head sprite. Cry lasts 1.5 s and Happy 4 s, after which UpdateFace
    /// restores a random normal face.
    /// </summary>
    void ChangeFace(string str)
    {
        SpriteTransform st = mAnimation.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>().GetSpriteTransform("head");
        if (str == "Normal")
        {
            st.overrideSprite = Face_Normal[Random.Range(0,Face_Normal.Length)];
        }else if(str == "Cry"){
            st.overrideSprite = Face_Cry;
            mFaceTime = 1.5f;
        }
        else if (str == "Happy"){
            st.overrideSprite = Face_Happy;
            mFaceTime = 4.0f;
        }
    }



    void UpdateHited()
    {
        if (mHitTime > 0)
        {
            mHitTime -= Time.deltaTime;

            // The remaining time times 5, truncated, gives five blink phases per second: even
            // values hide and odd values show. Example: 1.3 s gives 6, hidden, and 1.1 s gives 5,
            // shown. The player ends fully visible.
            int idx = (int)(mHitTime * 5);

            if (idx % 2 == 0)
            {
                mRender.color =new Color(1, 1, 1, 0);
            }
            else
            {
                mRender.color = new Color(1, 1, 1, 1);
            }

            if (mHitTime <= 0)
            {
                mRender.color = new Color(1, 1, 1, 1);
            }

        }
    }

    /// <summary>
    /// When the countdown crosses zero, the scale and animation speed return to normal.
    /// </summary>
    void UpdateSuperTime()
    {
        if (mSuperTime > 0)
        {
            mSuperTime -= Time.deltaTime;
            if (mSuperTime <= 0)
            {
                iTween.ScaleTo(gameObject, Vector3.one, 0.5f);

                mAnimation.mAnimation.timeScale = 1f;
            }
        }
    }

}
