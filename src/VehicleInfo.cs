/// <summary>
/// One vehicle's id, name and special and premium flags, read from JSON.
/// </summary>
[System.Serializable]
public class VehicleInfo
{
	public string id;
	public string name;
	public bool special;
	public bool premium;

	public string getVehicleName()
	{
		return name;
	}
}
