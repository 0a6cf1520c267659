using System;

namespace HlbLanguage
{
    /// <summary>
    /// Ressource der HLB-Sprache.
    /// </summary>
    [Serializable]
    public class Resource
    {
        private TranslatableProperty _Name;

        /// <summary>
        /// Null until assigned. ResourceService fills it from the object name.
        /// </summary>
        public TranslatableProperty Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
