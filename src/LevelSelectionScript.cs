/*
 * Sets up the level-selection screen and gates which levels may be opened. Start resets the notify
 * flag, caches the sound manager and reads the completed level and points through the inherited
 * prefs helpers. It shows the points on the scoreboard, or "0" when they are missing or blank.
 * OnLevelSelected then uses completedLevel, which Start must already have set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class LevelSelectionScript : SharedObject {

	public GameObject patch;
	public Text loaderImage;

	int completedLevel;

	public Text texttt;

	private DontDistroyMan dontDistroyMan;

	// Use this for initialization
	void Start () {

		SetPrefs (Constantss.IsNotify , "0");

		dontDistroyMan = GameObject.Find ("DontDistroyMan").GetComponent<DontDistroyMan> ();

		CameraProject ();

		// A missing or non-numeric value leaves completedLevel at 0, so only level 1 is open.
		int.TryParse (GetPrefs (Constantss.Completed_Level), out completedLevel);
			
		string points = GetPrefs (Constantss.PointsKey);

		if (points != null) {
			if (points.Trim ().Length > 0) {
				GameObject.Find("Canvas/TopPanal/ScoreboardPanal/ScoreText").GetComponent<Text>().text = points;
			} else {
				GameObject.Find("Canvas/TopPanal/ScoreboardPanal/ScoreText").GetComponent<Text>().text = "0";
			}
		} else {
			GameObject.Find("Canvas/TopPanal/ScoreboardPanal/ScoreText").GetComponent<Text>().text = "0";
		}

	}
		
	public void OnLevelSelected(int level){
		dontDistroyMan.PlayButtonClickSound (GetPrefs (Constantss.SoundEnableKey) == "1");
		// Example: with completedLevel 3, levels up to 4 load. Level 5 only plays the click sound
		// and is otherwise ignored.
		if (level <= completedLevel + 1) {
			SetPrefs (Constantss.Selected_Level, level + "");
			SetPrefs (Constantss.CrrntLKey, level + "");

			SceneManager.LoadScene("scene_one");
		}
	}

	private void SetText(string msg){
	}
}
