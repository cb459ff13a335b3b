/// <summary>
/// A friend's profile: uid, name, level, comment, id, the time of the last help, and a leader
/// MonsterInfo, all assigned from the constructor's arguments.
/// </summary>
public class FriendInfo
{
    public ulong UId;
    public string UserName;
    public CryptInt UserLevel = new CryptInt();
    public string Comment;
    public string Id;
    public MonsterInfo LeaderCharacter;
    public long Help_Time;

    public FriendInfo(ulong uid, string userName, int userLevel, string comment, string id, long helptime, MonsterInfo leadercharacter)
    {
        UId = uid;
        UserName = userName;
        UserLevel.Value = userLevel;
        Comment = comment;
        Id = id;
        LeaderCharacter = leadercharacter;
        Help_Time = helptime;
    }
}
