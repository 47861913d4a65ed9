/*
 * Sets a swipe detector over the whole screen and logs the direction of each swipe.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour {
	void Start () {
			UISwipeDetector detector = UISwipeDetector.create(new Rect(0,0,Screen.width,Screen.height),1);
			detector.onSwipe += detectedSwipe;
	}

	void detectedSwipe( UISwipeDetector sender, SwipeDirection direction )
	{
		Debug.Log("swipe direction: " + direction);
	}

}
