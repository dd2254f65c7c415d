/*
 * Spins its object about the z axis at speed degrees per second.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public float speed;

	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
