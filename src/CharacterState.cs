/*
 * Lists character movement states; the value 2 is not assigned, so Running is 3.
 */
using UnityEngine;

public enum CharacterState
{
	Idle = 0,
	Walking = 1,
	Running = 3,
	Jumping = 4,
	Airkicking = 5,
}
