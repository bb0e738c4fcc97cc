using UnityEngine;

/// <summary>
/// Every vehicle, from Resources/Vehicles. Entry 0 is the free one.
/// </summary>
public class VehicleInfoSet
{
	public static readonly VehicleInfoSet instance = JsonUtility.FromJson<VehicleInfoSet>(Resources.Load<TextAsset>("Vehicles").text);

	public VehicleInfo[] data;
}
