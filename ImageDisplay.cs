using System;
using UnityEngine;

/// <summary>
/// Draws an image in a GUI rect, turned by matrixAngle degrees about the rect's centre.
/// </summary>
[Serializable]
public class ImageDisplay : MonoBehaviour
{
	public Texture2D img;
	public Rect rect;
	public float matrixAngle;
	public void OnGUI()
	{
		if (img)
		{
			Matrix4x4 before = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(new Vector3(rect.center.x, rect.center.y, 0), Quaternion.Euler(0, 0, matrixAngle), Vector3.one);
			GUI.DrawTexture(new Rect(-0.5f * rect.width, -0.5f * rect.height, rect.width, rect.height), img);
			GUI.matrix = before;
		}
	}
}
