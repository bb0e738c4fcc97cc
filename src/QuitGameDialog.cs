/*
 * Singleton modal dialog that asks whether to quit. Awake registers it and hides it. Confirm quits
 * through ChannelManager, and Cancel calls Dismiss. Dismiss sets the animator's Closed flag when a
 * controller exists, and otherwise hides at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitGameDialog : MonoBehaviour
{
	public GameObject dialog;
	public GameObject dimmer;

	private static QuitGameDialog _instance;

	public static QuitGameDialog Instance { get { return _instance; } }

	private Animator animator;
	private int animId_closed;
	private bool closing;
	private bool _isShowing;

	private void Awake()
	{
		// The most recently awakened dialog becomes the instance, and OnDestroy clears it.
		_instance = this;

		// The dialog starts hidden, so Show is needed to open it.
		gameObject.SetActive(false);
		animator = GetComponent<Animator>();
		animId_closed = Animator.StringToHash("Closed");
	}

	private void OnDestroy()
	{
		_instance = null;
	}

	public void OnButtonConfirmClicked()
	{
		ChannelManager.Instance.QuitGame();
	}

	public void OnButtonCancelClicked()
	{
		Dismiss();
	}

	public void Show()
	{
		// While shown, repeated Show calls do nothing until DisableSelf clears the flag.
		if (_isShowing)
			return;

		gameObject.SetActive(true);
		_isShowing = true;

		if (animator != null)
		{
			animator.SetBool(animId_closed, false);
		}
	}

	private void DisableSelf()
	{
		_isShowing = false;
		gameObject.SetActive(false);
	}

	public void Dismiss()
	{
		closing = true;

		// Without an animator controller there is no close animation, so the dialog hides
		// immediately.
		if (animator != null && animator.runtimeAnimatorController != null)
		{
			animator.SetBool(animId_closed, true);
		}
		else
		{
			DisableSelf();
		}
	}
}
