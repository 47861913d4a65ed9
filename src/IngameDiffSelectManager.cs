/*
 * Shows three difficulty buttons while the game is paused. On a touch it switches to the next
 * object and sends that difficulty's settings to the player spawn hierarchy as messages. Start
 * pauses the game and builds the buttons, and OnEnable and OnDisable show and hide them as this
 * object is toggled. The touch handler unpauses the game once the settings are sent.
 */
using UnityEngine;

public class IngameDiffSelectManager : MonoBehaviour {
	
	UIButton btnEasy;
	UIButton btnHard;
	UIButton btnRealistic;

	public UIToolkit kitchenSinkToolkit;
	public UIToolkit mainMenuToolkit;
	
	UIVerticalPanel	vPanel;
	
	public GameObject goNEXT;
	public GameObject playerSpawnSpot;
	
	/// <summary>
	/// Tuning per difficulty, passed as message arguments; easy has no ammo counts because it turns
	/// on unlimited ammo instead.
	/// </summary>
	public float diff_easy_DamageRate = 0.2f;
	public float diff_hard_DamageRate = 1f;
	public int diff_hard_MachineGunRound = 1000;
	public int diff_hard_Missile = 7;
	public float diff_real_DamageRate = 1f;
	public int diff_real_MachineGunRound = 1000;
	public int diff_real_Missile = 7;
	
	void Start () {
		SendMessageUpwards("GamePause_Event",true);
		
		drawGUI();
	}

	/// <summary>
	/// OnEnable runs before Start on the first activation, when the buttons are still null, hence
	/// the checks.
	/// </summary>
	void OnEnable()
	{
		if(btnEasy != null)
			btnEasy.hidden = false;
		if(btnHard != null)
			btnHard.hidden = false;
		if(btnRealistic != null)
			btnRealistic.hidden = false;

	}

	void drawGUI()
	{		
		btnEasy = UIButton.create(mainMenuToolkit , "btnEasy.png" , "btnEasy_pressed.png" , 0 , 0 );
		// The buttons sit at 0.3, 0.5 and 0.7 of the screen from the top, each centered
		// horizontally.
		btnEasy.positionFromTopLeft(0.3f,0);
		btnEasy.positionCenterX ();
		btnEasy.onTouchUpInside += onButtonTouched;

		btnHard = UIButton.create(mainMenuToolkit , "btnHard.png" , "btnHard_pressed.png" , 0 , 0 );
		btnHard.positionFromTopLeft(0.5f,0);
		btnHard.positionCenterX ();
		btnHard.onTouchUpInside += onButtonTouched;

		btnRealistic = UIButton.create(mainMenuToolkit , "btnRealistic.png" , "btnRealistic_pressed.png" , 0 , 0 );
		btnRealistic.positionFromTopLeft(0.7f,0);
		btnRealistic.positionCenterX ();
		btnRealistic.onTouchUpInside += onButtonTouched;
	}
	
	void OnDisable()
	{
		if(btnEasy != null)
			btnEasy.hidden = true;
		if(btnHard != null)
			btnHard.hidden = true;
		if(btnRealistic != null)
			btnRealistic.hidden = true;

	}

	void onButtonTouched (UIButton sender)
	{
		// Deactivating this object calls OnDisable, which hides the three buttons.
		goNEXT.SetActiveRecursively(true);
		gameObject.SetActiveRecursively(false);
		if(sender == btnEasy)
		{
			// Damage rate, ADF and RADAR messages use the default options, so they expect a
			// receiver under the spawn spot; the ammo messages may go unanswered.
			playerSpawnSpot.BroadcastMessage("Set_LifeControl_DamageRate" , diff_easy_DamageRate);
			playerSpawnSpot.BroadcastMessage("Set_MachineGun_UnlimitedAmmo" , true , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_MissileLauncher_UnlimitedAmmo" , true , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_Enable_ADF" , true);
			playerSpawnSpot.BroadcastMessage("Set_Enable_RADAR" , true);
		}
		else if(sender == btnHard)
		{
			playerSpawnSpot.BroadcastMessage("Set_LifeControl_DamageRate" , diff_hard_DamageRate);
			playerSpawnSpot.BroadcastMessage("Set_MachineGun_Count" , diff_hard_MachineGunRound , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_MissileLauncher_Count" , diff_hard_Missile , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_Enable_ADF" , true);
			playerSpawnSpot.BroadcastMessage("Set_Enable_RADAR" , true);
		}
		else if(sender == btnRealistic)
		{
			// Realistic matches hard except that RADAR is switched off.
			playerSpawnSpot.BroadcastMessage("Set_LifeControl_DamageRate" , diff_real_DamageRate);
			playerSpawnSpot.BroadcastMessage("Set_MachineGun_Count" , diff_real_MachineGunRound , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_MissileLauncher_Count" , diff_real_Missile , SendMessageOptions.DontRequireReceiver);
			playerSpawnSpot.BroadcastMessage("Set_Enable_ADF" , true);
			playerSpawnSpot.BroadcastMessage("Set_Enable_RADAR" , false);
		}
		// Sent after the settings, whichever button fired.
		SendMessageUpwards("GamePause_Event",false);
	}
}
