// Message kinds the main player's prompts and award checks name.

public static class Msg
{
	/// <summary>Styles of a prompt text (GameMessgeUI.ShowPrompt style; 0 is the plain prompt).</summary>
	public enum EntityText
	{
		/// <summary>The text goes to the small prompt: a shortage or refusal the player is told of.</summary>
		GO_TO_SMALLPROMPT = 1,
	}

	/// <summary>Activity types of the enter counts (MainPlayer.GetActEnterCount) beside ActivityDefine's.</summary>
	public enum ActivityType
	{
		/// <summary>The free award of the online award: its enter count is the free awards taken today.</summary>
		EXTRA_AWARD = 31,
	}
}
