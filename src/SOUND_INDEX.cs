/// <summary>
/// Sound table ids; SOUND_NULL means no sound.
/// </summary>
public enum SOUND_INDEX
{
	SOUND_NULL = 0,
	se_feedlevel_complete = 2,
	se_gimmick_hit = 3,
}
