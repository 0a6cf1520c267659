using System;
using System.Collections.Generic;
using System.Globalization;

namespace HlbLanguage
{
    /// <summary>
    /// Ein Text in mehreren Sprachen (Kulturname - Text); ToString liefert den Text der aktuellen Kultur.
    /// </summary>
    [Serializable]
    public class TranslatableProperty
    {
        private Dictionary<string, string> _Texts = new Dictionary<string, string>();

        /// <summary>
        /// Legt eine Eigenschaft an, die den Text in der aktuellen Kultur hält.
        /// </summary>
        public static TranslatableProperty CreateTranslatablePropertyWithCurrentCulture(string text)
        {
            TranslatableProperty property = new TranslatableProperty();
            property._Texts[CultureInfo.CurrentCulture.Name] = text;
            return property;
        }

        /// <summary>
        /// Text der aktuellen Kultur, sonst der erste vorhandene.
        /// </summary>
        public override string ToString()
        {
            string text;
            if (_Texts.TryGetValue(CultureInfo.CurrentCulture.Name, out text))
            {
                return text;
            }
            foreach (string value in _Texts.Values)
            {
                return value;
            }
            return String.Empty;
        }
    }
}
