using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the HlbLanguage resources currently in the system as an ICollection with Count and
    /// Contains.
    /// </summary>
    public interface IResourceConnector
    {
        /// <summary>
        /// Gets a list of <see cref="HlbLanguage.Resource"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="HlbLanguage.Resource"/> instaces.</returns>
        ICollection<Resource> GetResourceList();
    }
}
