using UnityEngine;

public class TalkingDataManager : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Resuming starts a session tagged with the current channel; pausing stops it.
		if (!pauseStatus) //继续
		{
			TalkingDataPlugin.SessionStarted("YOUR_TALKINGDATA_APP_ID", ChannelManager.Instance.CurrentChannel);
		}
		else
		{
			TalkingDataPlugin.SessionStoped();
		}
	}
}
