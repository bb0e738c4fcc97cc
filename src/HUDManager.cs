/*
 * Exposes the scene's HUD component through a static instance set in Awake.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
	public static HUDManager instance;

	void Awake()
	{
		instance = this;
	}
}
