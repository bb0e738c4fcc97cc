// Placeholders for outside SDKs that no registry serves and of which nothing is called: SimpleJSON and Google Play
// Games. One type each, so that the game's using lines compile.
namespace SimpleJSON
{
	public class JSONNode
	{
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
	}
}
