/*
 * Holds shared constants: a message header name, removal-interval and session-lifetime durations
 * split into hour, minute and second parts, and an authentication type name.
 */
using System;

namespace Security
{
	internal static class SecurityConstants
	{
		#region String constants
		internal const string SecuritySinkMessageHeaderName = "SecuritySinkMessage";
		#endregion 

		#region Session related constants
		/// <summary>
		/// Taken together, these three parts give a 25-second removal interval.
		/// </summary>
		internal const int ServerAuthenticationList_RemovalIntervalHours = 0;
		internal const int ServerAuthenticationList_RemovalIntervalMinutes = 0;
		internal const int ServerAuthenticationList_RemovalIntervalSeconds = 25;

		/// <summary>
		/// Taken together, these give a five-minute session lifetime.
		/// </summary>
		internal const int ServerAuthenticationList_SessionLifetimeHours = 0;
		internal const int ServerAuthenticationList_SessionLifetimeMinutes = 5;
		internal const int ServerAuthenticationList_SessionLifetimeSeconds = 0;

		internal const string H2Identity_AuthenticationType = "H2Basic";
		#endregion
	}
}
