/*
 * Holds a driver's physics state: SetPhysicsState keeps the kinematic flag and launch force.
 */
using UnityEngine;

public class Driver : MonoBehaviour
{
	public bool isKinematic;
	public Vector3 launchForce;
	public bool wasRammed;

	public void SetPhysicsState(bool kinematic, Vector3 force, bool ragdoll, bool eject)
	{
		isKinematic = kinematic;
		launchForce = force;
	}
}
