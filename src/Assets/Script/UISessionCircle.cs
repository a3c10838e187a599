using UnityEngine;

public class UISessionCircle : MonoBehaviour
{
    public UISessionCircle()
    {

    }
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
    }
}
