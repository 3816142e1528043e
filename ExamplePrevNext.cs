/*
 * Draws Previous and Next buttons in the swipe control's GUI space, each stepping currentValue by
 * one.
 */
using System;

[System.Serializable]
public class ExamplePrevNext : UnityEngine.MonoBehaviour
{
	public SwipeControl swipeCtrl;
	public void Awake()
	{
		if (!swipeCtrl)
			swipeCtrl = GetComponent<SwipeControl>();
	}
	public void OnGUI()
	{
		UnityEngine.GUI.matrix = swipeCtrl.matrix;
		// Each button is greyed out at its end of the range, so button steps stay within 0 to
		// maxValue. GUI.enabled is reset after each button so later controls stay active.
		if (swipeCtrl.currentValue == 0)
			UnityEngine.GUI.enabled = false;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(-150, 95, 80, 30), "Previous"))
			swipeCtrl.currentValue--;
		UnityEngine.GUI.enabled = true;
		if (swipeCtrl.currentValue == swipeCtrl.maxValue)
			UnityEngine.GUI.enabled = false;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(70, 95, 80, 30), "Next"))
			swipeCtrl.currentValue++;
		UnityEngine.GUI.enabled = true;
	}
}
