using System;
using PlugIns;
using System.Configuration;

namespace HLBAssistant
{
    /// <summary>
    /// Hier sind alle Constanten für das Plugin definiert
    /// </summary>
    public class Constants
    {
        #region internal Constants
        internal const string PLUGIN_AUTHOR = "Jan Beispiel";
        internal const string PLUGIN_NAME = "HLB Assistant";
        /// <summary>
        /// Der Name des Menüpunktes, der im Menü "Plugins" sichtbar wird
        /// </summary>
        internal const string PLUGIN_MENUBAR_ENTRY = "HLB Assistant starten";

        /// <summary>
        /// Read once when the type is first used, so later changes to the "Sprache" app setting are
        /// not picked up. A missing key formats as an empty string.
        /// </summary>
        internal static readonly String PLUGIN_DESCRIPTION = String.Format(
            "Dieses Plugin unterstützt einen Modellierer bei der Erstellung von Modellen der Sprache {0}." + Environment.NewLine +
            "Dabei ermöglicht es, per Webservice-Zugriff auf vorhandene Datenstrukturen aus Product Lifecycle Management/Product Data Management-Systemen eine einfachere Modellierung.", 
            ConfigurationManager.AppSettings["Sprache"]
            );
        /// <summary>
        /// Version dieses Plugins
        /// </summary>
        internal static readonly PlugIns.Version PLUGIN_VERSION = new PlugIns.Version("0.0.0.1");
        #endregion
        #region public Constants
        /// <summary>
        /// Key of the app setting that names the modelling language; the description above reads
        /// the same key as a literal.
        /// </summary>
        public const string CONFIGURATIONMANAGER_KEY_SPRACHE = "Sprache";
        /// <summary>
        /// Fallback language name for when the setting is absent; the description text does not use
        /// it.
        /// </summary>
        public const string CONFIGURATIONMANAGER_DEFAULTVALUE_SPRACHE = "HLB";
        #endregion
    }
}
