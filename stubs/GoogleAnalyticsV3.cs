// Stand-in for the Google Analytics plug-in: a session starts, and nothing is sent anywhere.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public bool sessionStarted { get; private set; }

	public void StartSession()
	{
		sessionStarted = true;
	}
}
