// The host's part that Unity plays: it runs the scene 60 frames a second from commands, one a line:
// wait S, key K [S], click NAME, show [NAME ...].
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One frame is 1/60 s, and every wait is counted in such frames.
    /// </summary>
    const float Frame = 1f / 60f;

    public static void Start(string dragonFile)
    {
        Engine.Reset();
        // The builder is registered under the scene's name and also run now, so the scene exists
        // before the first command.
        Engine.AddScene("GameMain2", () => GameMain2.Build(dragonFile));
        GameMain2.Build(dragonFile);
    }

    public static void Do(string line)
    {
        // Runs of spaces are dropped, so a blank line does nothing and extra spaces are harmless.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                Run(Seconds(words[1]));
                break;
            case "key":
                // An unknown key name makes Enum.Parse throw. The key is held for the given
                // seconds, or for one frame.
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Input.SetKey(key, true);
                Run(words.Length > 2 ? Seconds(words[2]) : Frame);
                Input.SetKey(key, false);
                break;
            case "click":
                // Only active objects are found, and the first one made wins. Pause and lose both
                // hold a Btn_Retry, so whichever panel is active supplies it.
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active " + words[1]);
                    break;
                }
                // The mouse is put on the target's world position and held down for one frame, so
                // scripts that raycast see a press there before OnClick is sent to the target
                // itself.
                Input.mousePosition = target.transform.position;
                Input.SetKey(KeyCode.Mouse0, true);
                Run(Frame);
                Input.SetKey(KeyCode.Mouse0, false);
                target.SendMessage("OnClick");
                break;
            case "show":
                Show(words);
                break;
            default:
                Console.WriteLine("commands: wait S, key K [S], click NAME, show [NAME ...]");
                break;
        }
    }

    static float Seconds(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Run(float seconds)
    {
        // Seconds become whole frames by rounding: 0.5 s is 30 frames, while 0.005 s rounds to 0
        // and runs none. A quit stops the loop early.
        for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Engine.mQuit; i--) Engine.Step(Frame);
    }

    static void Show(string[] words)
    {
        foreach (GameObject obj in Engine.mObjects.ToArray())
        {
            if (!obj.activeInHierarchy) continue;
            // With no names, every active label is printed, followed by the texts collected from
            // GUI.Button calls.
            if (words.Length == 1)
            {
                UILabel label = obj.GetComponent<UILabel>();
                if (label != null) Console.WriteLine(obj.name + ": " + label.text);
            }
            else if (Array.IndexOf(words, obj.name, 1) > 0)
            {
                Console.WriteLine(Describe(obj));
            }
        }
        if (words.Length == 1) Console.WriteLine("GUI: " + string.Join(" | ", GUI.mTexts));
    }

    static string Describe(GameObject obj)
    {
        // A component can match several lines: a UILabel is also a UIWidget, so it adds both its
        // text and its alpha.
        string text = obj.name + " at " + obj.transform.localPosition + " scale " + obj.transform.localScale;
        foreach (Component c in obj.GetComponents<Component>())
        {
            if (c is UILabel label) text += " text " + label.text;
            if (c is UISprite sprite) text += " sprite " + sprite.spriteName;
            if (c is UITexture texture) text += " texture " + (texture.mainTexture == null ? "none" : texture.mainTexture.name) + " width " + texture.width;
            if (c is UIWidget widget) text += " alpha " + widget.alpha;
            if (c is ParticleSystem particle) text += particle.isPlaying ? " playing" : " stopped";
            if (c is AudioSource audio) text += " clip " + (audio.clip == null ? "none" : audio.clip.name) + " volume " + audio.volume;
            if (c is BoxCollider box) text += box.enabled ? " clickable" : " not clickable";
            if (c is EasyMotion2D.SpriteRenderer render) text += " face " + render.GetSpriteTransform("head").overrideSprite?.name + " alpha " + render.color.a;
        }
        return text;
    }
}
