/// <summary>
/// One costume's id and label, read by JsonUtility from the Costumes list.
/// </summary>
[System.Serializable]
public class CostumeItemInfo
{
	public string id;
	public string label;

	public string GetId()
	{
		return id;
	}
}
