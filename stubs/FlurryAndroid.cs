//Stand-in of the Flurry analytics plug-in (not Flurry): an event becomes a log line.
using UnityEngine;

public class FlurryAndroid
{
	public static void logEvent(string eventName)
	{
		Debug.Log("Flurry event: " + eventName);
	}
}
