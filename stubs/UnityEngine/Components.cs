// Stand-in for Unity's animation, physics and audio components. Nothing is animated, simulated or heard: each keeps
// what it was told so that it can be read, and Physics has no colliders, so a ray hits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Component
	{
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		public string playedState;
		public int playedLayer;
		public float playedTime;
		public readonly List<string> triggers = new List<string>();
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			playedState = stateName;
			playedLayer = layer;
			playedTime = normalizedTime;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		public void SetBool(int id, bool value)
		{
			bools[id] = value;
		}

		public bool GetBool(int id)
		{
			bool value;
			return bools.TryGetValue(id, out value) && value;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Quaternion rotation = Quaternion.identity;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Once Play sets isPlaying, it stays true until Stop, unlike Unity, where isPlaying turns
		/// false when a non-looping clip ends.
		/// </summary>
		public bool isPlaying;
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
