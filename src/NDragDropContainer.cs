/*
 * Empty marker component: a dragged item released over an object carrying it is reparented there.
 */
using UnityEngine;

public class NDragDropContainer : MonoBehaviour
{
}
