/*
 * A component whose only member is a static instance field.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public static InputManager instance;
}
