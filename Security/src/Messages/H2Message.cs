/*
 * Abstract serializable base of every message that an envelope carries.
 */
using System;

namespace Security.Messages
{
    [Serializable]
    internal abstract class H2Message
    {
        internal H2Message()
		{
		}
    }
}
