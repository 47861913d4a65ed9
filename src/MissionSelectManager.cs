/*
 * Page with back and go buttons in the bottom corners. Go broadcasts GoButtonClick to this object
 * and its children. Back deactivates this page, which hides its buttons through OnDisable, and
 * reactivates prevPage.
 */
using UnityEngine;

public class MissionSelectManager : MonoBehaviour {
	UIButton	btnGo;
	UIButton btnBack;
	public GameObject prevPage;
	// Use this for initialization
	void Start () {
		drawMe ();
	}
	/// <summary>
	/// Null checks cover the first OnEnable, which runs before Start.
	/// </summary>
	void OnEnable()
	{
		if(btnGo != null)
			btnGo.hidden = false;
		if(btnBack != null)
			btnBack.hidden = false;
	}
	void OnDisable()
	{
		if(btnGo != null)
			btnGo.hidden = true;
		if(btnBack != null)
			btnBack.hidden = true;
	}
	void drawMe()
	{
		btnBack = UIButton.create("btnBack.png" , "btnBack_pressed.png" , 0 , 0 );
		btnBack.positionFromBottomLeft(0.01f,0.01f);
		btnBack.onTouchUpInside += onButtonTouched;
		
		btnGo 	= UIButton.create("go.png" , "go_pressed.png" , 0 , 0 );
		btnGo.positionFromBottomRight(0.01f,0.01f);
		btnGo.onTouchUpInside 	+= onButtonTouched;
	}
	void onButtonTouched (UIButton sender)
	{
		if(sender == btnGo)
		{
			BroadcastMessage("GoButtonClick");
		}
		if(sender == btnBack)
		{
			gameObject.SetActiveRecursively(false);
			prevPage.SetActiveRecursively(true);
		}
	}
}
