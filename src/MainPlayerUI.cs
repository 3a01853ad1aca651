/*
 * Switches the player window between three faces whose indices in MainFaces and menus match the
 * MainPlayerMenu values, with the static Mp_state as the shared current choice. The Open methods
 * set Mp_state before showing window 2, so OnEnable checks the matching menu and activates that
 * face. OnDisable resets Mp_state to ProPerty, so a later plain open starts on the property face.
 */
using UnityEngine;

public class MainPlayerUI : MonoBehaviour
{
	public UICheckbox[] menus;
	public enum MainPlayerMenu
	{
		ProPerty = 0,
		Title,
		Avtar,
	}

	public static MainPlayerMenu Mp_state = MainPlayerMenu.ProPerty;

	public GameObject[] MainFaces;
	
	public static MainPlayerUI instance_ = null;

	void Awake()
	{
		instance_ = this;
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}

	void OnEnable()
	{
		for (int i = 0; i < menus.Length; ++i)
		{
			// Only the menu whose index equals Mp_state is checked; for Title (1) that is
			// menus[1].
			menus[i].isChecked = ((int)Mp_state == i);
		}
		if (Mp_state == MainPlayerMenu.ProPerty)
		{
			OnPropertyActivate(true);
		}
		else if (Mp_state == MainPlayerMenu.Title)
		{
			OnTitleActivate(true);
		}
		else
		{
			OnAvtarActivate(true);
		}
	}

	void OnDisable()
	{
		Mp_state = MainPlayerMenu.ProPerty;
		for (int i = 0; i < menus.Length; ++i)
		{
			menus[i].isChecked = ((int)Mp_state == i);
		}
	}
	
	public static MainPlayerUI GetInstance()
	{
		return instance_;
	}
	
	public void Close()
	{
		gameObject.SetActive(false);
	}
	
	public static void CloseWnd()
	{
		if (instance_)
			instance_.Close();
	}

	public static GameObject OpenBagUI()
	{
		return WindowControl.ShowWindowWithCheckCoExist(6, true, true, true);
	}

	public static GameObject OpenPropertyUI()
	{
		Mp_state = MainPlayerMenu.ProPerty;
		return WindowControl.ShowWindowWithCheckCoExist(2, true, true, true);
	}

	public static GameObject OpenTitleUI()
	{
		Mp_state = MainPlayerMenu.Title;
		return WindowControl.ShowWindowWithCheckCoExist(2, true, true, true);
	}

	void OnPropertyActivate (bool isactive)
	{
		if (isactive == false)
			return;
		Mp_state = MainPlayerMenu.ProPerty;
		for (int i = 0; i < MainFaces.Length; i++)
		{	
			// Only the face at index 0 is shown and the rest are hidden.
			MainFaces[i].SetActive(i == (int)Mp_state);
		}
	}

	void OnTitleActivate (bool isactive)
	{
		if (isactive == false)
			return;
		Mp_state = MainPlayerMenu.Title;
		for (int i = 0; i < MainFaces.Length; i++)
		{	
			MainFaces[i].SetActive(i == (int)Mp_state);
		}
	}

	void OnAvtarActivate (bool isactive)
	{
		if (isactive == false)
			return;

		// When function 139 is closed, the prompt is shown and the checkboxes are reset from the
		// unchanged Mp_state, which undoes the click on the avatar tab.
		if (!FuncOpenDefine.IsOpen (139))
		{
			GameMessgeUI.ShowPrompt(string.Format( ErrorCodes.GetText(ErrorCodes.SYSTEM_OPEN_BY_LEVEL), 23, ErrorCodes.GetText (ErrorCodes.AVTAR)), false, 0, 40, 1.5f);
			for (int i = 0; i < menus.Length; ++i)
			{
				menus[i].isChecked = ((int)Mp_state == i);
			}
			return;
		}

		Mp_state = MainPlayerMenu.Avtar;
		for (int i = 0; i < MainFaces.Length; i++)
		{	
			MainFaces[i].SetActive(i == (int)Mp_state);
		}
	}
}
