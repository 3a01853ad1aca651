/*
 * Shows one floating prompt label that rises and then fades, using GameTimer.mtime as its clock.
 * SetPrompt makes the object visible and resets its text, scale, position, index and start time.
 * Update then places it higher the further its Index lags behind GameMessgeUI.PromptCount, fades
 * it during the second half of its life, and deactivates it once GAME_PROMPT_INFO_TIME has passed.
 */
using UnityEngine;

public class GamePromptInfo : MonoBehaviour {

	public const float GAME_PROMPT_INFO_POS_Y = 0f;
	public const float GAME_PROMPT_INFO_ALPHA_TIME = 1500;
	public const int GAME_PROMPT_INFO_TIME = 3000;
	public static int GAME_PROMT_INFO_INTERVAL = 800;
	public const int GAME_PROMPT_INFO_SPEED = 30;

	public UILabel Info;
	public uint Index;
	private float StartTime;

	public void SetPrompt(string msg,uint index, float scale = 1f){
		gameObject.SetActive (true);
		Info.text = msg;
		StartTime = GameTimer.mtime;
		gameObject.transform.localPosition = new Vector3(0f,0f,0f);
		gameObject.transform.localScale = Vector3.one * scale;
		Index = index;
	}

	void Update () {
		if ((GameTimer.mtime - StartTime) <= GAME_PROMPT_INFO_TIME) {
			var Time = GameTimer.mtime - StartTime;
			var Delter = GameMessgeUI.PromptCount - Index;
			// Height grows with elapsed time plus one interval per index step. For example, Time
			// 500 and Delter 2 give (500 + 1600) / 1000 * 30 = 63.
			var Pos = GAME_PROMPT_INFO_POS_Y + (Time + GAME_PROMT_INFO_INTERVAL * Delter) / 1000 * GAME_PROMPT_INFO_SPEED;
			gameObject.transform.localPosition = new Vector3(0f, Pos, 0f);
			if (Time > GAME_PROMPT_INFO_ALPHA_TIME){
				var a = Info.color;
				// Alpha falls linearly from 1 at Time 1500 to 0 at Time 3000. Time 2250 gives 0.5.
				a.a = 1 - (Time - GAME_PROMPT_INFO_ALPHA_TIME) / GAME_PROMPT_INFO_ALPHA_TIME; 
				Info.color = a;
			}
		} else {
			gameObject.SetActive(false);
		}
	}
}
