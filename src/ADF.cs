/*
 * Keeps this behaviour's enabled flag in step with a message's boolean argument.
 */
using UnityEngine;

public class ADF : MonoBehaviour {

	void Set_Enable_ADF(bool enable)
	{
		enabled = enable;
	}
}
