/*
 * A thin wrapper that destroys a game object through Object.Destroy.
 */
using UnityEngine;

public class ResourcesLoader
{
    public static void Destroy(GameObject obj)
    {
        Object.Destroy(obj);
    }
}
