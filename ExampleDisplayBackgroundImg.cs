/*
 * Draws img as a centered square as tall as the screen. A GUI depth of 100 puts it behind GUI
 * drawn with lower depth.
 */
using System;

[System.Serializable]
public class ExampleDisplayBackgroundImg : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D img;
	public void OnGUI()
	{
		if (img)
		{
			UnityEngine.GUI.depth = 100;
			UnityEngine.Quaternion q = UnityEngine.Quaternion.identity;
			q.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
			UnityEngine.Vector3 pivotPoint = new UnityEngine.Vector3(UnityEngine.Mathf.Round(UnityEngine.Screen.width * 0.5f), UnityEngine.Mathf.Round(UnityEngine.Screen.height * 0.5f), 0);
			UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(pivotPoint, q, UnityEngine.Vector3.one);
			// The GUI matrix moves the origin to the screen center, and this rect is centered on
			// that origin. On an 800x600 screen the square spans x 100 to 700.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(-0.5f * UnityEngine.Screen.height, -0.5f * UnityEngine.Screen.height, UnityEngine.Screen.height * 1, UnityEngine.Screen.height * 1), img);
		}
	}
}
