/*
 * When clicked, opens a mailto link to EmailAddress with a preset subject and body.
 */
using UnityEngine;

public class OpenEmailComposer : MonoBehaviour
{
	public string EmailAddress = string.Empty;
	
	public void OnClick()
	{
		Application.OpenURL("mailto:" + EmailAddress + "?subject=Tell us what you think&body=I <b>really</b> like this App!");
	}
}
