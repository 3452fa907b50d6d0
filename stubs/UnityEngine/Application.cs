// Stand-in for the Unity engine's Application: the log event, the system's language and the
// loading of levels.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static int loadedLevel { get; internal set; }

		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				string name = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
				return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// The level is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index);
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			if (type != LogType.Log)
			{
				Console.Error.WriteLine((type + ": " + condition + " " + stackTrace).Trim());
			}
			if (logMessageReceived != null)
			{
				logMessageReceived(condition, stackTrace, type);
			}
		}

		internal static void Reset()
		{
			logMessageReceived = null;
		}
	}
}
