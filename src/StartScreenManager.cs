using Holoville.HOTween.Plugins;
using Holoville.HOTween;
using UnityEngine;

public class StartScreenManager : MonoBehaviour
{
	public GameObject goNextPage;
	UIButton btnStart;


	// Use this for initialization
	void Start ()
	{
		drawIt();
	}


	void OnEnable()
	{
		// Null check needed because Unity calls OnEnable before Start, so the button does not
		// exist yet on the first activation.
		if( btnStart != null )
			btnStart.hidden = false;
	}

	void OnDisable()
	{
		if( btnStart != null )
			btnStart.hidden = true;
	}


	void drawIt()
	{
		// Zero position is a placeholder; the next two calls set the real placement.
		btnStart = UIButton.create( "btnStart.png", "btnStart_pressed.png", 0, 0 );
		btnStart.positionFromBottomLeft( 0.05f, 0.75f );
		btnStart.positionCenterX();
		btnStart.onTouchUpInside += onButtonTouched;
	}

	/**
	 * METHOD onButtonTouched - This is going to kick off the tutorial for the player.
	 */
	void onButtonTouched( UIButton sender )
	{
		// Deactivating this object fires OnDisable, which hides the button along with the screen.
		gameObject.SetActiveRecursively( false );
		goNextPage.SetActiveRecursively( true );
	}
}
