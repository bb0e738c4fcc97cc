/*
 * Starts a named Animator state at a random or fixed normalized time so copies do not animate in
 * step, and sets the playback speed.
 */
using UnityEngine;

public class AnimationTimeOffset : MonoBehaviour
{
	Animator animator;

	public int layerIndex;
	public float time;
	public string stateName;
	public bool randomTime = true;
	public float playbackSpeed = 1;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start()
	{
		if (randomTime)
		{
			animator.Play(stateName, layerIndex, Random.Range(0f, 1f));
		}
		else
		{
			animator.Play(stateName, layerIndex, time);
		}
		// Speed is set only in Start; later re-enables replay the state but keep the current
		// speed.
		animator.speed = playbackSpeed;
	}

	/// <summary>
	/// On first activation this runs before Start, which then replays the state; on later
	/// re-enables it alone picks the offset.
	/// </summary>
	void OnEnable()
	{
		if (randomTime)
		{
			animator.Play(stateName, layerIndex, Random.Range(0f, 1f));
		}
		else
		{
			animator.Play(stateName, layerIndex, time);
		}
	}
}
