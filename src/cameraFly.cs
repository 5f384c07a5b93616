/*
 * Moves the camera freely: the mouse sets absolute yaw and pitch, with pitch kept between -90 and
 * 90 degrees. The Vertical and Horizontal axes move it along its own forward and right directions.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cameraFly : MonoBehaviour
{
	public float lookSpeed;

	public float moveSpeed;

	public float rotationX;

	public float rotationY;

	public cameraFly()
	{
		lookSpeed = 15f;
		moveSpeed = 15f;
	}

	public virtual void Update()
	{
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		rotationY = Mathf.Clamp(rotationY, -90f, 90f);
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
		transform.position += transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position += transform.right * moveSpeed * Input.GetAxis("Horizontal");
	}

	public virtual void Main()
	{
	}
}
