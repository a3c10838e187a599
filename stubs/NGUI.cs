// Stand-in for NGUI, the UI library, which can't be had here: a small working replacement of the
// widgets, tweens (on real time, so they run while the game is paused) and button message used.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
    public int width;

    public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UITexture : UIWidget
{
    public Texture2D mainTexture;

    public override void MakePixelPerfect()
    {
        if (mainTexture != null) width = mainTexture.width;
    }
}

public static class RealTime
{
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

// Moves from the value at Begin to the target; animationCurve is kept, the easing is linear.
public abstract class UITweener : MonoBehaviour
{
    public AnimationCurve animationCurve;
    float mDuration, mFactor;

    protected abstract void OnUpdate(float factor);

    void Update()
    {
        mFactor = mDuration > 0 ? Mathf.Min(1, mFactor + RealTime.deltaTime / mDuration) : 1;
        OnUpdate(mFactor);
        if (mFactor >= 1) enabled = false;
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.mDuration = duration;
        tween.mFactor = 0;
        tween.enabled = true;
        return tween;
    }
}

public class TweenAlpha : UITweener
{
    float mFrom, mTo;

    protected override void OnUpdate(float factor) { GetComponent<UIWidget>().alpha = mFrom + (mTo - mFrom) * factor; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.mFrom = go.GetComponent<UIWidget>().alpha;
        tween.mTo = alpha;
        return tween;
    }
}

public class TweenPosition : UITweener
{
    Vector3 mFrom, mTo;

    protected override void OnUpdate(float factor) { transform.localPosition = mFrom + (mTo - mFrom) * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.mFrom = go.transform.localPosition;
        tween.mTo = pos;
        return tween;
    }
}

public class TweenScale : UITweener
{
    Vector3 mFrom, mTo;

    protected override void OnUpdate(float factor) { transform.localScale = mFrom + (mTo - mFrom) * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.mFrom = go.transform.localScale;
        tween.mTo = scale;
        return tween;
    }
}

// Passes a click on to a method of the target, as NGUI's UIButtonMessage does.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick() { target.SendMessage(functionName); }
}
