// Stand-in for the TalkingData analytics SDK: no analytics server here. It keeps the session so that it can be read.
public static class TalkingDataPlugin
{
	public static bool sessionActive;
	public static string appId;
	public static string channelId;

	public static void SessionStarted(string appKey, string channel)
	{
		sessionActive = true;
		appId = appKey;
		channelId = channel;
	}

	public static void SessionStoped()
	{
		sessionActive = false;
	}
}
