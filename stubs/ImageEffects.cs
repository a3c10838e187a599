// Stand-in for Unity's Standard Assets image effects, part of a renderer: plain, nothing is drawn.
using UnityEngine;

public class Blur : MonoBehaviour { }

public class BlurEffect : MonoBehaviour
{
    public int iterations;
}
