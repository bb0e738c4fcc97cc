/*
 * Links a vehicle to its comXForm, rigidbody, driver and ability manager, and lists its abilities;
 * Crash sets crashed.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
	public enum Ability
	{
		Armor,
		LMG,
		Missiles,
		Shield
	}

	public Transform comXForm;
	public Rigidbody rBody;
	public Driver myDriver;
	public AbilityManager abilityManager;
	public bool crashed;
	public bool bGhost;

	public void Crash(Vector3 position, Quaternion rotation, bool explode, bool byHazard)
	{
		crashed = true;
	}
}
