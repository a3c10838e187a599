// Stand-in for EasyMotion2D, a 2D skeletal animation renderer, which can't be had here: plain.
// Nothing is drawn; a playing clip does send its events to its object, as OnAnimationEvent.
using UnityEngine;
using System.Collections.Generic;

namespace EasyMotion2D
{
    public class Sprite : Object { }

    public class SpriteTransform
    {
        public Sprite overrideSprite;
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        Dictionary<string, SpriteTransform> mTransforms = new Dictionary<string, SpriteTransform>();

        public SpriteTransform GetSpriteTransform(string name)
        {
            if (!mTransforms.ContainsKey(name)) mTransforms[name] = new SpriteTransform();
            return mTransforms[name];
        }
    }

    public class SpriteAnimationEvent
    {
        public float time;
        public string parameter;
    }

    public class SpriteAnimationClip
    {
        public string name;
        public float length = 1;
        public SpriteAnimationEvent[] events = new SpriteAnimationEvent[0];
    }

    public class SpriteAnimation : MonoBehaviour
    {
        public SpriteAnimationClip[] clips;
        public float timeScale = 1;
        SpriteAnimationClip mClip;
        float mTime;

        public void Play(string name)
        {
            mClip = System.Array.Find(clips, c => c.name == name);
            mTime = 0;
        }

        // The clip loops; each event is sent as often as its time comes round in this frame.
        void Update()
        {
            if (mClip == null) return;
            float from = mTime;
            mTime += Time.deltaTime * timeScale;
            foreach (SpriteAnimationEvent e in mClip.events)
                for (float n = Mathf.Floor((mTime - e.time) / mClip.length) - Mathf.Floor((from - e.time) / mClip.length); n > 0; n--)
                    gameObject.SendMessage("OnAnimationEvent", e.parameter);
        }
    }
}
