using UnityEngine;

public class FXManager : MonoBehaviour
{
	public enum FXType
	{
		Dust,
		Explosion,
		Sparks
	}

	public static FXManager instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Places the effect under the manager; its art is a blank placeholder object.
	/// </summary>
	public GameObject CreateFX(FXType type, Vector3 position, Quaternion rotation)
	{
		GameObject fx = new GameObject(type.ToString());
		fx.transform.SetParent(transform);
		fx.transform.position = position;
		fx.transform.rotation = rotation;
		return fx;
	}
}
