using System;
using UnityEngine;

/// <summary>
/// Turns a horizontal drag inside a GUI rect into a value that steps from 0 to maxValue, one step for
/// every partWidth pixels dragged (dragging left goes to the next value).
/// </summary>
[Serializable]
public class SwipeControl : MonoBehaviour
{
	public bool skipAutoSetup;
	public bool clickEdgeToSwitch = true;
	public float maxValue;
	public float currentValue;
	public float startValue;
	public float partWidth;
	// Eases toward currentValue every frame.
	public float smoothValue;
	// The GUI matrix the examples draw in: its origin is the screen's centre.
	public Matrix4x4 matrix = Matrix4x4.identity;
	private Rect mouseRect;
	private Rect leftEdgeRect;
	private Rect rightEdgeRect;
	private bool dragging;
	private Vector2 dragStart;
	private float dragStartValue;
	// Set up by itself, the control swipes the whole screen.
	public void Start()
	{
		if (!skipAutoSetup)
		{
			SetMouseRect(new Rect(0, 0, Screen.width, Screen.height));
			CalculateEdgeRectsFromMouseRect();
			Setup();
		}
	}
	public void SetMouseRect(Rect r)
	{
		mouseRect = r;
	}
	// A tenth of the mouse rect at each side switches on a click.
	public void CalculateEdgeRectsFromMouseRect()
	{
		leftEdgeRect = new Rect(mouseRect.x, mouseRect.y, mouseRect.width * 0.1f, mouseRect.height);
		rightEdgeRect = new Rect(mouseRect.xMax - mouseRect.width * 0.1f, mouseRect.y, mouseRect.width * 0.1f, mouseRect.height);
	}
	// smoothValue eases from the value the caller left in currentValue to startValue.
	public void Setup()
	{
		smoothValue = currentValue;
		currentValue = startValue;
		matrix = Matrix4x4.TRS(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0), Quaternion.identity, Vector3.one);
	}
	public void Update()
	{
		// The first touch, else the mouse; GUI y grows downward.
		bool touching = Input.touchCount > 0;
		Vector2 pos = touching ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
		pos.y = Screen.height - pos.y;
		bool down = touching ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
		bool up = touching ? Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled : Input.GetMouseButtonUp(0);
		if (down && mouseRect.Contains(pos))
		{
			dragging = true;
			dragStart = pos;
			dragStartValue = currentValue;
		}
		if (dragging)
		{
			int steps = (int)((dragStart.x - pos.x) / partWidth);
			currentValue = Mathf.Clamp(dragStartValue + steps, 0, maxValue);
			if (up)
			{
				dragging = false;
				if (clickEdgeToSwitch && leftEdgeRect.Contains(dragStart) && leftEdgeRect.Contains(pos))
					currentValue = Mathf.Max(0, currentValue - 1);
				if (clickEdgeToSwitch && rightEdgeRect.Contains(dragStart) && rightEdgeRect.Contains(pos))
					currentValue = Mathf.Min(maxValue, currentValue + 1);
			}
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, Time.deltaTime * 10);
	}
}
