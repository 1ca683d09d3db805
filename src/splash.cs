using UnityEngine;

/// <summary>
/// Loads the main menu at once; the splash lasts only for its scene load.
/// </summary>
public class splash : MonoBehaviour {
	
	// Use this for initialization
	public void Start ()
	{
		Application.LoadLevel("mainmenu");
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
}
