/*
 * Shows a single shared tooltip with a prayer reward's name and count near a screen point. Awake
 * stores the instance and Start hides it. ShowGroupPrayTips fills the text, stamps the start time,
 * activates the tooltip and positions it. Update hides it WAIT_TIME seconds later, and ClearTips
 * hides it at once and parks it off to the side. Every static call goes through instance_.
 */
using UnityEngine;

public class GroupPrayTips : MonoBehaviour {

	private const int WAIT_TIME = 20;

	private static GroupPrayTips instance_;
	public UILabel contentLabel_;
	public Camera camera_;
    private float startTime_;

	void Awake()
	{
		instance_ = this;
	}

	void Start() {
		gameObject.SetActive (false);
	}


	public static void ShowGroupPrayTips(Vector3 inputPos , int index) {
		string content = string.Empty;
		ItemsConfig[] Items = Global.config.group_pray.Items;
		if (Items == null) {
			return ;
		}
		if (index >= 0 && index < Items.Length) {
			ItemReference itemref = Global.item_mgr.GetReference(Items[index].id);
			if (itemref == null) {
				return ;
			}
			// Nothing is shown for indices outside the item list or for items without a reference.
			content = string.Format(itemref.Name + " x {0}" , Items[index].count);
			instance_.contentLabel_.text = content;
			instance_.startTime_ = Time.time;
			if (!instance_.gameObject.activeInHierarchy) {
				instance_.gameObject.SetActive (true);
			}
			instance_.SetTipsPosition (inputPos);
		}
	}

	private void SetTipsPosition(Vector3 input_Pos) {
        Vector3 pos;
		pos = input_Pos;
		// Points within 200 pixels of the screen bottom get the tip 110 above them, other points
		// 100 below. Both get a 90 pixel shift to the right. For example, y 150 becomes 260.
		float y = input_Pos.y - 200f;
		if (y < .000001f) {
			pos.y += 110f;
		} else {
			pos.y -= 100f;
		}
		pos.x += 90;
		pos = camera_.ScreenToWorldPoint (pos);
		transform.position = pos;
		// After the world-space placement, local z is forced to -150 whatever depth the camera
		// conversion produced.
		pos = instance_.transform.localPosition;
		pos.z = -150f;
		transform.localPosition = pos;
	}

	public static void ClearTips() {
		if (instance_ != null && instance_.gameObject.activeInHierarchy) {
			instance_.gameObject.SetActive (false);
			// The tooltip is parked off to the side only when it was visible; an already hidden
			// tooltip is left where it is.
			instance_.transform.localPosition = new Vector3(1000f , 0, -50f);
		}
	}

	// 提示超时过后 清理掉信息
    void Update() {
		// Runs only while the tooltip is active, so the 20 second timeout counts from the latest
		// ShowGroupPrayTips call.
		if (instance_.gameObject.activeInHierarchy && (Time.time - startTime_ >= WAIT_TIME)) {
			ClearTips();
		}
	}
}
