/*
 * Returns the object whose collider is hit by the camera's ray through the mouse, or null.
 */
using UnityEngine;

public class AutoScale : MonoBehaviour
{
    public static GameObject GetTouchObject(Camera camera)
    {
        RaycastHit hit;
        if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }
}
