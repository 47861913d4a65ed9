/*
 * Its click handler turns this view off and the next one on.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour {

	public GameObject goNextPage;

	void GoButtonClick()
	{
		gameObject.SetActiveRecursively(false);
		goNextPage.SetActiveRecursively(true);
	}
}
