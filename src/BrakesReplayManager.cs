/*
 * Creates one instance on the Global object; later Create calls do nothing.
 */
using UnityEngine;

public class BrakesReplayManager : MonoBehaviour
{
	static BrakesReplayManager instance;

	public static void Create()
	{
		if (!instance)
		{
			instance = Global.instance.gameObject.AddComponent<BrakesReplayManager>();
		}
	}
}
