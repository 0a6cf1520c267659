/*
 * Maps each client transaction GUID to the ClientAuthenticationManager that runs that transaction,
 * so a sink can find the manager again when a later call carries the same GUID. Adding and
 * removing take the writer lock, and lookups take the reader lock. Each lock is released in a
 * finally block.
 */
using System;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Security
{
    /// <summary>
    /// Diese Klasse speichert eine TransaktionsID mit dem dazugehörigen, clientseitigen, Authentifizierungsvorgang.
    /// </summary>
    internal class ClientAuthenticationList
    {
        private IDictionary<Guid, ClientAuthenticationManager> _transactionList;
        /// <summary>
        /// Static, so one lock serves every instance of the list. The timeout of -1 in the acquire
        /// calls waits without limit.
        /// </summary>
        private static ReaderWriterLock _transactionReaderWriterLock = new ReaderWriterLock();


        internal ClientAuthenticationList()
        {
            _transactionList = new Dictionary<Guid, ClientAuthenticationManager>();
        }

        internal void AddTransaction(Guid transactionGuid, ClientAuthenticationManager clientAuthenticationManager)
        {
            try
            {
                _transactionReaderWriterLock.AcquireWriterLock(-1);

                // Dictionary.Add throws ArgumentException for a GUID that is already present, so
                // each transaction can be added only once.
                _transactionList.Add(transactionGuid, clientAuthenticationManager);
            }
            finally
            {
                _transactionReaderWriterLock.ReleaseWriterLock();
            }
        }

        internal void RemoveTransaction(Guid transactionGuid)
        {
            try
            {
                _transactionReaderWriterLock.AcquireWriterLock(-1);

                ClientAuthenticationManager cam = null;
                // An unknown GUID is ignored. A manager that is found is disposed before its entry
                // is removed, so the list owns the managers it holds.
                if (_transactionList.TryGetValue(transactionGuid, out cam))
                {
                    cam.Dispose();
                    _transactionList.Remove(transactionGuid);
                }
            }
            finally
            {
                _transactionReaderWriterLock.ReleaseWriterLock();
            }
        }

        internal ClientAuthenticationManager GetClientAuthenticationManager(Guid transactionGuid)
        {
            try
            {
                _transactionReaderWriterLock.AcquireReaderLock(-1);

                ClientAuthenticationManager cam = null;
                if (_transactionList.TryGetValue(transactionGuid, out cam))
                {
                    return cam;
                }
                // An unknown GUID returns null instead of throwing, so callers must check for
                // null.
                return null;
            }
            finally
            {
                _transactionReaderWriterLock.ReleaseReaderLock();
            }
        }
	}
}
