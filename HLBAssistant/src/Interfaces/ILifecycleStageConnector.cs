using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the lifecycle stages currently in the system as an ICollection, giving callers
    /// Count and Contains.
    /// </summary>
    public interface ILifecycleStageConnector
    {
        /// <summary>
        /// Gets a list of <see cref="LifecycleStage"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="LifecycleStage"/> instaces.</returns>
        ICollection<LifecycleStage> GetLifecycleStageList();
    }
}
