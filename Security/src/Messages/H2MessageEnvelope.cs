/*
 * Wraps a message together with the transaction GUID that ties it to an authentication manager.
 * MessageEnvelopeToString serializes the envelope with BinaryFormatter and encodes the bytes as
 * Base64 so they fit in a string header. StringToMessageEnvelope reverses this with a binder that
 * admits only types from this assembly's Security.Messages namespace and a short list of mscorlib
 * types.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Security.Messages
{
    [Serializable]
    internal class H2MessageEnvelope
    {

        private Guid _transactionGuid = Guid.Empty;
        private H2Message _message;


        internal H2MessageEnvelope(Guid transactionGuid, H2Message message)
        {
            _transactionGuid = transactionGuid;
            _message = message;
        }

        internal Guid TransactionGuid
        {
            get
            {
                return _transactionGuid;
            }
        }

        internal H2Message Message
        {
            get
            {
                return _message;
            }
        }
        
        internal static String MessageEnvelopeToString(H2MessageEnvelope messageEnvelope)
        {
            // Serielisiere die Nachricht
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            MemoryStream messageStream = new MemoryStream();
            binaryFormatter.Serialize(messageStream, messageEnvelope);

            // Konvertiere das Datenfeld in eine Zeichenkette
            return Convert.ToBase64String(messageStream.ToArray());
        }

        internal static H2MessageEnvelope StringToMessageEnvelope(String serializedMessageEnvelope)
        {
            // Convert.FromBase64String throws FormatException on malformed text before any
            // deserialization starts.
            MemoryStream messageStream = new MemoryStream(Convert.FromBase64String(serializedMessageEnvelope));

            // Deserialisiere die Daten, dabei sind nur die Nachrichtentypen zugelassen
            BinaryFormatter serializer = new BinaryFormatter();
            // The binder is set before Deserialize, so every type named in the stream goes through
            // BindToType. Any type not admitted there throws SerializationException.
            serializer.Binder = new MessageEnvelopeBinder();
            // The cast throws InvalidCastException when the root object is some other admitted
            // type, such as a bare string.
            return (H2MessageEnvelope)serializer.Deserialize(messageStream);
        }

        // Lässt beim Deserialisieren nur die Nachrichtentypen und die von ihnen benutzten Systemtypen zu.
        private sealed class MessageEnvelopeBinder : SerializationBinder
        {
            /// <summary>
            /// These are matched as exact full names. "System.String[]" admits role arrays.
            /// </summary>
            private static readonly string[] _allowedSystemTypes = new string[] { "System.Guid", "System.String", "System.String[]", "System.Int32" };
            /// <summary>
            /// Prefixes for generic types whose first type argument is Int32, as used by the
            /// IDictionary&lt;int, string&gt; database map. The comparer entries cover the comparer
            /// that a Dictionary serializes along with itself.
            /// </summary>
            private static readonly string[] _allowedGenericSystemTypes = new string[]
            {
                "System.Collections.Generic.Dictionary`2[[System.Int32,",
                "System.Collections.Generic.KeyValuePair`2[[System.Int32,",
                "System.Collections.Generic.GenericEqualityComparer`1[[System.Int32,",
                "System.Collections.Generic.ObjectEqualityComparer`1[[System.Int32,"
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared. Version, culture and public key token
                // are ignored.
                string assembly = new AssemblyName(assemblyName).Name;
                Assembly ownAssembly = typeof(H2MessageEnvelope).Assembly;

                // Both the own assembly and the namespace prefix are required. A name in that
                // namespace that GetType cannot resolve falls through to the exception.
                if (assembly == ownAssembly.GetName().Name && typeName.StartsWith("Security.Messages.", StringComparison.Ordinal))
                {
                    Type ownType = ownAssembly.GetType(typeName);
                    if (ownType != null)
                    {
                        return ownType;
                    }
                }
                else if (assembly == "mscorlib")
                {
                    // Example: "System.Int32" matches exactly, while a name starting with
                    // "System.Collections.Generic.Dictionary`2[[System.Int32," passes by prefix.
                    bool allowed = Array.IndexOf(_allowedSystemTypes, typeName) >= 0;
                    foreach (string prefix in _allowedGenericSystemTypes)
                    {
                        if (typeName.StartsWith(prefix, StringComparison.Ordinal))
                        {
                            allowed = true;
                        }
                    }

                    if (allowed)
                    {
                        // The type is resolved with the full assembly name taken from the stream.
                        Type systemType = Type.GetType(typeName + ", " + assemblyName);
                        if (systemType != null)
                        {
                            return systemType;
                        }
                    }
                }

                // Reached for any other assembly, any name not on the lists, or a listed name that
                // does not resolve.
                throw new SerializationException("Der Typ " + typeName + " ist in einer SecuritySink-Nachricht nicht zulässig!");
            }
        }
    }
}
