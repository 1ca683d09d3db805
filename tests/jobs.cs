/*
 * Drives the scripts through host.run from text steps and checks the log, the prefs left behind,
 * the level loaded, the URL opened and the quit flag. run resets prefs, timeScale and the
 * Application fields, then catches console output, where Debug.Log writes. loads adds checks on
 * the level and on prefs given as key=value. The scene objects and the host's fields are not reset
 * between runs, so shared objects carry over from test to test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (prefs, scene objects, the press lock): no parallel runs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobs
{
	// Runs the host's steps from cleared prefs and returns what they logged.
	static string run(string steps, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		// Cleared first, so no key set by an earlier test leaks in; an unset key reads 0.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = platform;
		Application.loadedLevelName = Application.url = null;
		Application.quit = false;
		StringWriter log = new StringWriter();
		// Every Debug.Log line now goes to this writer, and output stays redirected until the next
		// run replaces it.
		Console.SetOut(log);
		// Steps are split on single spaces, so no step may contain one.
		host.run(steps.Split(' '));
		return log.ToString();
	}

	static int count(string log, string line)
	{
		// Counts non-overlapping matches: removed characters divided by the line's length, so a
		// log with two 20-character matches shrinks by 40 and gives 2.
		return (log.Length - log.Replace(line, "").Length) / line.Length;
	}

	// Runs the steps, then checks the level loaded and the prefs given as "key=value ...".
	static string loads(string steps, string level, string prefs)
	{
		string log = run(steps);
		Assert.Equal(level, Application.loadedLevelName);
		// RemoveEmptyEntries makes an empty prefs string check nothing.
		foreach (string pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			Assert.Equal(int.Parse(pref.Split('=')[1]), PlayerPrefs.GetInt(pref.Split('=')[0]));
		return log;
	}

	[Fact]
	public void splash_loads_the_menu()
	{
		loads("splash", "mainmenu", "");
	}

	[Fact]
	public void menu_shows_or_hides_the_banner_and_seeds_the_first_launch()
	{
		run("mainmenu:Level_1 mainmenu");
		admob ads = (admob)GameObject.Find("admobPrefab").GetComponent(typeof(admob));
		Assert.True(ads.banner_shown);
		// A scene whose menu has is_show_admobads off: the host fills no bool, so the test does.
		GameObject menu = GameObject.Find("mainmenu");
		((mainmenu)menu.GetComponent(typeof(mainmenu))).is_show_admobads = false;
		// Start is sent again by hand to rerun the menu's setup with the changed field.
		menu.SendMessage("Start");
		Assert.False(ads.banner_shown);
		Assert.Equal(new[] { 1, 0, 2, 1 }, new[] { PlayerPrefs.GetInt("is_match_start"), PlayerPrefs.GetInt("flag_player_no"), PlayerPrefs.GetInt("flag_oplayer_no"), PlayerPrefs.GetInt("sound") });
		// With flag_player_no already set, the menu neither overwrites it nor writes sound, as the
		// next two checks require.
		run("flag_player_no=3 mainmenu");
		Assert.Equal(3, PlayerPrefs.GetInt("flag_player_no"));
		Assert.False(PlayerPrefs.HasKey("sound"));
	}

	/// <summary>
	/// Each row gives the steps, the level expected, the prefs expected after, and log lines that
	/// must appear together in that order.
	/// </summary>
	[Theory]
	[InlineData("mainmenu:Quick_Match", "Quickplay", "is_Quickmatch=1", "admob hide_banner\nPlayerPrefs is_Quickmatch = 1\nadbuddiz Show_ads")]
	[InlineData("mainmenu:Play_quick_match", "SelectLevel", "is_Quickmatch=1 is_match_start=1", "admob hide_banner")]
	[InlineData("is_Quickmatch=1 mainmenu:Play_tounament", "tounament_1", "is_Quickmatch=0", "admob hide_banner")]
	[InlineData("is_tounament_team_set=1 mainmenu:Play_tounament", "tounament_2", "", "admob hide_banner")]
	[InlineData("mainmenu:Tournament", "tounament_1", "", "adbuddiz Show_ads")]
	[InlineData("is_tounament_team_set=1 mainmenu:Tournament", "tounament_2", "", "admob hide_banner")]
	[InlineData("mainmenu:Back", "mainmenu", "", "as_click Play\nadmob show_banner")]
	[InlineData("mainmenu:New_tounament", "shop_football", "", "admob hide_banner")]
	[InlineData("mainmenu:Setting", "setting", "", "adbuddiz Show_ads")]
	[InlineData("mainmenu:Level_1", "Basket_Match", "groundTex=0 is_Quickmatch=1", "admob hide_banner")]
	[InlineData("mainmenu:Level_2", "Basket_Match", "groundTex=1", "admob hide_banner")]
	[InlineData("mainmenu:Level_3", "Basket_Match", "groundTex=2", "admob hide_banner")]
	[InlineData("mainmenu:Level_4", "Basket_Match", "groundTex=3", "admob hide_banner")]
	public void menu_buttons_load_their_scenes(string steps, string level, string prefs, string ads)
	{
		string log = loads(steps, level, prefs);
		Assert.Contains(ads, log);
		// Every row, Back included, must also show Loaing_window.
		Assert.Contains("Loaing_window SetActive True", log);
	}

	[Fact]
	public void links_open_store_pages_and_escape_quits()
	{
		run("mainmenu:MoreGames");
		// Only the path of the store link is checked: /developer? for more games, /details? for
		// rating.
		Assert.Contains("/developer?", Application.url);
		// Escape is one frame of the rating button's script with the Escape key down, and it must
		// set the quit flag.
		run("mainmenu:Rating Escape");
		Assert.Contains("/details?", Application.url);
		Assert.True(Application.quit);
	}

	[Fact]
	public void help_locks_the_mouse_until_reset()
	{
		// A second release shows help again only after reset: one line without reset, two with it.
		Assert.Equal(1, count(run("mainmenu:Helps .OnMouseUp"), "Help_window SetActive True"));
		Assert.Equal(2, count(run("mainmenu:Helps .OnMouseUp .reset .OnMouseUp"), "Help_window SetActive True"));
	}

	[Fact]
	public void share_asks_the_share_plugin()
	{
		Assert.Contains("share_game share_data", run("mainmenu:Share"));
	}

	[Fact]
	public void press_feedback_and_touch_on_android()
	{
		// The Share button gets a mouse click from make and then a touch, yet only one share
		// request may appear.
		string log = run("mainmenu:Share touch", RuntimePlatform.Android);
		Assert.Equal(1, count(log, "share_game share_data"));
		// The press order: selected texture, click sound, share request, then the normal texture
		// again.
		Assert.Contains("mainmenu:Share texture selectr_texture\nas_click Play\nshare_game share_data\nmainmenu:Share texture normal_texture", log);
		// Setting flag_player_no keeps the menu from seeding sound=1, so sound reads 0 and no
		// click sound plays.
		Assert.DoesNotContain("as_click", run("flag_player_no=0 mainmenu:Share"));
	}

	[Fact]
	public void slide_out_only_from_its_three_buttons()
	{
		string log = run("mainmenu:Setting .btn_animtions");
		// Three slide-in clips, one for each animated button made in the host's static setup, in
		// this order, with three swipe sounds.
		Assert.Contains("mainmenu/abtn_QuickPlay Play in_quickplay\nmainmenu/abtn_tournament Play in_tournament\nmainmenu/abtn_setting Play in_setting\n", log);
		Assert.Equal(3, count(log, "as_swipe Play"));
		// btn_animtions on the Share button plays none of the clips.
		Assert.DoesNotContain("in_quickplay", run("mainmenu:Share .btn_animtions"));
	}

	[Fact]
	public void music_follows_the_sound_setting()
	{
		// With sound=1 the music plays; with the pref unset, which reads 0, it stops.
		Assert.Contains("music Play", run("sound=1 music"));
		Assert.Contains("music Stop", run("music"));
	}

	[Fact]
	public void draw_picks_four_distinct_opponents()
	{
		// The draw is random, so forty runs try each of the eight player flags five times.
		for (int i = 0; i < 40; i++)
		{
			loads("flag_player_no=" + i % 8 + " play_Match:Play_Status", "tounament_2", "is_tounament_team_set=1 tounament_status=0");
			bool[] seen = new bool[8];
			// The player's own flag counts as taken, so no opponent may equal it or another
			// opponent, and each group_t_ value must lie in 0 to 7 to index the array.
			seen[i % 8] = true;
			for (int t = 0; t < 4; t++)
			{
				Assert.False(seen[PlayerPrefs.GetInt("group_t_" + t)]);
				seen[PlayerPrefs.GetInt("group_t_" + t)] = true;
			}
		}
	}

	/// <summary>
	/// The prefs column also checks resets: with is_Quickmatch=1, Replay sets score_player 3 back
	/// to 0 and reloads Basket_Match; without it, Replay goes to tounament_1.
	/// </summary>
	[Theory]
	[InlineData("play_Match:Play_quick_match", "Basket_Match", "is_match_start=1")]
	[InlineData("play_Match:Play_Tmatch", "Basket_Match", "is_tournament=2")]
	[InlineData("is_tournament=2 play_Match:Play_Qmatch", "Basket_Match", "is_tournament=0")]
	[InlineData("play_Match:Back", "mainmenu", "")]
	[InlineData("is_tounament_team_set=1 tounament_status=2 play_Match:New_tounament", "tounament_1", "is_tounament_team_set=0 tounament_status=0")]
	[InlineData("pause:Mainmenu", "mainmenu", "is_match_start=1")]
	[InlineData("pause:Next", "tounament_2", "")]
	[InlineData("is_game_over=1 is_match_start=1 pause:Next_half", "Basket_Match", "is_game_over=0 is_match_start=0")]
	[InlineData("is_Quickmatch=1 score_player=3 pause:Replay", "Basket_Match", "score_player=0")]
	[InlineData("score_opponent=2 pause:Replay", "tounament_1", "score_opponent=0")]
	public void match_buttons_load_their_scenes(string steps, string level, string prefs)
	{
		loads(steps, level, prefs);
	}

	[Fact]
	public void team_selection_escape_quits()
	{
		// Escape reaches the script of the last step, the Play_quick_match button.
		run("play_Match:Play_quick_match Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void pause_freezes_unless_game_over_and_resume_undoes_it()
	{
		// run sets timeScale to 1 before the steps, so the 0 read below comes from Pause alone.
		string log = run("sound=1 pause:Pause");
		Assert.Contains("admob interstitial_show\nas_Music Play", log);
		Assert.Contains("window_owned SetActive True", log);
		Assert.Equal(0, Time.timeScale);
		// Pause and Resume are two button objects, but find gives both the same window_owned
		// object, so Resume hides what Pause showed.
		Assert.Contains("window_owned SetActive False", run("pause:Pause pause:Resume"));
		Assert.Equal(1, Time.timeScale);
		// With is_game_over=1, Pause leaves the window untouched.
		Assert.DoesNotContain("window_owned", run("is_game_over=1 pause:Pause"));
	}

	/// <summary>
	/// flag_player_no 1 and flag_oplayer_no 6 pick team_1 and team_6 from the host's eight team
	/// names; the expected text, double space included, must match exactly.
	/// </summary>
	[Theory]
	[InlineData("score_player=2", "team_1  Is Winer")]
	[InlineData("score_opponent=2", "team_6  Is Winer")]
	[InlineData("score_player=2 score_opponent=2", "WithDraw !")]
	public void result_shows_flags_and_winner(string scores, string text)
	{
		string log = run("flag_player_no=1 flag_oplayer_no=6 " + scores + " next_haf .winner");
		Assert.Contains("flag_player texture flag_1\nflag_opponent texture flag_6\ntext_status text " + text, log);
	}

	/// <summary>
	/// Columns: prefs before, the button shown, then tounament_status and is_tounament_team_set
	/// after; a win at status 2 moves to 3 and shows next, and a win at status 3 ends at 0 and 0
	/// with replay.
	/// </summary>
	[Theory]
	[InlineData("is_Quickmatch=1 tounament_status=1 is_tounament_team_set=1 score_player=1", "replay_btn SetActive True", 1, 1)]
	[InlineData("tounament_status=2 is_tounament_team_set=1 score_player=1", "next_btn SetActive True", 3, 1)]
	[InlineData("tounament_status=3 is_tounament_team_set=1 score_player=1", "replay_btn SetActive True", 0, 0)]
	[InlineData("tounament_status=0 is_tounament_team_set=1", "next_btn SetActive True", 1, 1)]
	[InlineData("tounament_status=1 is_tounament_team_set=1", "replay_btn SetActive True", 0, 0)]
	public void result_moves_the_tournament(string prefs, string shown, int status, int team_set)
	{
		// .winner runs before .manage_window, both on the next_haf object made by the step before
		// them.
		Assert.Contains(shown, run(prefs + " next_haf .winner .manage_window"));
		Assert.Equal(status, PlayerPrefs.GetInt("tounament_status"));
		Assert.Equal(team_set, PlayerPrefs.GetInt("is_tounament_team_set"));
	}
}
