/*
 * Tests the small components that animation events drive by message name. Each test builds its
 * component through Make, so the fields are set before the object is enabled. It then fires the
 * event with SendMessage and checks the sound, scene objects or saved data that changed. The
 * constructor gives every test an AudioSource with an AudioManager beside it, and the sound checks
 * read that source's oneShots list.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationEventTests : GameTest
{
	AudioSource audio;

	public AnimationEventTests()
	{
		audio = Make<AudioSource>("AudioManager");
		audio.gameObject.AddComponent<AudioManager>();
	}

	[Fact]
	public void TimeOffsetPlaysItsStateOnStartAndEnable()
	{
		GameObject go = new GameObject("Flag");
		// The object stays inactive until every field is set, so enabling it plays the state with
		// these values.
		go.SetActive(false);
		Animator animator = go.AddComponent<Animator>();
		AnimationTimeOffset offset = go.AddComponent<AnimationTimeOffset>();
		offset.stateName = "Wave";
		offset.layerIndex = 1;
		offset.randomTime = false;
		offset.time = 0.3f;
		offset.playbackSpeed = 2;

		go.SetActive(true);
		Assert.Equal("Wave", animator.playedState);
		Assert.Equal(1, animator.playedLayer);
		Assert.Equal(0.3f, animator.playedTime);
		// Speed is checked only after a frame, while the state, layer and time are already in
		// place as soon as the object is enabled.
		Engine.Frame(0.1f);
		Assert.Equal(2, animator.speed);

		// Enabling again replays the state, this time with a random time between 0 and 1 instead
		// of the fixed 0.3.
		offset.randomTime = true;
		go.SetActive(false);
		go.SetActive(true);
		Assert.InRange(animator.playedTime, 0f, 1f);
		Assert.NotEqual(0.3f, animator.playedTime);
	}

	[Fact]
	public void CoinBlingAddsPresentCoinsAndShowsTheBling()
	{
		RectTransform canvas = new GameObject("Canvas").AddComponent<RectTransform>();
		canvas.position = new Vector3(10, 0, 0);
		Make<CoinBlinger>("CoinBlinger", c => c.canvasRect = canvas);
		AE_CoinBling bling = Make<AE_CoinBling>("Present", b => b.blingPos = new GameObject("BlingPos").transform);
		// The bling appears at the marker's position relative to the canvas: (12, 3) minus (10, 0)
		// gives the local (2, 3) asserted below.
		bling.blingPos.position = new Vector3(12, 3, 0);

		// PresetCoins is sent before BlingCoins. After both, the 20 coins are in GameData and
		// saved, and exactly one sound has played.
		bling.gameObject.SendMessage("PresetCoins");
		bling.gameObject.SendMessage("BlingCoins");

		Assert.Equal(20, GameData.coins);
		Assert.Equal(20, PlayerPrefs.GetInt("coins"));
		Transform spawned = canvas.Find("CoinBling");
		Assert.Equal("+20", spawned.GetComponent<Text>().text);
		Assert.Equal(2, spawned.localPosition.x);
		Assert.Equal(3, spawned.localPosition.y);
		Assert.Single(audio.oneShots);
	}

	[Fact]
	public void DisableObjectHidesItselfOrTheOtherObject()
	{
		GameObject other = new GameObject("Other");
		AE_DisableObject disabler = Make<AE_DisableObject>("Disabler", d => d.theObject = other);

		// With self false the other object is hidden and the disabler stays active; with self true
		// the disabler hides itself.
		disabler.self = false;
		disabler.gameObject.SendMessage("DisableObject");
		Assert.False(other.activeSelf);
		Assert.True(disabler.gameObject.activeSelf);

		disabler.self = true;
		disabler.gameObject.SendMessage("DisableObject");
		Assert.False(disabler.gameObject.activeSelf);
	}

	[Fact]
	public void PlayFXPlaysTheSoundPlacesTheEffectAndSendsTheMessage()
	{
		FXManager fxManager = Make<FXManager>("FXManager");
		GameObject receiver = new GameObject("Receiver");
		AE_DisableObject receiverDisabler = receiver.AddComponent<AE_DisableObject>();
		Transform spot = new GameObject("Spot").transform;
		spot.position = new Vector3(1, 2, 3);
		AE_PlayFX playFX = Make<AE_PlayFX>("FX", p =>
		{
			p.sound = AudioManager.SoundType.PresentAwardLarge;
			p.fx = FXManager.FXType.Explosion;
			p.xForm = spot;
			p.objectToMessage = receiver;
			p.message = "DisableObject";
		});

		// One message plays soundEffects[2], puts the explosion at the spot's height of 2 and
		// sends DisableObject to the receiver, which hides itself.
		playFX.gameObject.SendMessage("PlayEffect");

		Assert.Same(AudioManager.instance.soundEffects[2], audio.oneShots[0]);
		Assert.Equal(2, fxManager.transform.Find("Explosion").position.y);
		Assert.False(receiver.activeSelf);
	}

	[Fact]
	public void PlaySoundPlaysItsSound()
	{
		AE_PlaySound playSound = Make<AE_PlaySound>("Sound", p => p.sound = AudioManager.SoundType.PresentAwardSmall);

		playSound.gameObject.SendMessage("PlaySound");

		Assert.Same(AudioManager.instance.soundEffects[0], audio.oneShots[0]);
	}

	[Fact]
	public void SendMessageReachesTheReceiver()
	{
		GameObject receiver = new GameObject("Receiver");
		receiver.AddComponent<AE_DisableObject>();
		AE_SendMessage sender = Make<AE_SendMessage>("Sender", s =>
		{
			s.reciever = receiver;
			s.message = "DisableObject";
		});

		// Send passes the message name to the receiver, whose AE_DisableObject hides it.
		sender.gameObject.SendMessage("Send");

		Assert.False(receiver.activeSelf);
	}
}
