/// <summary>
/// Holds the game's data tables, each loaded from Resources/Table when the manager is first used.
/// </summary>
public class DataTableManager
{
	/// <summary>
	/// Each generic table reads Resources/Table/&lt;name&gt;.txt when this manager is constructed;
	/// a missing file logs an error and leaves the table empty, so every GetData finds nothing.
	/// </summary>
	public DataTable<static_ball_item> ball_master_DataTable = new DataTable<static_ball_item>("ball_master");
	public ball_boost_DataTable ball_boost_DataTable = new ball_boost_DataTable();
	/// <summary>
	/// The name string, not the row type, picks the file: adventure_table rows load as
	/// static_adventure_info_item.
	/// </summary>
	public DataTable<static_adventure_item> adventure_master_DataTable = new DataTable<static_adventure_item>("adventure_master");
	public DataTable<static_adventure_info_item> adventure_table_DataTable = new DataTable<static_adventure_info_item>("adventure_table");
	public fieldlevel_table_DataTable fieldlevel_table_DataTable = new fieldlevel_table_DataTable();
	public DataTable<static_equip_item> equip_master_DataTable = new DataTable<static_equip_item>("equip_master");
	public equip_exp_DataTable equip_exp_DataTable = new equip_exp_DataTable();
	public limit_table_DataTable limit_table_DataTable = new limit_table_DataTable();
	public DataTable<static_cash_item> cash_table_DataTable = new DataTable<static_cash_item>("cash_table");
	public DataTable<static_sound_item> sound_table_DataTable = new DataTable<static_sound_item>("sound_table");
	/// <summary>
	/// TutorialManager looks up the next step id here; a step with no row is counted but not
	/// executed.
	/// </summary>
	public DataTable<static_tutorial_master_item> tutorial_master_DataTable = new DataTable<static_tutorial_master_item>("tutorial_master");
	public achivement_DataTable achivement_DataTable = new achivement_DataTable();
}
