/*
 * Deactivates its own GameObject when self is true; otherwise it deactivates theObject, which is
 * ignored in the first case.
 */
using UnityEngine;

public class AE_DisableObject : MonoBehaviour
{
	public GameObject theObject;
	public bool self = true;

	public void DisableObject()
	{
		if (self)
			gameObject.SetActive(false);
		else
			theObject.SetActive(false);
	}
}
