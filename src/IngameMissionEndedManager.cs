/*
 * Shows the end-of-mission report text with a main menu button and a rate button. Start builds the
 * UI and OnEnable and OnDisable toggle it. The report text is kept in a field so it can be written
 * back on each enable.
 */
using UnityEngine;

public class IngameMissionEndedManager : MonoBehaviour {
	
	UIButton btnMainMenu;
	UIButton btnRateIt;
	private UIText text;
	public UIToolkit kitchenSinkToolkit;
	public UIToolkit mainMenuToolkit;
	public UIToolkit textToolkit;
	
	private UITextInstance 	textReport ;
	private string killReport = "MISSION FAILED\n\n* 5 x Machine gun(s) destroyed\n* 10 x RPG(s) destroyed";
	// Use this for initialization
	void Start () {
		drawGUI();
	}
	
	void OnEnable()
	{
		if(btnMainMenu != null)
			btnMainMenu.hidden = false;
		if(btnRateIt != null)
			btnRateIt.hidden = false;
		// On the first activation this runs before Start, so textReport is still null and the
		// report first appears on a later enable or through UpdateKillReport.
		if(textReport != null && textReport.text != null)
			textReport.text = killReport;
	
	}
	
	void drawGUI()
	{
		text = new UIText(textToolkit, "prototype", "prototype.png");
		text.wrapMode = UITextLineWrapMode.MinimumLength;
		text.lineWrapWidth = 1500;
		// Starts empty and red; OnEnable or UpdateKillReport fills it.
		textReport = text.addTextInstance( string.Empty , UIRelative.xPercentFrom(UIxAnchor.Left, 0.3f) , UIRelative.yPercentFrom(UIyAnchor.Top, 0.2f) , 0.5f,0,Color.red );
		btnMainMenu = UIButton.create(mainMenuToolkit , "btnMainMenu.png" , "btnMainMenu_pressed.png" , 0 , 0 );
		btnMainMenu.positionFromTopLeft(0.75f,0.55f);
		btnMainMenu.onTouchUpInside += onButtonTouched;
		
		btnRateIt = UIContinuousButton.create(mainMenuToolkit , "btnRateNow.png" , "btnRateNow_pressed.png" , 0 , 0 );
		btnRateIt.positionFromTopLeft(0.75f,0.15f);
		btnRateIt.onTouchUpInside += onButtonTouched;
	
	}
	
	void OnDisable()
	{
		if(btnMainMenu != null)
			btnMainMenu.hidden = true;
		if(btnRateIt != null)
			btnRateIt.hidden = true;
	
	}
	
	void onButtonTouched (UIButton sender)
	{
		if(sender == btnMainMenu)
		{
			Debug.Log("Reload Scene");
			// Asks a parent object to reload the scene.
			SendMessageUpwards("reload_scene_Event");
		}
			
		if(sender == btnRateIt)
		{
			// Opens the store page for iPhone or Android; on any other platform the button does
			// nothing.
			switch(Application.platform )
			{
				case RuntimePlatform.IPhonePlayer:
					Application.OpenURL("http://itunes.apple.com/us/app/gunship3d/idYOUR_APP_ID?mt=8#");break;
				case RuntimePlatform.Android:
					Application.OpenURL("market://details?id=com.example.gunship3d_android");break;	
			}
		}
	}
	
	public void UpdateKillReport( string Report)
	{
		// Kept in killReport as well, so the report survives being disabled and enabled again.
		// textReport must already exist, so this may only be called after Start.
		killReport = Report;
		textReport.text = Report;
		
	}
}
