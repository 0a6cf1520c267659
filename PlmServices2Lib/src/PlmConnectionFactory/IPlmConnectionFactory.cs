/*
 * Declares contracts for opening a general PLM connection: a factory that builds an
 * IPlmGeneralConnection from either a key/value parameter map or a username and password, together
 * with descriptor shapes and a read-only session view holding a location and an id.
 */
namespace PlmServices2Lib.PlmConnectionFactory
{
    using System.Collections.Generic;
    using PlmServices2Lib.PlmGeneralConnection;

    public interface IPlmConnectionFactory
    {
        IPlmGeneralConnection GetGeneralConnection(IDictionary<string, string> paramList);
        IPlmGeneralConnection GetGeneralConnection(string username, string password);
        /// <summary>
        /// Returns IPlmPropertiesDescriptor entries, which carry only a name and a description, not
        /// the richer IPlmPropertyDescriptor.
        /// </summary>
        IPlmPropertiesDescriptor[] GetGeneralConnectionPropertiesDescriptors();
    }

    public interface IPlmPropertyDescriptor
    {
        string Name { get; set; }
        string Type { get; set; }
        string Pattern { get; set; }
        string Description { get; set; }
        bool Required { get; set; }
        string EnabledWhenTrue { get; set; }
        string EnabledWhenNotTrue { get; set; }
        string DisplayName { get; set; }
        string InitialValue { get; set; }
    }

    public interface IPlmPropertiesDescriptor
    {
        string Name { get; set; }
        string Description { get; set; }
    }

    public interface IPlmSession
    {
        string Location { get; }
        string Id { get; }
    }
}
