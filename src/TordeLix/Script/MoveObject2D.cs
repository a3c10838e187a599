/*
 * Moves its object with a horizontal and a vertical speed. Each MoveUpdate first adds gravity
 * times the frame time to the vertical speed, then shifts the position by both speeds.
 */
using UnityEngine;

public class MoveObject2D : MonoBehaviour
{
    public float mHSpeed = 0f;
    public float mVSpeed = 0f;
    public float mGravity = 0f;

    public void SetMotion(float hSpeed, float vSpeed, float gravity)
    {
        mHSpeed = hSpeed;
        mVSpeed = vSpeed;
        mGravity = gravity;
    }

    public void MoveUpdate()
    {
        mVSpeed += mGravity * Time.deltaTime;
        transform.localPosition += new Vector3(mHSpeed * Time.deltaTime, mVSpeed * Time.deltaTime, 0);
    }

    public void SetPositionY(float y)
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, y, pos.z);
    }
}
