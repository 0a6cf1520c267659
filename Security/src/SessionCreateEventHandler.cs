/*
 * Callback signature for session creation, receiving that session's Guid.
 */
using System;

namespace Security
{
	public delegate void SessionCreateEventHandler(Guid sessionGuid);
}
