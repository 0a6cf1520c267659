using BaseGeneric.Logging;

namespace RemoteClient
{
	/// <summary>
	/// Log sink of the remote client; writes to the program's global logger.
	/// </summary>
	internal static class Log
	{
		internal static void Debug(string message)
		{
			Logger.GlobalLogger.Log(message, LogEntry.LogType.Error);
		}
	}
}
