/*
 * Destroys its own GameObject on the first frame its animation isn't playing.
 */
using UnityEngine;

public class DestroyOnEnd : MonoBehaviour
{
    void Update()
    {
        if (!this.gameObject.animation.isPlaying)
        {
            Destroy(this.gameObject);
        }
    }
}
