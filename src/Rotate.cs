/*
 * Spins the object in place about world axes each frame, either continuously at the set speeds or,
 * in manual mode, from the Horizontal and Vertical input axes.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Rotate : MonoBehaviour
{
	public float xSpeed;

	public float ySpeed;

	public float zSpeed;

	public bool manual;

	public Rotate()
	{
		xSpeed = 1f;
		ySpeed = 1f;
		zSpeed = 1f;
	}

	public virtual void Update()
	{
		if (!manual)
		{
			// xSpeed drives the up axis and ySpeed the right axis; angles are degrees per second,
			// so an xSpeed of 90 makes a quarter turn each second.
			transform.RotateAround(transform.position, Vector3.right, ySpeed * Time.deltaTime);
			transform.RotateAround(transform.position, Vector3.up, xSpeed * Time.deltaTime);
			transform.RotateAround(transform.position, Vector3.forward, zSpeed * Time.deltaTime);
		}
		else
		{
			if (Input.GetAxis("Horizontal") != 0f)
			{
				transform.RotateAround(transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime);
			}
			if (Input.GetAxis("Vertical") != 0f)
			{
				transform.RotateAround(transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed * Time.deltaTime);
			}
		}
	}

	public virtual void Main()
	{
	}
}
