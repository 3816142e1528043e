/*
 * When clicked, sends the method name held in Message to the target object.
 */
using UnityEngine;

public class  NGUIOnClickSendMessageToObject: MonoBehaviour
{
	public GameObject ObjectToSendMessageTo;
	public string Message;
	
	void OnClick()
	{
		// Clicks do nothing while no target is assigned.
		if (ObjectToSendMessageTo != null)
		{
			ObjectToSendMessageTo.SendMessage(Message);
		}
	}
}
