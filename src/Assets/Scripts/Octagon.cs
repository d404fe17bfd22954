using UnityEngine;

/// <summary>
/// Only the presence of this component counts: a clicked collider with it advances the level.
/// </summary>
public class Octagon : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
