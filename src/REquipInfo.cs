using System;

namespace SRNetwork
{
	/// <summary>
	/// An owned equipment item as the server sends it; is_equiped is "y" when equipped.
	/// </summary>
	public class REquipInfo
	{
		public ulong equip_key;
		public int equip_id;
		public int exp;
		public int level;
		public int atk;
		public int def;
		public int hp;
		public int speed;
		public int luck;
		public int sp;
		public string is_equiped;
		public DateTime create_date;
	}
}
