/*
 * Each frame, after all Update calls, eases this object toward the target's position plus per-axis
 * offsets.
 */
using UnityEngine;
using System;

[Serializable]
public class Follow : MonoBehaviour
{
    /// <summary>
    /// Must be assigned, because LateUpdate reads it every frame.
    /// </summary>
    public Transform target;
    public float smoothTime = 0.3f;
    public float xOffset = 1f;
    public float yOffset = 1f;
    public float zOffset = 1f;


    private Transform thisTransform;
    private Vector3 velocity;

    void Start()
    {
        thisTransform = transform;
    }
    void LateUpdate()
   {
        // The blend factor is deltaTime times smoothTime. At 60 fps that is 0.0167 × 0.3 ≈ 0.005,
        // so about 0.5% of the gap closes per frame, and a larger smoothTime moves faster.
        float newX = Mathf.Lerp(thisTransform.position.x, target.position.x + xOffset, Time.deltaTime * smoothTime);
        thisTransform.position = new Vector3(newX, thisTransform.position.y, thisTransform.position.z);

        float newY = Mathf.Lerp(thisTransform.position.y, target.position.y + yOffset, Time.deltaTime * smoothTime);
        thisTransform.position = new Vector3(thisTransform.position.x, newY, thisTransform.position.z);

        float newZ = Mathf.Lerp(thisTransform.position.z, target.position.z + zOffset, Time.deltaTime * smoothTime);
        thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y, newZ);
   }
}
