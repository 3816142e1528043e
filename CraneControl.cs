using System;
using UnityEngine;
[Serializable]
public class CraneControl : MonoBehaviour
{
	
	
	
	
	/// <summary>
	/// Schedules the object's own destruction 7 seconds after it starts.
	/// </summary>
	public virtual void Start(){
		Destroy(gameObject, 7);
		
		
	}

	
}
