/*
 * Keeps friends in a list and in a dictionary keyed by UId. Add writes to both, but when a UId
 * repeats, the dictionary keeps the first entry and logs an error. Remapping rebuilds the
 * dictionary from the list and raises OnChangeEvent. GetData returns null for an unknown uid.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ST_Debug;

public class FriendInfos
{
    List<FriendInfo> _infos = new List<FriendInfo>();
    Dictionary<ulong, FriendInfo> _dictionary = new Dictionary<ulong, FriendInfo>();

    public event System.Action OnChangeEvent;
    public ReadOnlyCollection<FriendInfo> List { get { return _infos.AsReadOnly(); } }

    public void Clear()
    {
        _infos.Clear();
        _dictionary.Clear();
    }

    public void Add(FriendInfo friendInfo)
    {
        _infos.Add(friendInfo);

        AddToDictionary(friendInfo);
    }

    public void Remove(FriendInfo friendInfo)
    {
        _infos.Remove(friendInfo);

        _dictionary.Remove(friendInfo.UId);
    }

    public FriendInfo GetData(ulong friendUid)
    {
        return _dictionary.ContainsKey(friendUid) ? _dictionary[friendUid] : null;
    }

    public void Remapping()
    {
        _dictionary.Clear();

        foreach (FriendInfo info in _infos)
        {
            AddToDictionary(info);
        }

        Util.Invoke(OnChangeEvent);
    }

    void AddToDictionary(FriendInfo friendInfo)
    {
        if (true == _dictionary.ContainsKey(friendInfo.UId))
        {
            JJDebug.LogError("Same Friend UId : " + friendInfo.UId);
            return;
        }

        _dictionary.Add(friendInfo.UId, friendInfo);
    }
}
