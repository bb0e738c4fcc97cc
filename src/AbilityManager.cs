/*
 * Keeps a list of active vehicle abilities and tells whether one is in it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbilityManager : MonoBehaviour
{
	public List<Vehicle.Ability> activeAbilities = new List<Vehicle.Ability>();

	public bool IsAbilityActive(Vehicle.Ability ability)
	{
		return activeAbilities.Contains(ability);
	}
}
