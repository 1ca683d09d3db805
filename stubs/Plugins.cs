// Stand-ins for the ad and share plug-ins on the scene objects admobPrefab, adbuddizPrefab and
// Share_game: no ads and no network, each logs what it was asked.
using UnityEngine;

public class admob : MonoBehaviour
{
	public bool banner_shown;
	public void show_banner() { banner_shown = true; Debug.Log("admob show_banner"); }
	public void hide_banner() { banner_shown = false; Debug.Log("admob hide_banner"); }
	public void interstitial_show() { Debug.Log("admob interstitial_show"); }
	public void hide_ads() { banner_shown = false; Debug.Log("admob hide_ads"); }
}

public class adbuddiz : MonoBehaviour
{
	public void Show_ads() { Debug.Log("adbuddiz Show_ads"); }
}

public class share_game : MonoBehaviour
{
	public void share_data() { Debug.Log("share_game share_data"); }
}
