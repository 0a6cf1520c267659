/*
 * Callback signature for session removal, receiving that session's Guid.
 */
using System;

namespace Security
{
	public delegate void SessionRemoveEventHandler(Guid sessionGuid);
}
