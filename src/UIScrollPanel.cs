using UnityEngine;

//横向或者纵向翻页滚动组件
public class UIScrollPanel : MonoBehaviour {

	/// <summary>
	/// Only the two step methods change this, with no clamp to 0..PageCount-1, so listeners must
	/// range-check.
	/// </summary>
	public int CurPageIndex;//0表示第一页
	public int PageOffset;//左第1页起始
	public int PageWith;//pageCount>2右第2起始=pageOffset+pagewith*(pagecount-1-2)
						//pageCount<=2 右第2起始=pagecount==2?pageOffset+pagewith    :go to end
	
	public int PageCount;
	
	
	public delegate void OnPageIndexChangeDlg(int curPageIndex);
	
	public OnPageIndexChangeDlg OnPageIndexChange;
	
	// Use this for initialization
	void Start () {
		CurPageIndex=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// Listeners get the index after the step.
	/// </summary>
	public void IncPageIndex(){
		CurPageIndex++;
		if(OnPageIndexChange!=null){
			OnPageIndexChange(CurPageIndex);
		}
	}
	
	public void DecPageIndex(){
		CurPageIndex--;
		if(OnPageIndexChange!=null){
			OnPageIndexChange(CurPageIndex);
		}
	}
	
	
	
	
	public void RegisterOnPageChange(OnPageIndexChangeDlg func){
		OnPageIndexChange+=func;
	}
	
	
}
