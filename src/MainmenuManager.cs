/*
 * Draws the title image near the top, centered, and activates the first of the target views.
 */
using UnityEngine;

public class MainmenuManager : MonoBehaviour {
	
	public GameObject[] targetViews;

	// Use this for initialization
	void Start () {
			
		UIButton btn = UIButton.create("Title.png" , "Title.png" , 0 , 0 );
		btn.positionFromTopLeft(0.1f,0);
		btn.positionCenterX ();

		targetViews[0].SetActiveRecursively(true);
	}
}
