/*
 * Drives one menu button. Each instance carries a Status value picked in the Inspector and swaps
 * between two textures as it is pressed. On release it runs ActionUp, whose switch on that value
 * writes PlayerPrefs flags, messages objects found by name and loads the next scene. Touches are
 * handled in Update on every platform, while the mouse callbacks act only where IsMobile is false.
 * The static is_btn_press is shared by all buttons and is cleared in Start and by reset; once it
 * is set, OnMouseUp ignores clicks. The is_Quickmatch key written here is read later by next_haf
 * and pause.
 */
using UnityEngine;
using System.Collections;

public enum Status
{
	/// <summary>
	/// Unity saves enum fields by their integer value, so inserting or reordering members here
	/// changes which action existing buttons perform.
	/// </summary>
	Play_quick_match,Play_tounament,Quick_Match,Tournament,Back,New_tounament,MoreGames,Rating,Setting,Helps,Share,Level_1,Level_2,Level_3,Level_4
}

public class mainmenu : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
	public AudioSource as_click;
	public AudioSource as_swipe;
	public AudioSource as_Music;

	public Status btn=Status.Play_quick_match;
	
	/// <summary>
	/// Static, so one press on any button blocks mouse releases on every instance until Start runs
	/// again after a scene load or reset finishes.
	/// </summary>
	static public bool is_btn_press;
	
	public GameObject Loaing_window;
	public bool is_show_admobads=true;
	
	public GameObject Help_window;
	
	public void Start()
	{
		is_btn_press = false;
		PlayerPrefs.SetInt("is_match_start",1);
		if(is_show_admobads)
			GameObject.Find("admobPrefab").SendMessage("show_banner");
		else
			GameObject.Find("admobPrefab").SendMessage("hide_banner");

		// Written only when flag_player_no has never been saved. The two flag numbers later index
		// next_haf.flag_texture, and sound=1 makes the GetInt("sound")==1 checks pass.
		if(!PlayerPrefs.HasKey("flag_player_no"))
		{
			PlayerPrefs.SetInt("flag_player_no",0);
			PlayerPrefs.SetInt("flag_oplayer_no",2);
			PlayerPrefs.SetInt("sound",1);
		}
	}
	public void play_as_click() 
	{
		if(PlayerPrefs.GetInt("sound")==1)
			as_click.Play();
	}
	
	public void Update()
	{
		if (Input.touchCount > 0 )
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// Began only highlights the button and clicks, and the action waits for Ended, so
				// a finger that slides off the button does not trigger it.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = selectr_texture;
					play_as_click();
				}
				
				// Any ended touch restores the normal texture, even one that began elsewhere, but
				// ActionUp runs only if the finger lifts over this button.
				if (touch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(touch.position))
						ActionUp();
					guiTexture.texture = normal_texture;
				}
			}
		}
		// Only an instance set to Rating reacts to Escape, which is also what Unity reports for
		// the Android back key.
		if(btn==Status.Rating && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public void OnMouseEnter()
	{
		if(!IsMobile())
		{
			guiTexture.texture=selectr_texture;
			play_as_click();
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
		if(!is_btn_press && !IsMobile())
		{
			ActionUp();
		}
	}
	public void ActionUp()
	{

		// Scene-loading branches set is_btn_press before loading. Rating, MoreGames, Share and
		// Back leave it untouched, so those buttons stay clickable with the mouse.
		switch (btn) 
		{
			case Status.Quick_Match:
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				PlayerPrefs.SetInt("is_Quickmatch",1);
				is_btn_press=true;
				GameObject.Find("adbuddizPrefab").SendMessage("Show_ads");
				Loaing_window.SetActive(true);
				Application.LoadLevel("Quickplay");
				break;
			
			case Status.Play_quick_match:
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.SetActive(true);
				Application.LoadLevel("SelectLevel");
			
				break;
			
			case Status.Play_tounament:
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				Loaing_window.SetActive(true);
				PlayerPrefs.SetInt("is_Quickmatch",0);
				// PlayerPrefs.GetInt gives 0 for a missing key, so with no tournament saved this
				// picks tounament_1. play_Match.set_tounament stores 1, and next_haf stores 0
				// again when a tournament ends.
				if(PlayerPrefs.GetInt("is_tounament_team_set")==0)
					Application.LoadLevel("tounament_1");
				else
					Application.LoadLevel("tounament_2");
			
				break;
			
			case Status.Tournament:
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_Quickmatch",0);
				PlayerPrefs.SetInt("is_match_start",1);
				GameObject.Find("adbuddizPrefab").SendMessage("Show_ads");
				Loaing_window.SetActive(true);
				if(PlayerPrefs.GetInt("is_tounament_team_set")==0)
					Application.LoadLevel("tounament_1");
				else
					Application.LoadLevel("tounament_2");
				break;
	
			case Status.Back:
				GameObject.Find("admobPrefab").SendMessage("show_banner");
				Loaing_window.SetActive(true);
				Application.LoadLevel("mainmenu");
				break;
				
			case Status.New_tounament:
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				Loaing_window.SetActive(true);
				Application.LoadLevel("shop_football");
			
				break;
	
			case Status.Setting:
				is_btn_press=true;
				GameObject.Find("adbuddizPrefab").SendMessage("Show_ads");
				Loaing_window.SetActive(true);
				Application.LoadLevel("setting");
				break;
			
			case Status.Rating:
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				break;
			
			case Status.MoreGames:
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");
				break;
			
			case Status.Helps:
				is_btn_press=true;
				Help_window.SetActive(true);
				break;
			case Status.Share:
			GameObject.Find("Share_game").SendMessage("share_data");
			break;
			// The four Level cases differ only in groundTex, 0 to 3; for example, Level_3 stores 2
			// before the same Basket_Match load.
			case Status.Level_1:
				PlayerPrefs.SetInt("groundTex",0);
				GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.SetActive(true);
				Application.LoadLevel("Basket_Match");
			
			break;
			
			case Status.Level_2:
				PlayerPrefs.SetInt("groundTex",1);
GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.SetActive(true);
				Application.LoadLevel("Basket_Match");
			
			break;
			
			case Status.Level_3:
				PlayerPrefs.SetInt("groundTex",2);
GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.SetActive(true);
				Application.LoadLevel("Basket_Match");
			
			break;
			
			case Status.Level_4:
				PlayerPrefs.SetInt("groundTex",3);
GameObject.Find("admobPrefab").SendMessage("hide_banner");
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
				PlayerPrefs.SetInt("is_Quickmatch",1);
				Loaing_window.SetActive(true);
				Application.LoadLevel("Basket_Match");
				break;
		}  

	}
	
	/// <summary>
	/// Does anything only when started as a coroutine. The three slide-in animations start
	/// together, and with sound on the swipe plays at 0.3, 0.7 and 1.0 seconds of scaled time after
	/// the start.
	/// </summary>
	public IEnumerator btn_animtions()
	{
		if(btn==Status.Quick_Match ||btn==Status.Tournament ||btn==Status.Setting)
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").animation.Play("in_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").animation.Play("in_tournament");
			GameObject.Find("mainmenu/abtn_setting").animation.Play("in_setting");
			
			if(PlayerPrefs.GetInt("sound")==1)
			{
				yield return new WaitForSeconds(0.3f);
				as_swipe.Play();
				yield return new WaitForSeconds(0.4f);
				as_swipe.Play();
				yield return new WaitForSeconds(0.3f);
				as_swipe.Play();
			}
		}
	}
	
	/// <summary>
	/// Only Android counts as mobile, so on any other platform the mouse callbacks act as well as
	/// the touch loop.
	/// </summary>
	public bool IsMobile()
	{
							if(Application.platform== RuntimePlatform.Android)
									return true;
						else
									return false;

	}
	
	
	/// <summary>
	/// Must be started as a coroutine; after half a second of scaled time it lets OnMouseUp act
	/// again.
	/// </summary>
	public IEnumerator reset()
	{
		yield return new WaitForSeconds(0.5f);
		is_btn_press=false;
	}
}
