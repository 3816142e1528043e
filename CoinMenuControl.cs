/*
 * Spins the object about its local z axis at 100 degrees per second, in the negative direction.
 */
using System;
using UnityEngine;
[Serializable]
public class CoinMenuControl : MonoBehaviour
{
		public virtual void Update(){
		transform.Rotate(Vector3.forward * Time.deltaTime * -100);

	}
}
