/*
 * Sends the configured message name to the receiver object through Unity's SendMessage when Send
 * is called.
 */
using UnityEngine;

public class AE_SendMessage : MonoBehaviour
{
	public GameObject reciever;
	public string message;

	public void Send()
	{
		reciever.SendMessage(message);
	}
}
