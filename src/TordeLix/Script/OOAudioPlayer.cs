/*
 * Plays music and sounds from clips in Resources through one player object, made on first use of
 * Instance and kept across scene loads. Music loops on a single source on that object. Each sound
 * gets a new child object with its own source, tracked in a list that Update prunes by destroying
 * each object once its sound stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class OOAudioPlayer : MonoBehaviour
{
    private static OOAudioPlayer mInstance = null;

    public float SoundVolume = 1f;
    private float mMusicVolume = 1f;
    private AudioSource mMusic;
    private List<AudioSource> mSounds = new List<AudioSource>();

    public static OOAudioPlayer Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject obj = new GameObject("OOAudioPlayer");
                DontDestroyOnLoad(obj);
                mInstance = obj.AddComponent<OOAudioPlayer>();
            }
            return mInstance;
        }
    }

    public float MusicVolume
    {
        get { return mMusicVolume; }
        set
        {
            mMusicVolume = value;
            // A volume set before any music has played is kept and applied when PlayMusic makes
            // the source.
            if (mMusic != null)
            {
                mMusic.volume = value;
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        mSounds.RemoveAll(s =>
        {
            if (s.isPlaying)
                return false;
            Destroy(s.gameObject);
            return true;
        });
    }

    public void PlayMusic(string path)
    {
        if (mMusic == null)
        {
            // The music source is made once and reused, so each PlayMusic replaces the clip on the
            // same source.
            mMusic = gameObject.AddComponent<AudioSource>();
        }
        mMusic.clip = Resources.Load<AudioClip>(path);
        mMusic.loop = true;
        mMusic.volume = mMusicVolume;
        mMusic.Play();
    }

    public AudioSource PlaySound(string path)
    {
        return PlaySound(path, SoundVolume);
    }

    public AudioSource PlaySound(string path, float volume)
    {
        GameObject obj = new GameObject(path);
        obj.transform.parent = transform;
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>(path);
        source.volume = volume;
        source.Play();
        mSounds.Add(source);
        return source;
    }

    public void StopAllSound()
    {
        // Every tracked sound is destroyed, playing or not; the music source is left alone.
        foreach (AudioSource s in mSounds)
        {
            Destroy(s.gameObject);
        }
        mSounds.Clear();
    }
}
