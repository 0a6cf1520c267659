using System.Collections.Generic;
using HlbLanguage;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Interface zur Kommunikation mit dem BusinessUnit-Connector für das Client-Plugin
    /// </summary>
    public interface IBusinessUnitConnector
    {
        /// <summary>
        /// Methode zum Holen aller Inhalte (Organisationseinheiten) der zutreffenden IMPORT Transfer-Datei
        /// </summary>
        /// <returns>Liste der Organisationseinheiten</returns>
        ICollection<BusinessUnit> GetBusinessUnitList();
    }
}
