using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Supplies the customer resources currently in the system as an ICollection, giving callers
    /// Count and Contains.
    /// </summary>
    public interface ICustomerResourceConnetor
    {
        /// <summary>
        /// Gets a list of <see cref="CustomerResource"/> currently in the system.
        /// </summary>
        /// <returns>A list of <see cref="CustomerResource"/> instaces.</returns>
        ICollection<CustomerResource> GetCustomerResourceList();
    }
}
