/*
 * Lets the player drag a panel along one axis and, on release, eases it back inside set limits.
 * NGUI calls OnDrag, which moves PanelObj by the pointer's world-space movement, and OnPress,
 * whose release ends the drag and calls CheckOutFrame. CheckOutFrame compares the panel's local
 * position with the TopLeft start position captured in Start. When the panel is out of range, it
 * stores the target in EndPos and raises IsOnScroll_. Update then lerps toward EndPos, but only
 * while no drag is in progress.
 */
using UnityEngine;

public class UIScorllContent : MonoBehaviour {

	public GameObject PanelObj;
	public Camera uiCamera;
	
	public Vector2 UseScorll;//X水平滚动，Y垂直滚动
	public float ScorllLength;//水平滚动距离

	public float PanelLength;//内容长度

	public GameObject TopLeft;//左上角位置

	Vector3 beginPos;

	Vector2 LastMouse_ =  new Vector2(0,0);
	bool IsOnScroll_ = false;
	Vector2 DeltaCount_= new Vector2(0,0);
	bool IsOnDrag = false;
	Vector2 EndPos = new Vector2(0,0);


	// Use this for initialization
	void Start () {
		beginPos = TopLeft.transform.localPosition;
	}
	
	public bool IsOnScroll(){
		return IsOnScroll_;
	}


	void OnDrag(Vector2 delta){
		Vector3 tempPos = Input.mousePosition;
		tempPos.x = Mathf.Clamp01(tempPos.x / Screen.width);
		tempPos.y = Mathf.Clamp01(tempPos.y / Screen.height);
		
		if(uiCamera == null)
		{
			return;
		}
		
		// The pointer is clamped to the viewport, then turned into world units so the delta
		// matches how PanelObj.position moves.
		tempPos = uiCamera.ViewportToWorldPoint(tempPos);
		
		// A zero LastMouse_ marks the first event after a release, and that event only records the
		// pointer, so the panel does not jump.
		if(LastMouse_.x!=0&&UseScorll.x ==1){
			PanelObj.transform.position = new Vector3(PanelObj.transform.position.x+(tempPos.x-LastMouse_.x),PanelObj.transform.position.y,PanelObj.transform.position.z);
			DeltaCount_.x = tempPos.x-LastMouse_.x;
			
		}
		if(LastMouse_.y!=0&&UseScorll.y ==1){
			PanelObj.transform.position = new Vector3(PanelObj.transform.position.x,PanelObj.transform.position.y+(tempPos.y-LastMouse_.y),PanelObj.transform.position.z);
			
			DeltaCount_.y = tempPos.y-LastMouse_.y;
		}
		
		LastMouse_.x =  tempPos.x;
		LastMouse_.y =  tempPos.y;
		
		IsOnDrag = true;
	}

	void OnPress(bool down){
		if(down){
			return;
		}
		
		if(!CheckOutFrame()){

		}
		
		LastMouse_ = new Vector2(0,0);
		IsOnDrag = false;
		DeltaCount_= new Vector2(0,0);

	}

	bool CheckOutFrame(){

		// Horizontal wins when both axes are enabled. Example with beginPos.x 0 and ScorllLength
		// 300: allowed x runs from -300 to 0, so x 40 returns to 0 and x -350 returns to -300.
		if(UseScorll.x==1){
			if(PanelObj.transform.localPosition.x>beginPos.x){
				EndPos.x = beginPos.x;
				EndPos.y = beginPos.y;
				IsOnScroll_ = true;
				return true;
			}
			//最大边界
			if(PanelObj.transform.localPosition.x<beginPos.x-ScorllLength){
				EndPos.x = beginPos.x-ScorllLength;
				EndPos.y = beginPos.y;
				IsOnScroll_ = true;
				return true;
			}
		}else if(UseScorll.y==1){
			if(PanelObj.transform.localPosition.y>beginPos.y){
				EndPos.x = beginPos.x;
				EndPos.y = beginPos.y;
				IsOnScroll_ = true;
				return true;
			}
			// Example: with beginPos.y 0, PanelLength 500 and ScorllLength 200, any y below -300
			// makes y-200 less than -500, and the target becomes 0-500+200 = -300.
			if(PanelObj.transform.localPosition.y-ScorllLength<beginPos.y-PanelLength){
				EndPos.x = beginPos.x;
				EndPos.y = beginPos.y-PanelLength+ScorllLength;
				IsOnScroll_ =true;
				return true;
			}	
			
		}
		return false;
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if(!IsOnDrag&&IsOnScroll_){
			if(UseScorll.x==1){
				// Moves a fraction of the remaining distance each frame, then snaps once within 5
				// units so the animation ends.
				PanelObj.transform.localPosition = Vector3.Lerp(PanelObj.transform.localPosition,new Vector3(EndPos.x,EndPos.y,beginPos.z),Time.deltaTime*10);
				if(System.Math.Abs(PanelObj.transform.localPosition.x - EndPos.x)<5){
					PanelObj.transform.localPosition = new Vector3(EndPos.x,EndPos.y,beginPos.z);
					IsOnScroll_ = false;
				}
				return;
			}else if(UseScorll.y ==1){
				PanelObj.transform.localPosition = Vector3.Lerp(PanelObj.transform.localPosition,new Vector3(EndPos.x,EndPos.y,beginPos.z),Time.deltaTime*10);
				if(System.Math.Abs(PanelObj.transform.localPosition.y - EndPos.y)<5){
					PanelObj.transform.localPosition = new Vector3(EndPos.x,EndPos.y,beginPos.z);
					IsOnScroll_ = false;
				}
				return;
			}
			
			
		}
	}
}
