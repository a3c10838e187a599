/*
 * While the game is playing, Update scrolls each layer left by its speed times the manager's move
 * scale per second. It adds the first layer's shift to a static total that Start zeroes, and
 * reports that total every frame.
 */
using UnityEngine;

public class BGControler : MonoBehaviour
{
    public static float mAllMoveDistance = 0;

    public Transform[] mLayers;

    // Use this for initialization
    void Start()
    {
        mAllMoveDistance = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameMainManager.Instance.mGameStatus == EGameStatus.Playing)
        {
            for (int i = 0; i < mLayers.Length; i++)
            {
                float move = GameMainManager.GetValue(i + 1) * GameMainManager.Instance.mMoveScale * Time.deltaTime;
                mLayers[i].localPosition -= new Vector3(move, 0, 0);
                if (i == 0)
                {
                    mAllMoveDistance += move;
                }
            }
        }

        GameMainManager.Instance.SetMoveDistance(mAllMoveDistance);
    }
}
