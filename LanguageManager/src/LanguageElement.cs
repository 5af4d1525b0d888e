namespace PRIVORA.Dynacom.LanguageManager
{
    using System.Configuration;
    using System.Windows;
    using System.Windows.Input;
    using PRIVORA.Dynacom.Common;

    /// <summary>
    /// Language element.
    /// </summary>
    public class LanguageElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the language name.
        /// </summary>
        [ConfigurationProperty("languageName", IsRequired = true)]
        public string LanguageName
        {
            get
            {
                return (string)this["languageName"];
            }

            set
            {
                this["languageName"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        [ConfigurationProperty("languageCode", IsRequired = true)]
        public string LanguageCode
        {
            get
            {
                return (string)this["languageCode"];
            }

            set
            {
                this["languageCode"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the language flow direction.
        /// </summary>
        [ConfigurationProperty("languageFlowDirection", IsRequired = true)]
        public FlowDirection LanguageFlowDirection
        {
            get
            {
                // The attribute text is converted to the enum when the section is read, so it must
                // name a FlowDirection member such as LeftToRight or RightToLeft.
                return (FlowDirection)this["languageFlowDirection"];
            }

            set
            {
                this["languageFlowDirection"] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this language is selected.
        /// </summary>
        [ConfigurationProperty("isSelected", IsRequired = true)]
        public bool IsSelected
        {
            get
            {
                // Required on every element. The manager rewrites this flag so that exactly one
                // element in the file carries true.
                return (bool)this["isSelected"];
            }

            set
            {
                this["isSelected"] = value;
            }
        }

        /// <summary>
        /// Gets the key for this language.
        /// </summary>
        internal string Key
        {
            get
            {
                // The language name doubles as the key. The menu also matches lines to elements by
                // this name, so names act as the identity of a language.
                return this.LanguageName;
            }
        }
    }

    /// <summary>
    /// Language Info Section.
    /// </summary>
    public class LanguageInfoSection : ConfigurationSection
    {
        /// <summary>
        /// Property Languages.
        /// </summary>
        private static readonly ConfigurationProperty PropLanguages =
                    new ConfigurationProperty(
                    null,
                    typeof(LanguageElementCollection),
                    null,
                    ConfigurationPropertyOptions.IsDefaultCollection);

        /// <summary>
        /// Default collection.
        /// </summary>
        private static ConfigurationPropertyCollection properties =
                        new ConfigurationPropertyCollection();

        /// <summary>
        /// Initializes static members of the <see cref="LanguageInfoSection"/> class.
        /// </summary>
        static LanguageInfoSection()
        {
            // Property Initialization
            properties.Add(PropLanguages);
        }

        /// <summary>
        /// Gets the languages.
        /// </summary>
        [ConfigurationProperty(
            "",
            Options = ConfigurationPropertyOptions.IsDefaultCollection)]
        public LanguageElementCollection Languages
        {
            get
            {
                // Reads through the unnamed default collection, so language elements sit directly
                // inside the languageInfo section with no wrapper element.
                return (LanguageElementCollection)base[PropLanguages];
            }
        }
    }
}
