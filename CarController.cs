using UnityEngine;

// What BrakeLights reads of a car: 1 while braking, 0 otherwise.
public class CarController : MonoBehaviour 
{
	public float brakeInput;
}
