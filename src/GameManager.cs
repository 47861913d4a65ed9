/*
 * Handles pause and reload messages: pausing stops time, reloading rebuilds the level.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	void GamePause_Event(bool pause)
	{
		Time.timeScale = pause ? 0f : 1f;
	}

	/// <summary>
	/// The next frame rebuilds the current scene from scratch.
	/// </summary>
	void reload_scene_Event()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
