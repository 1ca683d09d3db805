using UnityEngine;

/// <summary>
/// No behaviour; kept on a scene object.
/// </summary>
public class tounament_set : MonoBehaviour {
	
	
	
	// Use this for initialization
	public void Start () 
	{
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	}
}
