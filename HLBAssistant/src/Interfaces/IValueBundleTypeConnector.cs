using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the value bundle types currently in the system as an ICollection, giving callers
    /// Count and Contains.
    /// </summary>
    public interface IValueBundleTypeConnector
    {
        /// <summary>
        /// Gets a list of <see cref="ValueBundleType"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="ValueBundleType"/> instaces.</returns>
        ICollection<ValueBundleType> GetValueBundleTypeList();
    }
}
