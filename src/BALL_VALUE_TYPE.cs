/// <summary>
/// Names five ball stats; as declared, HP is 0 and LUCK is 4.
/// </summary>
public enum BALL_VALUE_TYPE
{
	HP,
	ATTACK,
	DEFENCE,
	SP,
	LUCK,
}
