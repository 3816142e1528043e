/*
 * Only holds a texture array set in the inspector; the file defines no behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class CarTextures : MonoBehaviour
{

	public Texture[] MyMaterial;
}
