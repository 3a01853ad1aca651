/*
 * Scrolls the main texture offset of the object's material each frame on X, Y or both, and wraps
 * each axis back to 0 once it passes 1.
 */
using UnityEngine;

public class UVMove : MonoBehaviour {
	public bool offsetX;
	public bool offsetY;
	public float scrollSpeedx = 5f;
	public float scrollSpeedy = 5f;
	private Vector2 uv = Vector2.zero;
	void Update () {
		if(offsetX)
		{
			uv.x += Time.deltaTime * scrollSpeedx;
			if(uv.x > 1)
				uv.x = 0;
		}
		if(offsetY)
		{
			uv.y += Time.deltaTime * scrollSpeedy;
			if(uv.y > 1)
				uv.y = 0;
		}

		renderer.material.SetTextureOffset ("_MainTex", uv);
	}
}
