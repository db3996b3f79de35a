/*
 * Handles a click on a level image by reading the level number and action from this GameObject's
 * name, in the form "number,.../action". When the action is "unlock", it maps the number to a tier
 * and a level within that tier and stores both, plus a random scene number, in PlayerPrefs. It
 * then shows the loader and loads "scene_one".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Text;

public class ImgClickAction : MonoBehaviour,IPointerClickHandler {

	DontDistroyMan dontDistroyMan;

	void Start(){
		dontDistroyMan = GameObject.Find ("DontDistroyMan").GetComponent<DontDistroyMan> ();
	}

	public void OnPointerClick(PointerEventData eventData){
		// The click sound plays only when the stored sound setting is exactly "1".
		dontDistroyMan.PlayButtonClickSound (PlayerPrefs.GetString (Constantss.SoundEnableKey) == "1");
		OnLevelSelected (name.Trim ());
	}

	void OnLevelSelected(string level){
		int which = -1; // 1-5 simple 6-10 medium 11-15 complex
		int levelInTier = -1;
		// Example: name "7,x/unlock" gives which 7 and action "unlock". If the parse fails,
		// TryParse sets which to 0, so no tier matches and both tier and levelInTier are stored as
		// "-1".
		Int32.TryParse (level.Substring(0,level.IndexOf(",")),out which);
		string action = level.Substring (level.IndexOf ("/") + 1);

		if (action == "unlock") {
			StartCoroutine (ShowLoader ());

			int tier = -1;

			if (which >= 11 && which <= 15) {
				tier = 3;
				levelInTier = which - 10;
			} else if (which >= 6 && which <= 10) {
				tier = 2;
				levelInTier = which - 5;
			} else if (which >= 1 && which <= 5) {
				tier = 1;
				levelInTier = which;
			}

			PlayerPrefs.SetString (Constantss.Selected_TypeOfGameComplexity, tier+"");
			PlayerPrefs.SetString (Constantss.Selected_Level, levelInTier+"");
			PlayerPrefs.SetString (Constantss.CrrntLKey, levelInTier+"");
			// The integer overload of Random.Range excludes its upper bound, so this stores a
			// scene number from 1 to 5.
			PlayerPrefs.SetString (Constantss.Selected_Scene_No, UnityEngine.Random.Range(1,6)+"");


			StartCoroutine (LoadRace ());
		}
	}

	IEnumerator LoadRace(){
		// This short real-time delay lets the loader shown by ShowLoader be drawn before the scene
		// load starts.
		yield return new WaitForSecondsRealtime (0.05f);
		SceneManager.LoadScene("scene_one");
	}

	IEnumerator ShowLoader(){
		// ShowLoader and LoadRace start in the same frame. Waiting until the end of the frame
		// activates the loader before LoadRace's 0.05-second delay ends.
		yield return new WaitForEndOfFrame ();

		GameObject scriptHolder = GameObject.Find ("ThisScript");
		LevelSelectionScript levelSelectionScript = scriptHolder.GetComponent<LevelSelectionScript> ();
		levelSelectionScript.loaderImage.gameObject.SetActive (true);
		levelSelectionScript.patch.SetActive (true);
	}
}
