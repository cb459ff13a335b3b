using UnityEngine;

/// <summary>
/// The base of the gimmicks. It registers with the GimmickManager when it wakes and leaves it when
/// destroyed; a hit plays the gimmick collision sound.
/// </summary>
public class GimmickController : MonoBehaviour
{
	static int sCreateCount;

	protected static_gimmick_item _gimmickData;
	protected int mCreateIndex;
	protected int mHitScorePoint;

	bool mTrigger;

	/// <summary>
	/// Sets the collider's trigger mode, where the gimmick has a collider.
	/// </summary>
	public bool Trigger
	{
		get { return mTrigger; }
		set
		{
			mTrigger = value;
			Collider2D col = GetComponent<Collider2D>();
			if (col != null)
				col.isTrigger = value;
		}
	}

	/// <summary>
	/// The gimmick's facing as Euler angles, taken from the placed object.
	/// </summary>
	public Vector3 Direction { get; private set; }

	protected virtual void Awake()
	{
		mCreateIndex = sCreateCount++;
		mHitScorePoint = (int)StaticValues.Values.GimmickHitBaseScore;
		GimmickManager.Add(this);
	}

	protected virtual void OnDestroy()
	{
		GimmickManager.Remove(this);
	}

	protected virtual void OnTriggerEnter2D(Collider2D col)
	{
		SingletoneMonobehaviour<SoundManager>.Instance.PlaySound(SOUND_INDEX.se_gimmick_hit);
	}

	public virtual void Initialize(GameObject gimmickObj, static_gimmick_item tableItem)
	{
		_gimmickData = tableItem;
		Direction = gimmickObj.transform.localEulerAngles;
	}
}
