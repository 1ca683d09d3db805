/*
 * Backs buttons on the match pause and result windows. Each instance's statuss value picks an
 * ActionUp branch that either toggles window_owned together with Time.timeScale or loads a scene.
 * Input follows the main menu pattern: touch in Update everywhere and mouse callbacks only off
 * Android. Pause sets timeScale to 0, and each branch that resumes or loads sets it back to 1,
 * since the value otherwise stays in force after a scene load.
 */
using UnityEngine;

/// <summary>
/// Stored by Unity as integers on each button, so reordering these members changes existing
/// buttons' actions.
/// </summary>
public enum statuss
{
	Resume,Pause,Mainmenu,Next,Replay,Next_half
}

public class pause : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioSource btn_sound;
		
	public AudioSource as_Music;

	public statuss btn=statuss.Resume;
	
	public GameObject window_owned;
	
	public void Start()
	{
		// Only the pause button instance sends interstitial_show and starts the music when its
		// scene begins.
		if(btn==statuss.Pause)
		{
			GameObject.Find("admobPrefab").SendMessage("interstitial_show");
			if(PlayerPrefs.GetInt("sound")==1)
				as_Music.Play();
		}
	}
	
	public void play_btn_sound() 
	{
		if(PlayerPrefs.GetInt("sound")==1)
			btn_sound.Play();
	}

	public void Update()
	{
		if (Input.touchCount > 0 )
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
				guiTexture.texture = selectr_texture;
				
					play_btn_sound();
				}
				
				if (touch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(touch.position))
					{
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		
	}
	
	public void OnMouseEnter()
	{
		if(!IsMobile())
		{
			guiTexture.texture=selectr_texture;
			
						play_btn_sound();
			
		}
	}
	
	public void OnMouseExit()
	{
		if(!IsMobile())
		{
			guiTexture.texture=normal_texture;
		}
	}
	
	public void OnMouseUp()
	{
		if(!IsMobile())
		{
			ActionUp();
		}
	}
	
	public void ActionUp()
	{

		switch (btn) 
		{
			case statuss.Resume:
				Time.timeScale=1;
				window_owned.SetActive(false);
				break;
			
			case statuss.Pause:
				// Pausing is refused once is_game_over is nonzero.
				if(PlayerPrefs.GetInt("is_game_over")==0)
				{
					window_owned.SetActive(true);
					Time.timeScale=0;
				}
				break;
			
			case statuss.Mainmenu:
				PlayerPrefs.SetInt("is_match_start",1);
				Time.timeScale=1;
				Application.LoadLevel("mainmenu");
				GameObject.Find("admobPrefab").SendMessage("interstitial_show");
			
				break;
			
			case statuss.Next:
				Time.timeScale=1;
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("tounament_2");
				GameObject.Find("admobPrefab").SendMessage("hide_ads");
				break;
			
			case statuss.Next_half:
				// The only branch that stores is_match_start as 0; it also clears is_game_over
				// before Basket_Match reloads.
				PlayerPrefs.SetInt("is_game_over",0);
				Time.timeScale=1;
				PlayerPrefs.SetInt("is_match_start",0);
				Application.LoadLevel("Basket_Match");
				GameObject.Find("admobPrefab").SendMessage("interstitial_show");
				break;
	
			case statuss.Replay:
				
			// Quick matches replay in Basket_Match, while a tournament replay returns to
			// tounament_1. The score resets below still run in this call after the load request.
			if(PlayerPrefs.GetInt("is_Quickmatch")==1)
			{
				Time.timeScale=1;
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Basket_Match");
			}
				else
			{
				Time.timeScale=1;
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("tounament_1");
			
			}
				PlayerPrefs.SetInt("score_player",0);
				PlayerPrefs.SetInt("score_opponent",0);
				GameObject.Find("admobPrefab").SendMessage("interstitial_show");
				break;
		}  
	}
	
	public bool IsMobile()
	{
							if(Application.platform== RuntimePlatform.Android)
									return true;
						else
									return false;

	}
}
