/*
 * Each physics step, pushes every Rigidbody inside this trigger with coefficient × (wind velocity
 * − body velocity), drawing it toward the wind's speed.
 */
using UnityEngine;

public class Wind : MonoBehaviour
{
    /// <summary>空気抵抗の係数</summary>
    [HideInInspector]
    public float coefficient;

	/// <summary>風速</summary>
	[HideInInspector]
	public Vector3 velocity;

	void OnTriggerStay(Collider col) {
		if (col.GetComponent<Rigidbody>() == null) {
			return;
		}

		Vector3 relativeVelocity = velocity - col.GetComponent<Rigidbody>().velocity;
		col.GetComponent<Rigidbody>().AddForce(coefficient * relativeVelocity);
	}
}
