/*
 * Stores a skill's id, level and experience, all set only in the constructor.
 */
using ST_Debug;
public class SkillInfo {

    int id;
    int level;
    int exp;
    public SkillInfo(int _id, int _level, int _exp)
    {
        id = _id;
        level = _level;
        exp = _exp;
    }
} 
