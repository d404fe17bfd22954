/*
 * Spins the object about z at RPS turns per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
	public float RPS = 3;
	void Start()
	{
	}

	void Update()
	{
		transform.rotation *= Quaternion.AngleAxis(360*RPS*Time.deltaTime, Vector3.forward);
	}
}
