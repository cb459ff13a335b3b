using UnityEngine;

/// <summary>
/// Runs the tutorial: the view and the controller register here, a next-step request advances
/// UserDataManager.TutorialStepIndex and runs that step, and a skip ends the tutorial.
/// </summary>
public class TutorialManager : SingletoneMonobehaviour<TutorialManager>
{
	public TutorialView InstanceView { get; set; }
	public TutorialController InstanceController { get; set; }

	public void RequestNextTutorial()
	{
		int next = UserDataManager.TutorialStepIndex.Value + 1;
		UserDataManager.TutorialStepIndex.Value = next;
		if (Singletone<DataTableManager>.Instance.tutorial_master_DataTable.GetData(next) != null)
			InstanceController.ExecuteTutorial(next);
	}

	/// <summary>
	/// Moves the step index past the last step, which ends the tutorial.
	/// </summary>
	public void RequestSkip()
	{
		UserDataManager.TutorialStepIndex.Value = UserDataManager.LastTutorialStep() + 1;
	}
}
