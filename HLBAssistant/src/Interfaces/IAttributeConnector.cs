using System;
using System.Collections.Generic;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Scnittstelle für die Kommunikation der Fachlogik vom Attribut-Connector
    /// </summary>
    public interface IAttributeConnector
    {
        /// <summary>
        /// Supplies the attributes offered for import from the external system.
        /// </summary>
        ICollection<HlbLanguage.Attribute> GetAttributeList();
    }
}
