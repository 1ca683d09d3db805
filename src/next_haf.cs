/*
 * Runs the result screen after a match. Start shows both sides' flags from their saved numbers.
 * winner compares the saved scores and sets the static is_player_winer. manage_window then uses
 * that flag and is_Quickmatch to choose between the next and replay buttons and to advance or
 * reset the tournament. winner has to run before manage_window, because the flag keeps its last
 * value and starts as true.
 */
using UnityEngine;

public class next_haf : MonoBehaviour {
	

	public GUITexture flag_player;
	public GUITexture flag_opponent;
	public Texture2D[] flag_texture;
	public string[] name_flag;
	
	public GUIText text_status;
	
	static public bool is_player_winer=true;
	
	public GameObject gameover_window;
	
	public GameObject next_btn;
	public GameObject replay_btn;
	
	
	// Use this for initialization
	public void Start () 
	{
		// The saved numbers are used directly as array indexes, so they must be below
		// flag_texture's length.
		flag_player.texture=flag_texture[PlayerPrefs.GetInt("flag_player_no")];
		flag_opponent.texture=flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
	
	}
	
	public void winner () 
	{
		if(PlayerPrefs.GetInt("score_player")>PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text=name_flag[PlayerPrefs.GetInt("flag_player_no")]+ "  Is Winer" ;
			is_player_winer=true;
		}
		else if(PlayerPrefs.GetInt("score_player")<PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text=name_flag[PlayerPrefs.GetInt("flag_oplayer_no")]+ "  Is Winer" ;
			is_player_winer=false;
		}
		else 
		{
			// A draw counts as a loss in manage_window's tournament logic.
			text_status.text="WithDraw !" ;
			is_player_winer=false;
		}
	}
	
	public void manage_window () 
	{
		if(PlayerPrefs.GetInt("is_Quickmatch")==1)
		{
			gameover_window.SetActive(true);
			replay_btn.SetActive(true);
			next_btn.SetActive(false);
		}
		else
		{
			if(is_player_winer==true)
			{
				// A win advances tounament_status while it is 0 to 2, so status 2 becomes 3 with a
				// next button. A win at 3 or more ends the tournament and clears both keys.
				if(PlayerPrefs.GetInt("tounament_status")<=2)
				{
					gameover_window.SetActive(true);
					replay_btn.SetActive(false);
					next_btn.SetActive(true);
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status")+1);
				}
				else
				{
					gameover_window.SetActive(true);
					replay_btn.SetActive(true);
					next_btn.SetActive(false);
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				
				}
			}
			else
			{

				// After a loss, another match is allowed only while the status is 0 or below;
				// otherwise the tournament is cleared.
				if(PlayerPrefs.GetInt("tounament_status")<=0)
				{
					gameover_window.SetActive(true);
					replay_btn.SetActive(false);
					next_btn.SetActive(true);
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status")+1);
				}
				else
				{
					gameover_window.SetActive(true);
					replay_btn.SetActive(true);
					next_btn.SetActive(false);
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				
				}
			}
		}
	}
}
