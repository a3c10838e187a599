// Stand-in for iTween, the tween library, which can't be had here: a small working replacement of
// the calls used. Tweens run on scaled time and end on their last value.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    float mTime, mDelay, mElapsed;
    Action<float> mStep;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // from, to, time (1 s unless given), delay; onupdate is sent to target with the value.
    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
        string onupdate = (string)args["onupdate"];
        Launch(target, Convert.ToSingle(args["time"] ?? 1f), Convert.ToSingle(args["delay"] ?? 0f),
            t => target.SendMessage(onupdate, from + (to - from) * t));
    }

    // Shakes by a fading offset and takes it back at the end.
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Vector3 last = Vector3.zero;
        Launch(target, time, 0, t =>
        {
            Vector3 offset = amount * ((float)Math.Sin(t * 40) * (1 - t));
            target.transform.localPosition += offset - last;
            last = offset;
        });
    }

    public static void AudioTo(GameObject target, float volume, float pitch, float time)
    {
        AudioSource audio = target.GetComponent<AudioSource>();
        float fromVolume = audio.volume, fromPitch = audio.pitch;
        Launch(target, time, 0, t =>
        {
            audio.volume = fromVolume + (volume - fromVolume) * t;
            audio.pitch = fromPitch + (pitch - fromPitch) * t;
        });
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Vector3 from = target.transform.localScale;
        Launch(target, time, 0, t => target.transform.localScale = from + (scale - from) * t);
    }

    static void Launch(GameObject target, float time, float delay, Action<float> step)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.mTime = time;
        tween.mDelay = delay;
        tween.mStep = step;
    }

    void Update()
    {
        mElapsed += Time.deltaTime;
        if (mElapsed < mDelay) return;
        float t = mTime > 0 ? Mathf.Min(1, (mElapsed - mDelay) / mTime) : 1;
        mStep(t);
        if (t >= 1) Destroy(this);
    }
}
