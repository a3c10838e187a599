using UnityEngine;

public class BirdCtr : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FlyAway()
    {
        TweenPosition.Begin(gameObject, 2.0f, transform.localPosition + new Vector3(1200, 600, 0));
    }
}
