/// <summary>
/// The in-game state shared across the stage; isMulti is set while multi-ball is active.
/// </summary>
public class InGameDataManager : SingletoneMonobehaviour<InGameDataManager>
{
	public bool isMulti;
}
