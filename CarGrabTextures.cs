/*
 * Gives every listed renderer the same texture, picked at random once in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class CarGrabTextures : MonoBehaviour
{
	private int randmaterial;
	public Texture2D[] MyMaterial;
	public Renderer[] MyBody;

	public virtual void Awake(){
		// The integer Range excludes its upper bound, so the index is 0 to 11 and MyMaterial needs
		// at least 12 entries.
		randmaterial = UnityEngine.Random.Range(0, 12);
        foreach (Renderer body in MyBody) 
        {  
            body.material.mainTexture = MyMaterial[randmaterial];
        }
	}

}
