/*
 * Chooses whether InputSystem reads the keyboard (Normal) or relies on calls to its public methods
 * (Mobile).
 */
using UnityEngine;

public enum InputType {
	Normal,
	Mobile
}
