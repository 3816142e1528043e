/*
 * When clicked, opens the address stored in URLAddress with Application.OpenURL.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour
{
	public string URLAddress = string.Empty;
	
	public void OnClick()
	{
		Application.OpenURL(URLAddress);
	}
}
