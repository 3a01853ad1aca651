/*
 * Tracks which UITabCheckbox under this object is selected, setting the selection by tab name. The
 * getter returns an empty name when nothing is selected.
 */
using UnityEngine;

public class TabButtonGroup : MonoBehaviour
{
    private UITabCheckbox _selectedTab;

    public string selectedTabName
    {
        get 
        {
            if (null == _selectedTab) {
				return string.Empty;
			}
			return _selectedTab.tabName;
        }
        set
        {
            // The search includes inactive children. The first match is checked; if nothing
            // matches, the previous selection stays.
            UITabCheckbox[] checkboxes = gameObject.GetComponentsInChildren<UITabCheckbox>(true);
            for (int i = 0, C = checkboxes.Length; i < C; i++)
			{
				UITabCheckbox cb = checkboxes[i];
				if (cb.tabName == value) {
                    cb.startsChecked = true;
                    cb.isChecked = true;
                    _selectedTab = cb;
                    break;
                }
            }
        }
    }
}
