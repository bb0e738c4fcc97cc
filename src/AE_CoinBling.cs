/*
 * Animation-event hooks for a present reward: PresetCoins credits and saves the coins, while
 * BlingCoins only spawns the coin effect and plays the sound.
 */
using UnityEngine;

public class AE_CoinBling : MonoBehaviour
{
	public Transform blingPos;
	public int reward = 20;

	public void PresetCoins()
	{
		GameData.AddPresentCoins(reward);
		GameData.Save();
	}

	public void BlingCoins()
	{
		// The effect spawns over blingPos because its world position is converted into the canvas
		// rect's local space.
		CoinBlinger.instance.SpawnBling(CoinBlinger.instance.canvasRect.InverseTransformPoint(blingPos.position), reward);
		AudioManager.instance.PlaySoundEffect(AudioManager.SoundType.PresentAwardMedium);
	}
}
