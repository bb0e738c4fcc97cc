using UnityEngine;

public class ChannelManager : MonoBehaviour
{
	static ChannelManager instance;

	public static ChannelManager Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// The channel that this build is published on, set on the scene's object.
	/// </summary>
	public string CurrentChannel;

	/// <summary>
	/// The pack that the vehicle selection scene offers.
	/// </summary>
	public string CurrentPackId;

	void Awake()
	{
		instance = this;
	}

	public void QuitGame()
	{
		Application.Quit();
	}
}
