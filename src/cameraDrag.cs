/*
 * Orbits the camera around target while the left mouse button is held, then eases it back to where
 * the drag started once the button is released. A press records the offset and rotation from
 * target, and dragging accumulates yaw x and pitch y. Reorient applies x and y to that recorded
 * start pose. On release, x and y are interpolated back to zero over resetTime seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit and reset")]
public class cameraDrag : MonoBehaviour
{
	public Transform target;

	public float xSpeed;

	public float ySpeed;

	public float resetTime;

	private Vector3 startDirection;

	private float x;

	private float y;

	private float endX;

	private float endY;

	private Quaternion startRotation;

	private Quaternion rotation;

	private bool resetting;

	private float resetTimer;

	public cameraDrag()
	{
		xSpeed = 125f;
		ySpeed = 50f;
		resetTime = 1f;
		startDirection = Vector3.zero;
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			if (!resetting && Input.GetMouseButtonUp(0))
			{
				resetting = true;
				endX = x;
				endY = y;
				resetTimer = 0f;
			}
			if (!resetting)
			{
				if (Input.GetMouseButtonDown(0))
				{
					startDirection = transform.position - target.position;
					startRotation = transform.rotation;
					x = 0f;
					y = 0f;
				}
				if (Input.GetMouseButton(0))
				{
					// The 0.02 factor scales mouse deltas, so an xSpeed of 125 turns about 2.5
					// degrees per unit of Mouse X.
					x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
					y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
					Reorient();
				}
			}
			else
			{
				resetTimer += Time.deltaTime;
				float progress = resetTimer / resetTime;
				x = Mathf.LerpAngle(endX, 0f, progress);
				y = Mathf.LerpAngle(endY, 0f, progress);
				Reorient();
				if (!(resetTimer < resetTime))
				{
					resetting = false;
				}
			}
		}
	}

	public virtual void Reorient()
	{
		rotation = Quaternion.Euler(y, x, 0f);
		transform.rotation = rotation * startRotation;
		transform.position = rotation * startDirection + target.position;
	}

	public virtual void Main()
	{
	}
}
