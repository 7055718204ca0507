/*
 * Buttons that open external web pages in the default browser: a developer site, a store search
 * listing and the full game's store page.
 */
using UnityEngine;

public class MainMenuWeb : MonoBehaviour
{
	public void OpenWebPageRalroBex ()
	{
		Application.OpenURL ("http://www.ralrobex.example/");
	}

	public void OpenWebPageMarket ()
	{
		Application.OpenURL ("https://play.google.com/store/search?q=ralrobex&c=apps");
	}

	public void OpenWebPageMarketFullGame ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralrobex.captainzeppelfull");
	}
}
