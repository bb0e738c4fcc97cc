/*
 * Holds the player's vehicle and a static instance set in Awake. It mutes or unmutes through the
 * listener volume and opens the vehicle selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public const string VEHICLE_SELECTION_SCENE = "VehicleSelection";

	public static GameManager instance;

	/// <summary>
	/// The two flags that the vehicle selection scene reads when it opens.
	/// </summary>
	public static bool showPackOnSelection;
	public static bool returnToRun;

	public Vehicle playerVehicle;

	void Awake()
	{
		instance = this;
	}

	public static void MuteGame()
	{
		AudioListener.volume = 0;
	}

	public static void UnmuteGame()
	{
		AudioListener.volume = 1;
	}

	public void LoadVehicleSelectionScene(bool showPack, bool backToRun)
	{
		showPackOnSelection = showPack;
		returnToRun = backToRun;
		// The static flags are set before the load, so the new scene can read them when it opens.
		SceneManager.LoadScene(VEHICLE_SELECTION_SCENE);
	}
}
