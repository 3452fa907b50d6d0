/*
 * Persistent singleton: the first instance survives scene loads, routes log messages to the
 * console panel, starts an analytics session and picks the language. It also pauses the game when
 * focus is lost.
 */
using UnityEngine;

public class Core : MonoBehaviour 
{
	public static Core inst
	{
		set;
		get;
	}

	public GoogleAnalyticsV3 ga;
	
	void Awake()
	{
		if (inst == null)
		{
			inst = this;
			DontDestroyOnLoad(gameObject);
			
			Application.logMessageReceived += Ngui.inst.ConsolePanel.HandleLog;
			ga.StartSession();
			// Russian systems get Russian; any other language falls back to English.
			if (Application.systemLanguage == SystemLanguage.Russian)
			{
				Localization.language = "Russian";
			}
			else
			{
				Localization.language = "English";
			}
		}
		else
		{
			// Any later copy destroys itself so only the first instance stays.
			Destroy(gameObject);
		}
	}
	
	void OnApplicationFocus(bool focus)
	{
		if (!focus)
		{
			if (Ngui.inst.GamePanel.PausaBtn)
			{
				Ngui.inst.GamePanel.PausaClick();
			}
		}	
	}
}
