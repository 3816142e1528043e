/*
 * Each frame adds ten units per second of elapsed time to every listed display's matrixAngle.
 */
using System;

[System.Serializable]
public class ExampleRotateMatrixes : UnityEngine.MonoBehaviour
{
	public ImageDisplay[] imgDs = new ImageDisplay[3];
	public void Update()
	{
		foreach (ImageDisplay imgD in imgDs)
		{
			imgD.matrixAngle = imgD.matrixAngle + (UnityEngine.Time.deltaTime * 10);
		}
	}
}
