namespace SRNetwork
{
	/// <summary>
	/// An equipment reward as the server sends it: the equip_master id, the new item's key and its base
	/// stats.
	/// </summary>
	public class RReward
	{
		public int id;
		public ulong key;
		public int atk;
		public int def;
		public int hp;
		public int speed;
		public int luck;
		public int sp;
	}
}
