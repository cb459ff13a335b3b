/*
 * An equipment item: its uid, item id, experience, level and stats. All three constructors call
 * initValue first, so every CryptInt exists before any value is assigned. Setting ItemId also
 * loads Item_Data from the equip master table, so ItemId must be set before Set_Equip_Level,
 * Next_Exp or Check_Max_Level read Item_Data. The shown stats are the base stats (the B_ fields)
 * plus each level's increment times (level − 1). Sortvalue builds a string key that ItemInfos
 * compares when sorting.
 */
using ST_Debug;
using System.Text;
using System;
using SRNetwork;

public class ItemInfo
{
    public ulong UId;

    public CryptInt Exp { get; private set; }
    public CryptInt Level { get; private set; }

    public CryptInt Attack { get; private set; }
    public CryptInt Defend { get; private set; }
    public CryptInt Hp { get; private set; }
    public CryptInt Speed { get; private set; }
    public CryptInt Lucky { get; private set; }
    public CryptInt sp { get; private set; }
    public CryptInt active_value { get; private set; }
    public DateTime gettime { get; private set; }
    public bool Lock { get; set; }
    public bool isRegist { get; set; }
    public bool isNew { get; set; }

    public static_equip_item Item_Data { get; set; }
    /// <summary>
    /// Builds one "/"-prefixed piece per sort field. Numbers are zero-padded to five digits so that
    /// string order follows numeric order; for example, attack 120 then hp 45 gives "/00120/00045".
    /// The date format also sorts correctly as text.
    /// </summary>
    public string Sortvalue(SORT_INDEX[] sorttypes)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < sorttypes.Length; i++)
        {
            switch (sorttypes[i])
            {
                case SORT_INDEX.GETTIME:
                    builder.Append(string.Format("/{0}", this.gettime.ToString("yyyy-MM-dd HH:mm:ss")));
                    break;
                case SORT_INDEX.ATTACK:
                    builder.Append(string.Format("/{0:00000}", this.Attack.Value));
                    break;
                case SORT_INDEX.HP:
                    builder.Append(string.Format("/{0:00000}", this.Hp.Value));
                    break;
                case SORT_INDEX.SPEED:
                    builder.Append(string.Format("/{0:00000}", this.Speed.Value));
                    break;
                case SORT_INDEX.RARITY:
                    // rarity_id is not padded, unlike the numeric stats.
                    builder.Append(string.Format("/{0}", this.Item_Data.rarity_id));
                    break;
            }
        }

        return builder.ToString();
    }

    private CryptInt _itemId;
    // 무기, 방어구, 악세서리
    public int ItemId
    {
        get
        {
            return _itemId.Value;
        }

        set
        {
            _itemId.Value = value;
            // Keeps Item_Data in step with the id, because every later table lookup goes through
            // Item_Data.
            Item_Data = Singletone<DataTableManager>.Instance.equip_master_DataTable.GetData(_itemId.Value);
        }
    }

    // 다음 레벨에 필요한 경험치량
    public int Next_Exp
    {
        get
        {
            // Looks up the experience table for this rarity at level + 1.
            return Singletone<DataTableManager>.Instance.equip_exp_DataTable.Get_Exp(Item_Data.rarity_id, Level.Value + 1);

        }
    }
    /// <summary>
    /// The base stats. Set_Equip_Level rebuilds the shown stats from these fields.
    /// </summary>
    CryptInt B_Attak;
    CryptInt B_Defend;
    CryptInt B_Hp;
    CryptInt B_Speed;
    CryptInt B_Lucky;
    CryptInt B_sp;
    CryptInt B_active_value;
    /// <summary>
    /// Sets the shown stats directly and does not call Set_Equip_Level, so Level stays 0 and sp,
    /// active_value and the base fields stay 0. Any nonzero _Lock becomes true.
    /// </summary>
    public ItemInfo(ulong uid, int itemid, int exp, int att, int def, int hp, int spd, int luk,int _Lock)
    {
        initValue();

        UId = uid;
        ItemId = itemid;

        Exp.Value = exp;
        Attack.Value = att;
        Defend.Value = def;
        Hp.Value = hp;
        Speed.Value = spd;
        Lucky.Value = luk;
        Lock = Convert.ToBoolean( _Lock);
    }

    public ItemInfo(RReward data)
    {
        initValue();
        static_equip_item equipinfo = Singletone<DataTableManager>.Instance.equip_master_DataTable.GetData(data.id);

        UId = data.key;
        ItemId = equipinfo.equip_id;
        // Level 1 makes the (Level − 1) term zero, so the shown stats equal the reward's base
        // stats.
        Level.Value = 1;
        Exp.Value = 0;

        B_Attak.Value = data.atk;
        B_Defend.Value = data.def;
        B_Hp.Value = data.hp;
        B_Speed.Value = data.speed;
        B_Lucky.Value = data.luck;
        B_sp.Value = data.sp;
        isRegist = false;
        isNew = true;
        Set_Equip_Level();

    }

    public ItemInfo(REquipInfo data)
    {
        initValue();
        UId = data.equip_key;
        ItemId = data.equip_id;
        Exp.Value = data.exp;
        Level.Value = data.level;

        B_Attak.Value = data.atk;
        B_Defend.Value = data.def;
        B_Hp.Value = data.hp;
        B_Speed.Value = data.speed;
        B_Lucky.Value = data.luck;
        B_sp.Value = data.sp;
        // Counts as equipped only when is_equiped is exactly "y".
        isRegist = data.is_equiped == "y";
        gettime = data.create_date;
        isNew = false;
        Set_Equip_Level();
    }
    void initValue()
    {
        _itemId = new CryptInt();
        Exp = new CryptInt();
        Level = new CryptInt();
        Attack = new CryptInt();
        Defend = new CryptInt();
        Hp = new CryptInt();
        Speed = new CryptInt();
        Lucky = new CryptInt();
        sp = new CryptInt();
        active_value = new CryptInt();

        B_Attak = new CryptInt();
        B_Defend = new CryptInt();
        B_Hp = new CryptInt();
        B_Speed = new CryptInt();
        B_Lucky = new CryptInt();
        B_sp = new CryptInt();
        B_active_value = new CryptInt();
    }

    void Set_Equip_Level()
    {
        static_limit_item limitData = Singletone<DataTableManager>.Instance.limit_table_DataTable.Get_Level_Value(UPGRADE_TYPE.EQUIP_LEVELUP, Item_Data.equip_type, Item_Data.rarity_id);
        // Example: base attack 50, per-level attack 5 and level 4 give 50 + 5 × 3 = 65. The
        // increments come from the limit table for this equip type and rarity.
        Attack.Value = B_Attak.Value + limitData.atk * (Level.Value - 1);
        Defend.Value = B_Defend.Value + limitData.def * (Level.Value - 1);
        Hp.Value = B_Hp.Value + limitData.hp * (Level.Value - 1);
        Lucky.Value = B_Lucky.Value + limitData.luk * (Level.Value - 1);
        Speed.Value = B_Speed.Value + limitData.spd * (Level.Value - 1);
        sp.Value = B_sp.Value + limitData.sp * (Level.Value - 1);
        active_value.Value = 0;

    }
    /// <summary>
    /// 다음레벨에 필요한 경험치 레벨
    /// </summary>
    public float Next_ExpBar_Vale()
    {

        // At max level the bar shows as full, and no table lookup happens.
        if(Check_Max_Level() == true)
        {
            return 1;
        }

        int default_exp = Exp.Value;
        int curlevel_exp = Singletone<DataTableManager>.Instance.equip_exp_DataTable.Get_Exp(Item_Data.rarity_id, Level.Value);
        int next_level_exp = Singletone<DataTableManager>.Instance.equip_exp_DataTable.Get_Exp(Item_Data.rarity_id, Level.Value + 1);

        // Measures progress inside the current level. With 100 experience needed for this level,
        // 250 for the next and Exp at 175, the bar is 75 / 150 = 0.5.
        int level_exp = next_level_exp - curlevel_exp;
        int cur_exp = default_exp - curlevel_exp;
      
        return (float)cur_exp / level_exp;
    }

    public ulong Check_Use()
    {
        return UserDataManager.EquipInfos.Check_Use_Item(UId);
    }

    public bool Check_Max_Level()
    {
        return Level.Value >= Item_Data.max_level;
    }
    /// <summary>
    /// isNew 다이얼로그 보여진 후 false로 변경
    /// </summary>
    public void Set_New()
    {
        isNew = false;
    }

    /// <summary>
    /// Recomputes the shown stats at once from the base stats at the new level.
    /// </summary>
    public void Set_Level(int _level, int exp)
    {
        Exp.Value = exp;
        Level.Value = _level;
        Set_Equip_Level();
    }

}
