// Each test plays the scene that example/ builds, through the example's own commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        GameMainManager.mStartScene = "Title";
        Host.Start(null);
    }

    protected static GameMainManager Game { get { return GameMainManager.Instance; } }

    protected static Transform Panda { get { return Game.mPlayer.transform; } }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Do(command);
    }

    protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    protected static void StartRun() { Do("wait 0.1", "click Panel_Title", "wait 1"); }

    // Puts the first active thing of that name on the ground, dx ahead of the panda.
    protected static GameObject Place(string name, float dx)
    {
        GameObject thing = GameObject.Find(name);
        Vector3 at = Game.Layer_Enemy.transform.InverseTransformPoint(Panda.position);
        thing.transform.localPosition = new Vector3(at.x + dx, -260, 0);
        return thing;
    }

    // Stops the scrolling and drops the panda from above onto the thing.
    protected static GameObject DropOn(string name)
    {
        Game.mScaleTime = 0;
        GameObject thing = Place(name, 0);
        Panda.localPosition = new Vector3(-300, -100, 0);
        return thing;
    }

    protected static string Hearts { get { return Get<UILabel>("Label_Heart").text; } }
}
