/*
 * Lets a CharacterController push loose rigidbodies it walks into, and cross-fades to "empuja"
 * when the hit object is named "Box".
 */
using System;
using UnityEngine;

	[Serializable]
	public class pushObjects : MonoBehaviour
	{
		public float pushPower;
		public pushObjects()
		{
			pushPower = 2f;
		}
		public virtual void OnControllerColliderHit(ControllerColliderHit hit)
		{
			Rigidbody body = hit.collider.attachedRigidbody;
			if (body == null || body.isKinematic)
			{
				return;
			}
			// Hits that move downward more steeply than -0.3, such as landing on top of an object,
			// are ignored.
			if (!(hit.moveDirection.y >= -0.3f))
			{
				return;
			}
			// Only the horizontal part of the move is used: a move direction of (1, 0, 0) with
			// pushPower 2 gives a velocity of (2, 0, 0).
			body.velocity = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z) * pushPower;
			if (hit.gameObject.name == "Box")
			{
				animation.CrossFade("empuja");
			}
		}
		public virtual void Main()
		{
		}
	}
