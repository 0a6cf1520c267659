using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the modules currently in the system as an ICollection with Count and Contains.
    /// </summary>
    public interface IModuleConnector
    {
        /// <summary>
        /// Gets a list of <see cref="Module"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="Module"/> instaces.</returns>
        ICollection<Module> GetModuleList();
    }
}
