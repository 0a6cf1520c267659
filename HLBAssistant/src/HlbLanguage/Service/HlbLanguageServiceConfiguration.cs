using System;

namespace HlbLanguage.Service.Configuration
{
    /// <summary>
    /// Namen der Objekttypen, unter denen die Elemente der HLB-Sprache in den Modellen stehen.
    /// </summary>
    public class HlbLanguageServiceConfiguration
    {
        private string _ResourceTypeName = "Ressource";
        private string _CostCenterTypeName = "Kostenstelle";

        public string ResourceTypeName
        {
            get { return _ResourceTypeName; }
            set { _ResourceTypeName = value; }
        }

        public string CostCenterTypeName
        {
            get { return _CostCenterTypeName; }
            set { _CostCenterTypeName = value; }
        }
    }
}
