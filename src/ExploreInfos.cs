/*
 * Keeps explore records in a list and in a dictionary keyed by Explore_Uid. Add writes to both; if
 * a uid is already present, the record still goes into the list but the dictionary skips it and
 * logs an error. RefreshData rebuilds the dictionary from the list and then raises OnChangeEvent.
 * Check_Explore scans the dictionary for records in state 1 or 2 that include the given character.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ST_Debug;

public class ExploreInfos
{
    List<ExploreInfo> _infos = new List<ExploreInfo>();
    Dictionary<int, ExploreInfo> _dictionary = new Dictionary<int, ExploreInfo>();

    public event System.Action OnChangeEvent;
    public ReadOnlyCollection<ExploreInfo> List { get { return _infos.AsReadOnly(); } }

    public void Clear()
    {
        _infos.Clear();
        _dictionary.Clear();
    }

	public void Explore_State(int id,int state)
    {
        // Uses the indexer, so an id that is not present throws, unlike GetData, which returns
        // null.
        _dictionary[id].Explore_State.Value = state;
    }

    public void Add(ExploreInfo explore_info)
    {
        _infos.Add(explore_info);

        AddToDictionary(explore_info);
    }

    public void Remove(ExploreInfo explore_info)
    {
        _infos.Remove(explore_info);

        _dictionary.Remove(explore_info.Explore_Uid.Value);
    }

    public ExploreInfo GetData(int explore_id)
    {
        if (true == _dictionary.ContainsKey(explore_id))
        {
            return _dictionary[explore_id];
        }
        else
        {
            return null;
        }
    }

    public void RefreshData()
    {
        _dictionary.Clear();

        foreach (ExploreInfo info in _infos)
        {
            AddToDictionary(info);
        }

        Util.Invoke(OnChangeEvent);
    }

    void AddToDictionary(ExploreInfo explore_info)
    {
        if (true == _dictionary.ContainsKey(explore_info.Explore_Uid.Value))
        {
            JJDebug.LogError("Same Explore UId " + explore_info.Explore_Uid.Value);
            return;
        }

        _dictionary.Add(explore_info.Explore_Uid.Value, explore_info);
    }
    /// <summary>
    /// 해당 캐릭터 탐색종료했는지 체크
    /// </summary>
    /// <param name="characteruid">체크할 케릭터 번호</param>
    public bool Check_Explore(ulong characteruid)
    {
        //진행중 && 완료
        foreach (var item in _dictionary)
        {
            if(item.Value.Explore_State.Value == 1 || item.Value.Explore_State.Value == 2)
            {
                if(item.Value.Explore_Character.Contains(characteruid) == true)
                    return true;
            }
        }
        return false;
    }
}
