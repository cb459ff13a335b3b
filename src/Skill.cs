using UnityEngine;

/// <summary>
/// Plays skills on a ball. The skill in play is kept until the next one.
/// </summary>
public class Skill : MonoBehaviour
{
	public static Skill instance;

	public Ball SkillBall { get; private set; }
	public int SkillId { get; private set; }
	public int SkillLevel { get; private set; }

	void Awake()
	{
		instance = this;
	}

	public void playSkill(Ball ball, int skillId, int level)
	{
		SkillBall = ball;
		SkillId = skillId;
		SkillLevel = level;
	}
}
