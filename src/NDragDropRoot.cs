/*
 * Publishes this object's transform as the static parent that dragged items move under while
 * dragged.
 */
using UnityEngine;

public class NDragDropRoot : MonoBehaviour
{
    public static Transform root;

    void Awake()
    {
        root = transform;
    }
}
