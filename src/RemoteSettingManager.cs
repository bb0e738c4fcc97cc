/*
 * A persistent singleton that copies Unity Remote Settings values into static fields whenever the
 * settings update. The instance fields mirror those statics.
 */
using UnityEngine;

public class RemoteSettingManager : MonoBehaviour
{
	private static RemoteSettingManager instance;
	public static bool IsShowRewardInterstitial;
	public static int BonusAdReward = 100;
	public static int BonusAdLimit = 10;
	public bool isShowRewardCoinButton;
	public int reward;
	public int limit;

	public bool isShowInterstitial;
	public bool isShowGiftInterstitial;

	public static RemoteSettingManager Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
	}

	// Use this for initialization
	void Start()
	{
		// Values are copied only when Updated fires, so until then the defaults of 100 and 10
		// apply.
		RemoteSettings.Updated += HandleRemoteSettings;
	}

	public void HandleRemoteSettings()
	{
		// A missing key yields false here, while the two integer reads keep their current values
		// as fallback.
		IsShowRewardInterstitial = RemoteSettings.GetBool("IS_SHOW_REWARD_INTERSTITIAL");
		BonusAdReward = RemoteSettings.GetInt("BONUS_AD_REWARD", BonusAdReward);
		BonusAdLimit = RemoteSettings.GetInt("BONUS_AD_LIMIT", BonusAdLimit);

		isShowRewardCoinButton = IsShowRewardInterstitial;
		reward = BonusAdReward;
		limit = BonusAdLimit;
	}
}
