/*
 * Exposes its own transform through the static root once Awake has run.
 */
using UnityEngine;

public class DragDropRoot : MonoBehaviour
{
	static public Transform root;
	
	void Awake () { root = transform; }
}
