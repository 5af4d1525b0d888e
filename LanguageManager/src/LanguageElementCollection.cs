namespace PRIVORA.Dynacom.LanguageManager
{
    using System.Configuration;

    /// <summary>
    /// The language elements of the languageInfo section, keyed by language name.
    /// </summary>
    public class LanguageElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Gets the language element at the index.
        /// </summary>
        /// <param name="index">position in the section.</param>
        /// <returns>Language element.</returns>
        public LanguageElement this[int index]
        {
            get
            {
                return (LanguageElement)this.BaseGet(index);
            }
        }

        /// <summary>
        /// Gets the position of a language element.
        /// </summary>
        /// <param name="element">Language element.</param>
        /// <returns>its index, or -1.</returns>
        public int IndexOf(LanguageElement element)
        {
            return this.BaseIndexOf(element);
        }

        /// <summary>
        /// Creates an empty language element.
        /// </summary>
        /// <returns>Language element.</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new LanguageElement();
        }

        /// <summary>
        /// Gets the key of a language element.
        /// </summary>
        /// <param name="element">Language element.</param>
        /// <returns>The language name.</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((LanguageElement)element).Key;
        }
    }
}
