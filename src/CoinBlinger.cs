using UnityEngine;
using UnityEngine.UI;

public class CoinBlinger : MonoBehaviour
{
	public static CoinBlinger instance;

	public RectTransform canvasRect;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Places a bling showing the amount under the canvas, at a position local to it.
	/// </summary>
	public void SpawnBling(Vector3 localPosition, int amount)
	{
		GameObject bling = new GameObject("CoinBling");
		bling.transform.SetParent(canvasRect);
		bling.transform.localPosition = localPosition;
		bling.AddComponent<Text>().text = "+" + amount;
	}
}
