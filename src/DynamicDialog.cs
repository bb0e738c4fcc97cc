using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog built at run time on the dialog object given: its "Title" and "Message" texts, and one button a label,
/// "Button0", "Button1" and so on, each with its label's Text.
/// </summary>
public class DynamicDialog
{
	Transform dialog;

	public DynamicDialog(Transform dialog)
	{
		this.dialog = dialog;
	}

	/// <summary>
	/// Pressing button i closes the dialog and calls onResult(i).
	/// </summary>
	public void Show(string title, string message, Action<int> onResult, string[] buttonLabels)
	{
		dialog.Find("Title").GetComponent<Text>().text = title;
		dialog.Find("Message").GetComponent<Text>().text = message;
		for (int i = 0; i < buttonLabels.Length; i++)
		{
			int result = i;
			Transform button = dialog.Find("Button" + i);
			button.GetComponent<Text>().text = buttonLabels[i];
			button.GetComponent<Button>().onClick.RemoveAllListeners();
			button.GetComponent<Button>().onClick.AddListener(() =>
			{
				dialog.gameObject.SetActive(false);
				onResult(result);
			});
		}
		dialog.gameObject.SetActive(true);
	}
}
