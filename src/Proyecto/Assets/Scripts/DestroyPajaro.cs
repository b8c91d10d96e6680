/*
 * Removes this object when the mouse is pressed over its collider.
 */
using UnityEngine;

public class DestroyPajaro : MonoBehaviour
{
    private void OnMouseDown()
    {
        Destroy(gameObject);
    }
}
