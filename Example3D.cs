/*
 * Places one screen strip per swipe control around where that control's object appears on screen,
 * and hands the strip and its settings to the control. Update then turns each object by its
 * control's value.
 */
using System;
using System.Collections;

[System.Serializable]
public class Example3D : UnityEngine.MonoBehaviour
{
	public SwipeControl[] swipeCtrl;
	private UnityEngine.Rect[] mouseRect;
	public IEnumerator Start()
	{
		mouseRect = new UnityEngine.Rect[swipeCtrl.Length];
		for (int i = 0; i < swipeCtrl.Length; i++)
		{
			UnityEngine.Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(swipeCtrl[i].transform.position);
			// GUI rects measure y from the top, so the screen y is flipped. For example, a point
			// at y 400 on a 600-high screen gets 200.
			mouseRect[i] = new UnityEngine.Rect(screenPos.x, UnityEngine.Screen.height - screenPos.y, 0, 0);
		}
		for (int i = 0; i < swipeCtrl.Length; i++)
		{
			// Each strip reaches down to the next control's y. The last strip copies the previous
			// height, and a lone control gets the full screen height.
			if (swipeCtrl.Length > (i + 1))
				mouseRect[i].height = (mouseRect[i + 1].y - mouseRect[i].y);
			else
				if ((i - 1) >= 0)
				mouseRect[i].height = mouseRect[i - 1].height;
			else
				mouseRect[i].height = UnityEngine.Screen.height;
			mouseRect[i].width = UnityEngine.Screen.width;
		}
		yield return new UnityEngine.WaitForSeconds(0.5f);
		for (int i = 0; i < swipeCtrl.Length; i++)
		{
			// The strip is centered on the point, and x is clamped to 1 when centering would push
			// it left of the screen.
			mouseRect[i].x = mouseRect[i].x - (mouseRect[i].width * 0.5f);
			if (!(mouseRect[i].x >= 0))
				mouseRect[i].x = 1;
			if (!(mouseRect[i].width <= UnityEngine.Screen.width))
				mouseRect[i].width = UnityEngine.Screen.width - 2;
			mouseRect[i].y = mouseRect[i].y - (mouseRect[i].height * 0.5f);
			swipeCtrl[i].partWidth = UnityEngine.Screen.width * 0.3f;
			swipeCtrl[i].maxValue = 10;
			swipeCtrl[i].SetMouseRect(mouseRect[i]);
			swipeCtrl[i].CalculateEdgeRectsFromMouseRect();
			swipeCtrl[i].Setup();
		}
	}
	public void Update()
	{
		for (int i = 0; i < swipeCtrl.Length; i++)
		{
			// One unit of smoothValue turns the object 90 degrees about Y.
			float yRot = swipeCtrl[i].smoothValue * 90;
			UnityEngine.Vector3 currentRot = swipeCtrl[i].transform.eulerAngles;
			currentRot.y = yRot;
			swipeCtrl[i].transform.eulerAngles = currentRot;
		}
	}
}
