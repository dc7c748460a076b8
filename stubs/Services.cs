// Stand-ins for the native alert dialog (DialogScript), the ad network (DialogAd) and analytics (GA):
// each writes what it would show or send to the log.
using UnityEngine;

public class DialogScript
{
	public static readonly DialogScript Instance = new DialogScript();

	public void AlertView(string message)
	{
		Debug.Log("Alert: " + message);
	}

	public void AlertView(string title, string yes, string no)
	{
		Debug.Log("Alert: " + title + " [" + yes + "] [" + no + "]");
	}
}

public class DialogAd
{
	public static readonly DialogAd instance = new DialogAd();

	public void ShowDialogAd()
	{
		Debug.Log("Ad: dialog ad shown");
	}
}

public class GA
{
	public static readonly GA Instance = new GA();

	public void GAEventDialogAdServed()
	{
		Debug.Log("Analytics: dialog ad served");
	}
}
