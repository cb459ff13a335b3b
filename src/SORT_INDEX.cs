/// <summary>
/// Sort keys. GETTIME and ATTACK are 0 and 1, which the locale list reuses for its two entries; BASE means
/// no sort yet.
/// </summary>
public enum SORT_INDEX
{
	GETTIME = 0,
	ATTACK = 1,
	HP,
	SPEED,
	ELEMENT,
	RARITY,
	SPIN,
	BASE = 99,
}
