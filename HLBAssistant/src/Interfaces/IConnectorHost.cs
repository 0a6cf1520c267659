namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Allows client to use connection features.
    /// </summary>
    public interface IConnectorHost
    {
        /// <summary>
        /// Registers a <see cref="IConnectorClient"/> instance.
        /// </summary>
        /// <param name="client">The client to be registered.</param>
        /// <returns><example>True</example> if succeded.</returns>
        bool Register(IConnectorClient client);

        /// <summary>
        /// Gets the current connection settings.
        /// </summary>
        ConnectionSettings ConnectionSettings { get; }
    }
}
