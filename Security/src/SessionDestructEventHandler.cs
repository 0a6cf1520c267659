/*
 * Callback signature for session destruction, receiving that session's Guid.
 */
using System;

namespace Security
{
	public delegate void SessionDestructEventHandler(Guid sessionGuid);
}
