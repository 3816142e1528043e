using UnityEngine;

// The mobile car's controls: the left half of the screen is the brake, so brakeInput is 1 while a
// touch is held there, else 0.
public class MobileCarController : CarController 
{
	void Update () 
	{
		brakeInput = 0;

		foreach (Touch touch in Input.touches)
		{
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && touch.position.x < Screen.width / 2)
			{
				brakeInput = 1;
			}
		}
	}
}
