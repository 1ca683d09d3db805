using UnityEngine;

public class music : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 
	{
		musiconoff();
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	}
	
	/// <summary>
	/// Plays or stops the attached audio from the saved sound setting; 1 means on.
	/// </summary>
	public void musiconoff()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			audio.Play();
		}
		else
			audio.Stop();
	}
	
}
