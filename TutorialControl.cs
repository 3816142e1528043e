/*
 * Runs a tutorial as a chain of panels. If the TutorialDone key exists, the game controller starts
 * at once. Otherwise the left panel shows, and TouchHandLeft, TouchHandRight, Weapons and
 * GateTimer each hide one panel and show the next. GateTimer finally starts the game and stores
 * the key.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {

	public GameObject LeftSideCont;
	public GameObject RightSideCont;
	public GameObject GateTimerCont;
	public GameObject GameController;
	public GameObject WeaponsCont;
	void Awake(){

		if (PlayerPrefs.HasKey ("TutorialDone")) {
			GameController.SetActive (true);
		} else {
			NGUITools.SetActive (LeftSideCont, true);
		}
	}

	void GateTimer(){
		NGUITools.SetActive (GateTimerCont, false);
		GameController.SetActive (true);
		// Only the key's presence is checked, so the stored 0 still marks the tutorial done.
		PlayerPrefs.SetInt ("TutorialDone", 0);
	}

	void TouchHandRight(){
		NGUITools.SetActive (RightSideCont, false);
		NGUITools.SetActive (WeaponsCont, true);

	}

	void TouchHandLeft(){
		NGUITools.SetActive (RightSideCont, true);
		NGUITools.SetActive (LeftSideCont, false);

	}

	void Weapons(){
		NGUITools.SetActive (GateTimerCont, true);
		NGUITools.SetActive (WeaponsCont, false);
	}
}
