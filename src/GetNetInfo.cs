/*
 * On Awake, downloads the text at address plus fileName with a coroutine and puts the response
 * body into the Text component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GetNetInfo : MonoBehaviour
{
	public Text text;

	public string address;
	public string fileName;

	public void Awake()
	{
		StartCoroutine(_GetAText());
	}

	// Use this for initialization
	void Start()
	{

	}

	IEnumerator _GetAText()
	{

		// The URL is plain concatenation, so address must carry any separator before fileName.
		UnityWebRequest www = UnityWebRequest.Get(address + fileName);
		yield return www.SendWebRequest();

		// The body is assigned without checking the request result.
		text.text = www.downloadHandler.text;
		www.Dispose();
	}
}
