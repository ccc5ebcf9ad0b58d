/*
 * Scrolls the background 0.01 units left per frame, wrapping it from below x -20.46 to x 20.47.
 */
using UnityEngine;

public class BackgroundControllerGame : MonoBehaviour
{
    void Update()
    {
        transform.Translate(-0.01f, 0.0f, 0.0f);

        if (this.transform.position.x < -20.46f)
        {
            gameObject.transform.position = new Vector3(20.47f, 6.4f, 0.0f);
        }
    }
}
