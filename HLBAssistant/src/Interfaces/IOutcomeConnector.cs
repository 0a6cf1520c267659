using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the outcomes currently in the system as an ICollection with Count and Contains.
    /// </summary>
    public interface IOutcomeConnector
    {
        /// <summary>
        /// Gets a list of <see cref="Outcome"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="Outcome"/> instaces.</returns>
        ICollection<Outcome> GetOutcomeList();
    }
}
