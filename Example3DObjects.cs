/*
 * Lays a row of objects along X, driven by one full-screen swipe control. The row slides so the
 * object at the current index sits at minXPos and is raised.
 */
using System;

[System.Serializable]
public class Example3DObjects : UnityEngine.MonoBehaviour
{
	public SwipeControl swipeCtrl;
	public UnityEngine.Transform[] obj = new UnityEngine.Transform[0];
	public float minXPos;
	public float maxXPos = 115;
	private float xDist;
	private float xDistFactor;
	private float swipeSmoothFactor = 1;
	private float rememberYPos;
	public void Start()
	{
		xDist = maxXPos - minXPos;
		xDistFactor = 1 / xDist;
		if (!swipeCtrl)
			swipeCtrl = gameObject.AddComponent<SwipeControl>();
		swipeCtrl.skipAutoSetup = true;
		swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
		// Values run from 0 to the last index. currentValue starts at the last index and
		// startValue at the rounded middle, e.g. 2 for five objects.
		swipeCtrl.maxValue = obj.Length - 1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = UnityEngine.Mathf.RoundToInt(swipeCtrl.maxValue * 0.5f);
		swipeCtrl.partWidth = UnityEngine.Screen.width / swipeCtrl.maxValue;
		swipeCtrl.Setup();
		swipeSmoothFactor = 1 / swipeCtrl.maxValue;
		// obj needs at least one entry, since obj[0] is read here.
		rememberYPos = obj[0].position.y;
	}
	public void Update()
	{
		for (int i = 0; i < obj.Length; i++)
		{
			// Each object's offset from minXPos is (i - smoothValue) * xDist * swipeSmoothFactor,
			// so the object whose index equals smoothValue lands on minXPos.
			float newX = minXPos + (i * (xDist * swipeSmoothFactor)) - (swipeCtrl.smoothValue * swipeSmoothFactor * xDist);
			UnityEngine.Vector3 currentPos = obj[i].position;
			currentPos.x = newX;
			obj[i].position = currentPos;
			// Height falls off linearly with distance from smoothValue. At 1.4, object 1 gets y
			// 0.6, object 2 gets 0.4 and object 0 gets 0.
			float newY = 1 * (1 - UnityEngine.Mathf.Clamp(UnityEngine.Mathf.Abs(i - swipeCtrl.smoothValue), 0, 1));
			currentPos = obj[i].position;
			currentPos.y = newY;
			obj[i].position = currentPos;
		}
	}
}
