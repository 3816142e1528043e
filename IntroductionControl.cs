/*
 * Shows the intro scene for WaitTime seconds, 2 by default, then starts loading the scene named
 * Menu asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroductionControl : MonoBehaviour{
	public AudioClip click;
	public float WaitTime = 2;

	public void Awake () {
		
	}

	public void Start () {
		StartCoroutine( loadmenuinfive () );
	}

	public IEnumerator loadmenuinfive (){
		yield return new WaitForSeconds (WaitTime);
		Application.LoadLevelAsync("Menu");
		
	}

	public void Main () {
	}

}
