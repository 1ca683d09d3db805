/*
 * Handles buttons on the match and tournament setup screens, using the same texture swap and
 * touch-or-mouse release pattern as the other button scripts. ActionUp chooses a scene by the
 * instance's Statuss value. The Play_Status branch first calls set_tounament, which draws four
 * distinct opponent numbers and stores them with the tournament keys that mainmenu and next_haf
 * read. The static flag_player_no holds the player's saved flag number and is reloaded in Start
 * and in set_tounament.
 */
using UnityEngine;

public enum Statuss
{
	Play_quick_match,Play_Status,Play_Tmatch,Play_Qmatch,Back,New_tounament
}

public class play_Match : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioSource btn_sound;
	public Statuss btn=Statuss.Play_quick_match;
	
	public GameObject Loaing_window;
	
	static public int flag_player_no;
	
	// Use this for initialization
	public void Start()
	{
		flag_player_no=PlayerPrefs.GetInt("flag_player_no");
	}
	
	/// <summary>
	/// Opponents are drawn from 0 to 7, because Random.Range with int bounds excludes the maximum.
	/// Each draw rejects the player's number and earlier picks; only five of the eight values are
	/// needed, so a free value always remains.
	/// </summary>
	public void set_tounament()
	{
		int player_1=0;
		int player_2=0;
		int player_3=0;
		int player_4=0;
		flag_player_no=PlayerPrefs.GetInt("flag_player_no");
	
		player_1=Random.Range(0,8);
		while(flag_player_no==player_1)
		{
			player_1=Random.Range(0,8);
		}
		
		// player_2 to player_4 start at 0 and are drawn only when 0 clashes. With the player at 3
		// and player_1 at 5, player_2 stays 0 without a draw, while player_3 must redraw because
		// it equals player_2.
		while(flag_player_no==player_2 || player_1==player_2)
		{
			player_2=Random.Range(0,8);
		}
		while(flag_player_no==player_3 || player_3==player_1 || player_3==player_2)
		{
			player_3=Random.Range(0,8);
		}
		while(flag_player_no==player_4 || player_4==player_1 || player_4==player_2 || player_4==player_3)
		{
			player_4=Random.Range(0,8);
		}
		Debug.Log("  p1="+player_1+"  p2="+player_2+"  p3="+player_3+"  p4="+player_4+"  "+flag_player_no);
	
		// Keys group_t_0 to group_t_3 hold the four opponents in draw order.
		PlayerPrefs.SetInt("group_t_"+0,player_1);
		PlayerPrefs.SetInt("group_t_"+1,player_2);
		PlayerPrefs.SetInt("group_t_"+2,player_3);
		PlayerPrefs.SetInt("group_t_"+3,player_4);
		
		// Marks the group as set and restarts progress, so mainmenu's tournament buttons go to
		// tounament_2 until next_haf or New_tounament clears these keys.
		PlayerPrefs.SetInt("is_tounament_team_set",1);
		PlayerPrefs.SetInt("tounament_status",0);
	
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
		// Only an instance set to Play_quick_match quits on Escape.
		if(btn==Statuss.Play_quick_match && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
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
			case Statuss.Play_quick_match:
			
				Loaing_window.SetActive(true);
				Application.LoadLevel("Basket_Match");
				PlayerPrefs.SetInt("is_match_start",1);
			
				break;
			
			case Statuss.Play_Status:
				
				set_tounament();
				Loaing_window.SetActive(true);
				Application.LoadLevel("tounament_2");
				
				break;
			
			case Statuss.Play_Tmatch:
				Loaing_window.SetActive(true);
				PlayerPrefs.SetInt("is_tournament",2);
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Basket_Match");
				
				break;
			
			case Statuss.Play_Qmatch:
				Loaing_window.SetActive(true);
				PlayerPrefs.SetInt("is_tournament",0);
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Basket_Match");
				
				break;
				
			case Statuss.Back:
				Loaing_window.SetActive(true);
				Application.LoadLevel("mainmenu");
				break;
				
			case Statuss.New_tounament:
				
					// Clearing both keys sends the next tournament entry, from here or from
					// mainmenu, back through tounament_1.
					PlayerPrefs.SetInt("is_tounament_team_set",0);
					PlayerPrefs.SetInt("tounament_status",0);
					Application.LoadLevel("tounament_1");
					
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
