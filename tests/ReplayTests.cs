/*
 * Checks ReplayMetaData.Parse on a metadata dictionary, including the display strings it builds
 * and what happens when keys are missing.
 */
using System.Collections.Generic;
using Xunit;

public class ReplayTests : GameTest
{
	static Dictionary<string, object> Meta()
	{
		return new Dictionary<string, object>
		{
			{ "_id", "r1" }, { "data", "http://replays/r1" }, { "score", 12345 }, { "theme", 0 },
			{ "vehicle", 2 }, { "driver", 0 }, { "costume", 3 },
			{ "user", new Dictionary<string, object> { { "name", "Phil" } } },
		};
	}

	[Fact]
	public void ParseFillsTheDisplayData()
	{
		Translation.Load("Online");
		ReplayMetaData replay = new ReplayMetaData();

		replay.Parse(0, Meta());

		// Rank 0 is shown as "1.", and the score 12345 is shown as 12m.
		Assert.Equal("1.", replay.GetRank());
		Assert.Equal("r1", replay.id);
		Assert.Equal("http://replays/r1", replay.dataURL);
		Assert.Equal("Phil", replay.GetName());
		Assert.Equal("12m", replay.GetDistance());
		Assert.Equal("Hornet 3", replay.GetVehicle());
		Assert.Equal("Santa Phil", replay.GetCostume());
		Assert.Equal("中国", replay.GetTheme());

		Dictionary<string, object> meta = Meta();
		meta["theme"] = -1;
		// Rank -1 gives an empty rank, and theme -1 gives the text Random.
		replay.Parse(-1, meta);
		Assert.Equal("Random", replay.GetTheme());
		Assert.Equal("", replay.GetRank());
	}

	[Fact]
	public void MissingKeysThrowOrLeaveTheNameEmpty()
	{
		Dictionary<string, object> meta = Meta();
		meta.Remove("user");
		ReplayMetaData replay = new ReplayMetaData();
		// Without user the name is null, but without score Parse throws KeyNotFoundException.
		replay.Parse(0, meta);
		Assert.Null(replay.GetName());

		meta.Remove("score");
		Assert.Throws<KeyNotFoundException>(() => replay.Parse(0, meta));
	}
}
