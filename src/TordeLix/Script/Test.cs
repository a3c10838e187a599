/*
 * In fullscreen it requests 1366×768. Every GUI pass draws the monitor resolution, the window size
 * and a log line as buttons.
 */
using UnityEngine;

public class Test : MonoBehaviour
{

    string log = string.Empty;
	// Use this for initialization
	void Start () {
	   if (Screen.fullScreen)
	   {
	       log += "set .............\n";
	       Screen.SetResolution(1366, 768, true);
	   }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUI.Button(new Rect(10, 10, 200, 30),  string.Empty + Screen.currentResolution.width + "_" +Screen.currentResolution.height);
        GUI.Button(new Rect(10, 45, 200, 30), string.Empty + Screen.width + "_" + Screen.height);
        GUI.Button(new Rect(10, 80, 200, 60), log);
    }
}
