using UnityEngine;

/// <summary>
/// Every costume of the drivers Phil and Anita, from Resources/Costumes. Entries 0 and 1 are the free ones.
/// </summary>
public class CostumeInfoSet
{
	public static readonly CostumeInfoSet instance = JsonUtility.FromJson<CostumeInfoSet>(Resources.Load<TextAsset>("Costumes").text);

	public CostumeItemInfo[] data;
}
