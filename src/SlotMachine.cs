using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The field-level slot. setProbability picks the prizes of one field-level type as the odds; play spins
/// for SPIN_SECONDS and reports the prize's fieldlevel id through SendMessage.
/// </summary>
public class SlotMachine : MonoBehaviour
{
	public const float SPIN_SECONDS = 2f;

	public new SendEvent.SendMassage SendMessage;

	List<static_fieldlevel_item> mPrizes = new List<static_fieldlevel_item>();

	public void setProbability(int fieldLevelType)
	{
		mPrizes = Singletone<DataTableManager>.Instance.fieldlevel_table_DataTable.List.FindAll(x => x.fieldlevel_type == fieldLevelType);
	}

	public void play()
	{
		StartCoroutine(Spin());
	}

	IEnumerator Spin()
	{
		yield return new WaitForSeconds(SPIN_SECONDS);

		// Weighted by probability_list; with no prizes the result is 0.
		int total = 0;
		foreach (var prize in mPrizes)
			total += prize.probability_list;
		float roll = Random.Range(0f, total);
		int result = 0;
		foreach (var prize in mPrizes)
		{
			result = prize.fieldlevel_id;
			roll -= prize.probability_list;
			if (roll < 0f)
				break;
		}
		if (SendMessage != null)
			SendMessage(result);
	}
}
