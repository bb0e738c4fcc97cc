/*
 * Holds one leaderboard replay entry parsed from a JSON-style dictionary and formats its fields
 * for display. Vehicle, costume and theme ids are looked up in the shared info sets only when the
 * getters are called.
 */
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;
using System;

public class ReplayMetaData
{
    /// <summary>
    /// A rank of -1 means no rank, and GetRank then returns an empty string.
    /// </summary>
    public int rank = -1;
    public string id;
    public string dataURL;
    private int themeID;
    private int vehicleID;
    private int driverID;
    private int costumeID;
    public string name;
    public float distance;

    public void Parse(int r, Dictionary<string, object> scoreData) {
        rank = r;
        ParseMeta(scoreData);
    }

    public void ParseMeta(Dictionary<string, object> metaData)
    {
        // The keys "_id", "data", "score", "theme", "vehicle", "driver" and "costume" must be
        // present, or the indexer throws; only "user" is optional.
        id = metaData["_id"] as string;
        dataURL = metaData["data"] as string;
        if (metaData.ContainsKey("user"))
        {
            name = (metaData["user"] as Dictionary<string, object>)["name"] as string;
        }
        // The score is divided by 1000 and truncated, so 12345 becomes 12 and GetDistance shows
        // "12m".
        distance = (int)(Convert.ToInt32(metaData["score"]) / 1000f);
        themeID = Convert.ToInt32(metaData["theme"]);
        vehicleID = Convert.ToInt32(metaData["vehicle"]);
        driverID = Convert.ToInt32(metaData["driver"]);
        costumeID = Convert.ToInt32(metaData["costume"]);
    }

    public string GetName()
    {
        return name;
    }

    public string GetDistance ()
    {
        return distance.ToString() + "m";
    }

    public string GetRank ()
    {
        if (rank < 0)
            return string.Empty;
        // Ranks are stored zero-based, so rank 0 shows as "1.".
        return (rank + 1).ToString() + ".";
    }

    public string GetVehicle ()
    {
        VehicleInfo vi = VehicleInfoSet.instance.data[vehicleID];
        return vi.getVehicleName();
    }

    public string GetCostume ()
    {
        CostumeItemInfo ci = CostumeInfoSet.instance.data[costumeID];
        return ci.label;
    }

    public string GetTheme ()
    {
        // A theme id of -1 gives the literal "Random" instead of a translated theme name.
        if (themeID == -1)
            return "Random";
        return Translation.Get(ThemeInfoSet.instance.data[themeID].themeUIname);
    }
}
