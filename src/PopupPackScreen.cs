using UnityEngine;

public class PopupPackScreen : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnButtonClicked()
	{
		// The pack id must be set before the vehicle selection scene loads.
		ChannelManager.Instance.CurrentPackId = "pack.timelimit";
		GameManager.instance.LoadVehicleSelectionScene(true, false);
	}
}
