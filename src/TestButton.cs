using UnityEngine;

public class TestButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void GoBuyPack()
	{
		// Selects the novice pack before vehicle selection loads.
		ChannelManager.Instance.CurrentPackId = "pack.novice";
		GameManager.instance.LoadVehicleSelectionScene(true, false);
	}
}
