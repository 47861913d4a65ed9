/*
 * Holds the player's damage rate, which a message may replace.
 */
using UnityEngine;

public class LifeControl : MonoBehaviour {

	public float DamageRate = 1f;

	void Set_LifeControl_DamageRate(float rate)
	{
		DamageRate = rate;
	}
}
