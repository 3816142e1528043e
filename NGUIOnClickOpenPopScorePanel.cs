/*
 * When clicked, shows PopScorePanel and sends the message alloff to ObjectToSendMessageTo.
 */
using UnityEngine;

public class NGUIOnClickOpenPopScorePanel : MonoBehaviour
{
	public GameObject PopScorePanel;
	public GameObject ObjectToSendMessageTo;
	
	void OnClick()
	{
		NGUITools.SetActive(PopScorePanel, true);
		ObjectToSendMessageTo.SendMessage("alloff");
	}
}
