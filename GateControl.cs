using System;
using UnityEngine;
[Serializable]
public class GateControl : MonoBehaviour
{
	// The closed gate piece; opening hides it.
	public GameObject Door;

	public virtual void Open(){
		Door.SetActive(false);
	}
}
