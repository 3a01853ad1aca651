/*
 * Switches a camp panel between a default window and an appointment window through static methods
 * that act on one stored instance. Clicking a CampPosItem opens the appointment view, and the back
 * handler closes it and shows the default view again. The static methods dereference instance_, so
 * Start must have run before they are called.
 */
using UnityEngine;

public class CampPosItem : MonoBehaviour 
{
	void Start()
	{}

	void OnClick()
	{
		CampUI.OnActiveAppointWnd(true);
	}
}

public class CampUI : MonoBehaviour 
{	
	private static CampUI instance_;
	public GameObject defaultWnd_;
	public GameObject appointWnd_;
	public UIGrid	  appointGrid_;
	
	void Start()
	{
		instance_ = this;
	}

	/// <summary>
	/// On the first activation OnEnable runs before Start, so instance_ is still null and only
	/// later enables reshow the default window.
	/// </summary>
	void OnEnable()
	{
		if(instance_ != null)
			OnActiveDefaultWnd();
	}
	public static void OnActiveDefaultWnd()
	{
		if(!instance_.defaultWnd_.gameObject.activeInHierarchy)
			instance_.defaultWnd_.gameObject.SetActive(true);
	}
	
	public static void OnActiveAppointWnd(bool isShow)
	{
		// The default window is hidden even when isShow is false; OnAppointBack then calls
		// OnActiveDefaultWnd to bring it back.
		if(instance_.defaultWnd_.gameObject.activeInHierarchy)
			instance_.defaultWnd_.gameObject.SetActive(false);
		instance_.appointWnd_.gameObject.SetActive(isShow);
		instance_.appointGrid_.gameObject.SetActive(isShow);
	}
	
	void OnAppointBack()
	{
		OnActiveAppointWnd(false);
		OnActiveDefaultWnd();
	}
}
