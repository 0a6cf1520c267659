using System;

namespace HlbLanguage
{
    /// <summary>
    /// Kostenstelle der HLB-Sprache.
    /// </summary>
    [Serializable]
    public class CostCenter
    {
        private TranslatableProperty _Name;

        /// <summary>
        /// Null until assigned. CostCenterService fills it from the object name.
        /// </summary>
        public TranslatableProperty Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
