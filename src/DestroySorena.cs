/*
 * Destroys this object when it enters a trigger tagged "DeleteBonus".
 */
using UnityEngine;

public class DestroySorena : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "DeleteBonus")
        {
            Destroy(gameObject);
        }
    }
}
