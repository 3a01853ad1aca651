/*
 * Shows a soul panel in which up to five drag items carry the player's occupied soul slots, and
 * labels show the total soul fight value plus the stars, stats and step of the soul on the current
 * drag item. OpenSoulBaseUI activates the object, records the drag items' layout once, repacks the
 * souls onto the drag items and then fills the labels. Drag and button input only sets a left or
 * right flag, which is acted on at release by moving all drag items together. Disabling,
 * destroying or a level load detaches the souls from the drag items.
 */
using UnityEngine;

public class SoulBaseUI: MonoBehaviour {

	public UILabel soulfacemainsoulFight;
	
	public UISprite[] soulstars;

	
	public UILabel selectsoulname, selectsoultype, selectlevel, selectCD, selecthp, selectatt, selectdef, selecthit, selectcri, selectAvo, selectAvoCri , selectCDLabel, selectlevelLabel;
	
	public GameObject soulfacecolorback;

	
	protected bool IsOnDragLeft, IsOnDragRight;

	public UISprite[] SoulFaceUpMark;  
	/// <summary>
	/// Five entries are expected: Init, UpdateDragSoulData, OnDestroy and Clear index 0 to 4
	/// without checking Length.
	/// </summary>
	public Dragitem[] Dragmodels = new Dragitem[5];

	protected Vector3[] dragitempos = new Vector3[5];
	protected Vector3[] dragitemscale = new Vector3[5];
	private bool layoutRecorded;

	/// <summary>
	/// The body runs once per instance, so the saved positions and scales are the ones the drag
	/// items had at first open, and later opens do not overwrite them with moved positions.
	/// </summary>
	protected virtual void Init(){
		if( layoutRecorded )
			return;
		layoutRecorded = true;
		for( int i = 0; i < 5; i++ ){
			dragitempos[i] = Dragmodels[i].transform.localPosition;
			dragitemscale[i] = Dragmodels[i].transform.localScale;
		}
	}

	public void OpenSoulBaseUI()
	{
		gameObject.SetActive(true);
		// Init must run before UpdateDragSoulData, which restores each drag item from the saved
		// arrays.
		Init();
		UpdateDragSoulData();
		UpdateAllSoulFaceDates();
	}
	
	protected virtual void UpdateAllSoulFaceDates ()
	{
		UpdateMainSoulDate ();
		UpdateSoulFaceDate();
	}
	
	protected void UpdateDragSoulData()
	{
		// Every item is first put back to its recorded place. Occupied slots are then packed onto
		// the first drag items in slot order: with souls in slots 0, 2 and 3, Dragmodels[0], [1]
		// and [2] get slots 0, 2 and 3, and Dragmodels[3] and [4] get none.
		int index = 0;
		for( int i = 0; i < 5; i++ ){
			Dragmodels[i].transform.localPosition = dragitempos[i];
			Dragmodels[i].transform.localScale = dragitemscale[i];
			Soul soul = GetSoul( i );
			if( soul != null ){
				Dragmodels[index].SetChild( i, this );
				index++;
			}
		}
		for( int j = 0; j < 5; j++ ){

			Dragmodels[j].SetfrontAndBack();
		}
	}
	protected virtual void UpdateMainSoulDate()
	{
		float fight = MainPlayer.Instance.GetTotalSoulFightValue();
		// A zero total shows an empty label. Any other value is truncated, so 1234.7 shows as
		// 1234.
		soulfacemainsoulFight.text = fight != 0 ?((int)fight).ToString() : string.Empty;
	}

	//更新战魂界面数据
	public virtual void UpdateSoulFaceDate()
	{
		// Nothing is refreshed when no drag item is current or it holds no soul, so the labels
		// keep their previous text.
		if( Dragitem.Current == null || Dragitem.Current.GetSoul() == null ) 
			return;

		SoulPropertyConfig property = Dragitem.Current.GetSoul().property;
	   //星级
		for (int i=0; i<soulstars.Length; ++i)
		{
			// With Star 3 and five star sprites, sprites 0 to 2 take color_1 and sprites 3 and 4
			// turn gray.
			soulstars[i].color =i < Dragitem.Current.GetSoul().Prop.Star ? UIManager.color_1 : (Color32)Color.gray;
		}

		selectsoulname.text = Dragitem.Current.GetSoul().Prop.Name;
		selectsoulname.color = ItemReference.GetColorByQuality(Dragitem.Current.GetSoul().Prop.Quality);
		selectsoulname.effectColor = selectsoulname.color;
		// The comparison with GetMainSoul is by reference, so the main-soul text appears only when
		// the current soul is that same object.
		selectsoultype.text =  Dragitem.Current.GetSoul() == GetMainSoul() ? ErrorCodes.GetText(ErrorCodes.SOUL_MAIN_SOUL) : ErrorCodes.GetText(ErrorCodes.SOUL_VICE_SOUL);
		
		selectCD.text = string.Format("{0}"+ErrorCodes.GetText(ErrorCodes.COMMON_SECOND),property.turn_time); 
		selectlevel.text = string.Format("{0}"+ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL),Dragitem.Current.GetSoul().Level); 
		selecthp.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HP_LABEL, property.max_hp);
		selectatt.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_ATT_LABEL, property.normal_atk);
		selectdef.text= ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_DEF_LABEL, property.normal_def);
		selecthit.text= ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_HIT_LABEL, property.hit_value);
		selectAvo.text= ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIOD_LABEL, property.dodge_value);
		selectcri.text= ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_CRI_LABEL, property.crit_value);
		selectAvoCri.text= ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PROPERTY_AVIODCRI_LABEL, property.critavoid_value);

		selectCDLabel.text = ErrorCodes.GetText(ErrorCodes.SOUL_CHANGE_TIME_LABEL);
		selectlevelLabel.text = ErrorCodes.GetText(ErrorCodes.SOUL_LEVEL_LABEL);
		UpdateSoulStep( SoulFaceUpMark,Dragitem.Current.GetSoul().Step );
	}

	/// <summary>
	/// A null array is ignored, and null or destroyed entries are skipped. Entries up to and
	/// including step use the first sprite name: step 2 marks entries 0, 1 and 2, and a negative
	/// step marks none.
	/// </summary>
	protected void UpdateSoulStep(UISprite[] stepUI,int step){
		if (stepUI == null)
						return;
		for( int i = 0; i < stepUI.Length; i++ ){
			if (!stepUI [i])
				continue;
			stepUI [i].spriteName = i <= step ? "zhanhundengjie(2)" : "zhanhundengjie";
		}
	}


	/// <summary>
	/// Counts the non-null souls in slots 0 to 4 by asking QueryPlayer directly rather than the
	/// virtual GetSoul. Drag input is ignored while this count is at most one.
	/// </summary>
	public virtual int GetSoulCount()
	{
		int count = 0;
		for (int i = 0; i < 5; i++)
		{
			Soul soul = QueryPlayer.GetInstance().GetSoul(i);
			if (soul != null )
			{
				++count;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Only records a direction: a negative delta.x means left, and zero or positive means right.
	/// The move itself happens on release in OnSoulFacemodelPress.
	/// </summary>
	protected void OnDragSoulFacemodel(Vector2 delta)
	{	
		if (GetSoulCount() <= 1) return;
		if (delta.x < 0)
		{
			IsOnDragLeft = true;
			IsOnDragRight = false;
		} 
		else 
		{
			IsOnDragLeft = false;
			IsOnDragRight = true;
		}
	}

	/// <summary>
	/// A button tap sets one direction and then runs the release path at once, so a tap behaves
	/// like a finished drag.
	/// </summary>
	protected void OnLeftClick()
	{
		IsOnDragLeft = true;
		IsOnDragRight = false;
		OnSoulFacemodelPress(false);
		
	}
	
	protected void OnRightClick()
	{
		IsOnDragLeft = false;
		IsOnDragRight = true;
		OnSoulFacemodelPress(false);
	}
	
	/// <summary>
	/// Presses down are ignored. On release, all drag items move together in the flagged direction
	/// only if every one has finished its previous move. Otherwise the input is dropped rather than
	/// queued, because both flags are cleared either way.
	/// </summary>
	protected void OnSoulFacemodelPress(bool down)
	{	
		if (down) return;
		
		if (IsOnDragLeft || IsOnDragRight)
		{
			bool canMove = true;
			for (int i = 0; i < Dragmodels.Length; ++i) 
			{
				if (!Dragmodels [i].isFinished) {
					canMove = false;
					break;
				}
			}
			if (canMove) {
				for (int i = 0; i < Dragmodels.Length; ++i) 
				{
					Dragmodels [i].move (IsOnDragLeft);
				}
			}
		}
		IsOnDragRight = false;
		IsOnDragLeft = false;
			
	}

	public virtual Soul GetSoul(int i)
	{
		return QueryPlayer.GetInstance().GetSoul(i);
	}
	
	protected virtual Soul GetMainSoul()
	{
					return QueryPlayer.GetInstance().MainSoul;
	}

	void OnDestroy()
	{
		for( int i = 0 ; i < 5; i++ ){
			Dragmodels[i].RemoveChild();
		}
	}





	void OnLevelWasLoaded ()
	{
		Clear ();
	}

	/// <summary>
	/// Close deactivates the object, which triggers this, so closing also detaches the souls from
	/// the drag items.
	/// </summary>
	void OnDisable ()
	{
		Clear ();
	}

	public virtual void Close()
	{
			gameObject.SetActive(false);
	}

	public virtual void Clear()
	{
		for (int i = 0; i < 5; ++i) {
			Dragmodels [i].RemoveChild ();
		}
	}
}
