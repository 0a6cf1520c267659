using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the cost centers currently in the system; callers get an ICollection, so Count is
    /// available without enumerating.
    /// </summary>
    public interface ICostCenterConnector
    {
        /// <summary>
        /// Gets a list of <see cref="CostCenter"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="CostCenter"/> instaces.</returns>
        ICollection<CostCenter> GetCostCenterList();
    }
}
