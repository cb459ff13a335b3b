/// <summary>
/// Constants shared by the client and the game server: the retcodes that the server pages answer.
/// </summary>
public class CONST
{
	public enum ERROR_CODE
	{
		OK = 0,
		ONE_INFO = 1,
		SERVER_BUSY = 2,
		INVALID_TRANSACTION = 3,
	}
}
