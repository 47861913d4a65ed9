/*
 * Pause menu with resume and end-game buttons, shown while this object is active; either touch
 * unpauses the game before acting.
 */
using UnityEngine;

public class IngamePauseMenuManager : MonoBehaviour {

	UIButton btnResume;
	UIButton btnEndGame;

	public UIToolkit kitchenSinkToolkit;
	public UIToolkit mainMenuToolkit;
	public UIToolkit textToolkit;
	
	UIVerticalPanel	vPanel;

	public GameObject goUIInGame;
	public GameObject goUIGamePause;
	// Use this for initialization
	void Start () {
		drawGUI();
		// The buttons stay hidden after creation until the next OnEnable, since OnEnable already
		// ran before Start with nothing to show.
		if(btnEndGame != null)
			btnEndGame.hidden = true;
		if(btnResume != null)
			btnResume.hidden = true;
	}

	void OnEnable()
	{
		if(btnEndGame != null)
			btnEndGame.hidden = false;
		if(btnResume != null)
			btnResume.hidden = false;
	}

	void drawGUI()
	{

		btnResume = UIButton.create(mainMenuToolkit , "btnResume.png" , "btnResume_pressed.png" , 0 , 0 );
		btnResume.positionFromTopLeft(0.3f,0);
		btnResume.positionCenterX ();
		btnResume.onTouchUpInside += onButtonTouched;

		btnEndGame = UIButton.create(mainMenuToolkit , "btnEndGame.png" , "btnEndGame_pressed.png" , 0 , 0 );
		btnEndGame.positionFromTopLeft(0.6f,0);
		btnEndGame.positionCenterX ();
		btnEndGame.onTouchUpInside += onButtonTouched;
	}
	
	void OnDisable()
	{
		if(btnEndGame != null)
			btnEndGame.hidden = true;
		if(btnResume != null)
			btnResume.hidden = true;
	}

	void onButtonTouched (UIButton sender)
	{
		SendMessageUpwards("GamePause_Event",false);
		if(sender == btnResume)
		{
			// Resume reactivates the HUD and deactivates this menu, whose OnDisable hides the
			// buttons.
			goUIInGame.SetActiveRecursively(true);	
			goUIGamePause.SetActiveRecursively(false);
		}
		if(sender == btnEndGame)
		{
			// End game asks a parent object to reload the scene.
			SendMessageUpwards("reload_scene_Event");
		}
	}
}
