/*
 * Fades the car's brake-light flares between a resting brightness of 0.5 and a braking brightness
 * near 1.0, moving 0.1 per frame.
 */
using UnityEngine;

public class BrakeLights : MonoBehaviour 
{
	[HideInInspector]
	public CarController carController;

	public LensFlare[] brakeLights;

	private float startValue;
	private float intensityValue;

	void Start () 
	{
		// The controller is looked up on this same GameObject as a MobileCarController, which must
		// be a CarController for the assignment to compile.
		carController = transform.GetComponent<MobileCarController>();

		startValue = 0.5f;
		intensityValue = startValue;

		for (int i=0; i<brakeLights.Length;i++)
		{
			brakeLights[i].brightness = startValue;
		}
	}
	
	void Update () 
	{
		if(brakeLights[0] && brakeLights[1])
		{
			// Only exact brake inputs of 1 or 0 move the brightness; any value in between leaves
			// it unchanged.
			if(carController.brakeInput == 1)
			{
				// The steps are per frame, not per second, so a higher frame rate makes the fade
				// faster.
				if(intensityValue < startValue + 0.5f)
				{
					intensityValue += 0.1f;

					for (int i=0; i<brakeLights.Length;i++)
					{
						brakeLights[i].brightness = intensityValue;
					}
				}
			}
			else if(carController.brakeInput == 0)
			{
				if(intensityValue > startValue)
				{
					intensityValue -= 0.1f;

					for (int i=0; i<brakeLights.Length;i++)
					{
						brakeLights[i].brightness = intensityValue;
					}
				}
			}
		}
	}
}
