/*
 * Spins the object clockwise while play is on, at the shared move-scale rate, and shapes its text
 * sprite by the resulting angle. Within 15 degrees of zero the sprite shrinks and rises, and over
 * the upper half-turn it fades.
 */
using UnityEngine;

public class UISessionRotater : MonoBehaviour {

    public UISprite Spr_Txt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (GameMainManager.Instance.mGameStatus == EGameStatus.Playing)
        {
            UpdateMoving();
        }
	}

    void UpdateMoving()
    {
         transform.localEulerAngles -= new Vector3(0, 0, Time.deltaTime * 2.734375f * GameMainManager.Instance.mMoveScale);

         float angle = transform.localEulerAngles.z;
         if (angle < 0)
         {
             angle += 360;
         }

         if (angle > 345)
         {
             // Example: angle 350 is 10 degrees from the top, giving scale 1 - 10/30 ≈ 0.67 and y
             // = -160 + (10/15)*35 ≈ -136.7.
             float s = 1- (360 - angle) / 30;
             float b = -160f + ((360 - angle) / 15) * 35f;
             Spr_Txt.transform.localScale =new Vector3(s,s,1);
             Spr_Txt.transform.localPosition =new Vector3(0,b,0);
         }
         else if (angle < 15)
         {
             float s = 1 - angle / 30;
             float b = -160f + (angle / 15) * 35f;
             Spr_Txt.transform.localScale = new Vector3(s, s, 1);
             Spr_Txt.transform.localPosition = new Vector3(0, b, 0);
         }

         if (angle < 90)
         {
             float b = 1 - angle / 105f;
             Spr_Txt.alpha = b;
         }else if ( angle > 270)
         {
             float b = 1 - (360 - angle) / 105f;
             Spr_Txt.alpha = b;
         }
    }
}
