using System.Collections.Generic;

/// <summary>
/// The in-game HUD: the treasure-box count and the state messages shown to the player.
/// </summary>
public class InGameUi
{
	public int TreasureBoxCount { get; private set; }
	public List<string> StateMessages = new List<string>();

	public void SetTreasureBoxCount(int count)
	{
		TreasureBoxCount = count;
	}

	public void AddStateMessage(string message)
	{
		StateMessages.Add(message);
	}
}
