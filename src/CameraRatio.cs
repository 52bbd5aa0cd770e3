/*
 * Start gives this camera a 400 by 480 pixel viewport, at the left edge when bleft is set and
 * otherwise starting at x = 400.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour
{
    public bool bleft;

    // Use this for initialization
    void Start()
    {
        if (bleft == true)
        {
            camera.pixelRect = new Rect(0.0f, 0.0f, 400.0f, 480.0f);
        }
        else
        {
            camera.pixelRect = new Rect(400.0f, 0.0f, 400.0f, 480.0f);
        }

    }
}
