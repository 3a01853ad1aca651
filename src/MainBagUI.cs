/*
 * Hides the bag window on Close and, while novice guide action 2 is running in a city, points the
 * guide arrow at the close button whenever MainPlayer reports an equipment change.
 */
using UnityEngine;
using Model;

class MainBagUI : MonoBehaviour
{
    public GameObject CloseBtn;
    public UICamera GuiCamera;
    
    void Awake ()
    {
        // The event is static, so OnDestroy must remove this handler or the event keeps calling a
        // destroyed component.
        MainPlayer.EquipPropertyChanged += this.OnEquipChanged;
    }

    void OnDestroy()
    {
        MainPlayer.EquipPropertyChanged -= this.OnEquipChanged;
    }

    void OnEquipChanged(int index, ClientItem equip)
    {
        if(NoviceGuideUI.IsDoNoviceGuideAction(2) && World.IsCity())
        {
            NoviceGuideUI.SetGuideUI_static(GuiCamera.camera,
                                            CloseBtn,
                                            "Close",
                                            this.gameObject,
                                            NoviceGuideUI.ArrowDir.RIGHT,
                                            false,
                                            ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr),
                                            true,
                                            null);
        }
    }

    public void Close()
    {
        // Only guide action 2 is reset, so other guide steps are left untouched by closing the
        // bag.
        if(NoviceGuideUI.IsDoNoviceGuideAction(2))
        {
            NoviceGuideUI.SetNoviceAction(-1);
        }

        this.gameObject.SetActive(false);
    }
}
