/*
 * Drives one category toggle button. setItem writes the category name into both the up and down
 * labels and stores a callback. OnActivate swaps which label is visible and passes the stored
 * category to the callback. OnClick logs the category through MainPlayer with -1 as the second
 * value.
 */
using UnityEngine;
using System;

public class FuncTypeButtonUI : MonoBehaviour {

    public UILabel lblUP;
    public UILabel lblDOWN;

    int assistCategory_;
    Action<int> action_;
    public void OnActivate(bool isActive)
    {
        if (lblUP!=null&&lblDOWN!=null)
        {
            lblUP.gameObject.SetActive(!isActive);
            lblDOWN.gameObject.SetActive(isActive);
        }
        // The callback fires only when the toggle becomes active, so switching away from this
        // button does not run it.
        if (action_ != null&&isActive==true)
        {
            action_(assistCategory_);
        }
        
    }
    public void setItem(int assistCategory, Action<int> action, bool selectSelfNow=false)
    {
        lblUP.text=AssistCategoryDisplay.getAssistCategory2Name(assistCategory);
        lblDOWN.text= lblUP.text;
        assistCategory_=assistCategory;
        action_= action;
        var btn = gameObject.GetComponent<UICheckbox>();
        // The checkbox starts unchecked unless selectSelfNow is set and a callback exists; in that
        // case it starts checked and the callback runs at once rather than waiting for OnActivate.
        btn.startsChecked = false;
        
        if (selectSelfNow==true && action_ != null)
        {
            btn.startsChecked = true;
            action_(assistCategory_);
        }
        
        
    }


    public void SetIsSelect(bool isSelect)
    { 
        var btn = gameObject.GetComponent<UICheckbox>();
        btn.isChecked = isSelect;
    }

    public void OnClick() 
    {
        MainPlayer.Instance.OperateAssistant2Log(assistCategory_, -1);
    }
}
