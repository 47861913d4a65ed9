/*
 * Keeps this behaviour's enabled flag in step with a message's boolean argument.
 */
using UnityEngine;

public class RADAR : MonoBehaviour {

	void Set_Enable_RADAR(bool enable)
	{
		enabled = enable;
	}
}
