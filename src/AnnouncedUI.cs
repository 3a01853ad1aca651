/*
 * Shows an announcement panel: on each enable it hides the background, requests its texture
 * asynchronously and shows it when the load callback arrives. It allows dragging only when the
 * content is tall enough, and on a released press opens any link under the pointer.
 */
using UnityEngine;

public class AnnouncedUI : MonoBehaviour
{
    public UILabel BottomLabel;
	public UILabel Content;
    public UITexture BgTexture;
    public UIDragPanelContents DragContent;
    private bool Disposed = false;
    
    void OnEnable()
    {
        BgTexture.gameObject.SetActive(false);
        XYSingleAssetLoader.AsyncLoad("res/gui/icon_shouchongmeinv.tex", OnBgLoaded, null, false);
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(Content.transform).size;
        // Dragging turns on only when the scaled content height exceeds 225; a 200-unit label at
        // scale 1 stays fixed.
        DragContent.enabled = (size.y * Content.transform.localScale.y) > 225f;

        if (null != BottomLabel)
            BottomLabel.text = ErrorCodes.GetText(ErrorCodes.ANNOUNCE_BOTTOM_TIP);
    }

    void OnDestroy()
    {
        Disposed = true;
    }

    private void OnBgLoaded(object context, Object res)
    {
        if (Disposed)
            return;
        BgTexture.gameObject.SetActive(true);
        BgTexture.mainTexture = res as Texture;
    }
	
	void OnPress(bool isdown)
	{
		if (!isdown)
		{
			string url = Content.GetUrlAtPosition(UICamera.lastHit.point);
			if (!string.IsNullOrEmpty(url))
				Application.OpenURL(url);
		}
	}

    void OnClose()
    {
        gameObject.SetActive(false);
    }
}
