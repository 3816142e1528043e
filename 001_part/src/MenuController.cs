using System;
using UnityEngine;
[Serializable]
public class MenuController : MonoBehaviour
{
	// The menu's buttons: alloff hides them while a panel is open, allonMenu shows them again.
	public GameObject[] MenuButtons;

	public virtual void alloff(){
		foreach (GameObject button in MenuButtons)
			NGUITools.SetActive(button, false);
	}

	public virtual void allonMenu(){
		foreach (GameObject button in MenuButtons)
			NGUITools.SetActive(button, true);
	}
}
