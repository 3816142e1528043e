/*
 * When clicked, hides PopScorePanel and sends the message allonMenu to ObjectToSendMessageTo.
 */
using UnityEngine;

public class NGUIOnClickCloseMe : MonoBehaviour
{
	public GameObject PopScorePanel;
	public GameObject ObjectToSendMessageTo;
	
	void OnClick()
	{
		NGUITools.SetActive(PopScorePanel, false);
		ObjectToSendMessageTo.SendMessage("allonMenu");
	}
}
