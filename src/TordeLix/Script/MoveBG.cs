using UnityEngine;
using System.Collections;

public class MoveBG : MonoBehaviour {

    private int mLayer;

    public UITexture mSelf;
    public UITexture mOther;

    public int mIdx = 1;


    private bool isLoadingNextPic = false;


    public Texture2D mLastTexture;


    public static readonly string PathURL =
#if UNITY_EDITOR
	"file://" + System.Environment.CurrentDirectory + "/Assets/Res/";
#elif UNITY_ANDROID
    "jar:file://" + Application.dataPath + "!/assets/";
#elif UNITY_IPHONE
	"file://" + Application.dataPath + "/Raw/";
#elif UNITY_STANDALONE_WIN
	"file://" + Application.dataPath + "/Resources/Data/";
#else
	string.Empty;
#endif

    int GetLayer()
    {
        return int.Parse(transform.parent.name.Split('_')[1]);
    }

    int GetLocalIndex()
    {
        return (mIdx - 1) % 4 + 1;
    }

    string GetNextPicPath()
    {
        int layer = GetLayer();
        return PathURL + "Season/BG/S" + ((mIdx -1) / 4 + 1) + "/L" + layer + "/" + GetLocalIndex() +
            ".png";
    }

    bool IsOutScene()
    {
        return transform.position.x + mSelf.width * transform.lossyScale.x < -Screen.width / 2;
    }
    // Use this for initialization
    void Start()
    {
        isLoadingNextPic = true;
        StartCoroutine(LoadNextPic());
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLoadingNextPic && IsOutScene())
        {
            transform.localPosition = mOther.transform.localPosition + new Vector3(mOther.width, 0, 0);
            mIdx = (mIdx + 1) % 16 + 1;
            isLoadingNextPic = true;
            StartCoroutine(LoadNextPic());
        }
    }

    IEnumerator LoadNextPic()
    {
        Debug.Log(PathURL + "Season/BG/S4/L5/1.png");
        var www = new WWW(GetNextPicPath());
        yield return www;
        isLoadingNextPic = false;
        if (www.error == null)
        {
            Debug.Log("load success");
            mSelf.mainTexture = www.texture;
            mSelf.MakePixelPerfect();
            mSelf.width += 2;
            if (mLastTexture != null)
            {
                Destroy(mLastTexture);
            }

            mLastTexture = www.texture;

            Resources.UnloadUnusedAssets();
        }
        else
        {
            Debug.Log(www.error);
            mSelf.mainTexture = null;
            mSelf.width = GameMainManager.GetLayerDistance(GetLayer());
        }
    }

}
