/*
 * Panel that only shows, hides or closes itself by toggling its GameObject; Start does nothing.
 */
using UnityEngine;
using ProtoBuf;

public class PanelInputName : MonoBehaviour
{
    void Start()
    {

    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
