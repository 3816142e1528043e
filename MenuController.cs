using UnityEngine;

public class MenuController : MonoBehaviour 
{
	// The menu's buttons: alloff hides them while a panel is open, allonMenu shows them again.
	public GameObject[] MenuButtons;

	void alloff()
	{
		foreach (GameObject button in MenuButtons)
		{
			NGUITools.SetActive(button, false);
		}
	}

	void allonMenu()
	{
		foreach (GameObject button in MenuButtons)
		{
			NGUITools.SetActive(button, true);
		}
	}
}
