/*
 * Shows one item's icon and quality frame and opens an equipment tip for it when clicked.
 * ComposeEquipUI passes it the compose result through InitEquipForItem, which caches the item and
 * its IK3 for OnClick. A QualityIconEffect on the same object is required, because
 * InitEquipForItem and OnDisable both drive it.
 */
using UnityEngine;

public class ConverEquipItemUI : MonoBehaviour
{
	public Camera uiCamera;
	public UISprite Icon;
	public UISprite FrameIcon;

    private int ik3;
	private ClientItem item;

	private void OnDisable()
	{
		//处理品质特效
		QualityIconEffect iconEffect = this.gameObject.GetComponent<QualityIconEffect>();
		iconEffect.SetQuality(0);
	}

	private void OnDestroy()
	{
		item = null;
	}

	private void OnClick()
	{
		if (item == null)
		{
			return;
		}

		// If the player has an equipped item with the same IK3, a comparison tip opens; otherwise
		// a single-item tip opens. Either tip is then placed at this icon's screen position.
		ClientItem ownItem = MainPlayer.Instance.GetEquipByIK3FromEquips(ik3);
		GameObject go;
		// 如果已经装备了此装备，显示对比
		if (ownItem != null)
		{
			go = MianFaceUI.ShowCompareEquipTip();
			CompareEquipTipUI temp = go.GetComponent<CompareEquipTipUI>();
			temp.UpdateEquipsInfo(item, ownItem, ik3, "UseInChat");
		}
		else
		{
			go = MianFaceUI.ShowEquipTip();
			EquipTipUI temp = go.GetComponent<EquipTipUI>();
			temp.UpdateEquipInfo(item, item.reference.IK3, "UseInChat");
		}

		var tipCtrl = go.GetComponent<TipControl>();
		tipCtrl.SetTipScreenPos(uiCamera.WorldToScreenPoint(transform.position));
	}

	public void InitEquipForItem(ClientItem item)
	{
		this.item = item;
		if (item != null)
		{
			ik3 = item.reference.IK3;
			// 物品图标
			if (!this.Icon.enabled)
				this.Icon.enabled = true;

			// 物品品质
			if (!FrameIcon.enabled)
				FrameIcon.enabled = true;

			Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
			Icon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);

			int quality = item.quality;
			// Negative quality is clamped to 0 for both the frame colour and the effect.
			if (quality < 0)
				quality = 0;

			FrameIcon.color = ItemReference.GetColorByQuality(quality);

			Icon.gameObject.SetActive(true);
			FrameIcon.gameObject.SetActive(true);

			//处理品质特效
			QualityIconEffect iconEff = this.gameObject.GetComponent<QualityIconEffect>();
			iconEff.SetQuality(quality);
		}
		else
		{
			// Null hides both sprites and turns the effect off; OnClick then returns at once.
			Icon.gameObject.SetActive(false);
			FrameIcon.gameObject.SetActive(false);

			QualityIconEffect iconEff = this.gameObject.GetComponent<QualityIconEffect>();
			iconEff.SetQuality(0);
		}
	}
}
