// Stand-in for the Unity engine's Debug: messages go to Application.logMessageReceived, and
// errors also to the standard error, as the player's log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(message.ToString(), "", LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.Log(message.ToString(), "", LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
		}
	}
}
