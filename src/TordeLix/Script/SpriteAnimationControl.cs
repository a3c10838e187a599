using UnityEngine;
using EasyMotion2D;

public class SpriteAnimationControl : MonoBehaviour
{
    public SpriteAnimation mAnimation;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play(string clip)
    {
        mAnimation.Play(clip);
        Play();
    }

    public void Play()
    {
        mAnimation.enabled = true;
    }

    public void Pause()
    {
        mAnimation.enabled = false;
    }
}
