namespace SRNetwork
{
	/// <summary>
	/// Reply of the checkBillingPage page: retcode is a CONST.ERROR_CODE; the balances are the
	/// user's totals after the purchase.
	/// </summary>
	public class checkBillingPage
	{
		public int retcode;
		public int error_code;
		public string pid;
		public int golden_ball;
		public int bonus_golden_ball;
	}
}
