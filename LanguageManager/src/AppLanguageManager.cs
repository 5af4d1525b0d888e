namespace PRIVORA.Dynacom.LanguageManager
{
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.Linq;
    using System.Windows;
    using PRIVORA.Dynacom.Common;

    /// <summary>
    /// LanguageChangedDelegate.
    /// </summary>
    /// <returns>
    /// status bool.
    /// </returns>
    public delegate bool LanguageChangedDelegate();

    /// <summary>
    /// App Language.
    /// </summary>
    public static class AppLanguageManager
    {
        #region Data Members

        /// <summary>
        /// Change Language Command.
        /// </summary>
        private static RelayCommand changeLanguageCommand;

        /// <summary>
        /// Languages View Model.
        /// </summary>
        private static ObservableCollection<CheckableCommandViewModel> languagesViewModel;

        /// <summary>
        /// LanguageChangedDelegate.
        /// </summary>
        private static LanguageChangedDelegate languageChangedDelegate;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="AppLanguageManager"/> class.
        /// </summary>
        static AppLanguageManager()
        {
            languageChangedDelegate = null;
            languagesViewModel = new ObservableCollection<CheckableCommandViewModel>();
            // Runs on first use of any member. It reads the exe configuration file and may rewrite
            // it.
            LoadLanguages();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the flow direction.
        /// </summary>
        public static FlowDirection FlowDirection
        {
            get
            {
                // Falls back to LeftToRight when no menu line is checked or no element in the file
                // is selected.
                var lang = GetSelectedLanguage();
                if (lang != null)
                {
                    return lang.LanguageFlowDirection;
                }

                return FlowDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Gets or sets the languages view model.
        /// </summary>
        public static ObservableCollection<CheckableCommandViewModel> LanguagesViewModel
        {
            get
            {
                return languagesViewModel;
            }

            set
            {
                languagesViewModel = value;
            }
        }

        /// <summary>
        /// Gets the change language command.
        /// </summary>
        public static RelayCommand ChangeLanguageCommand
        {
            get
            {
                if (changeLanguageCommand == null)
                {
                    // Created once and shared by every menu line. The parameter is the language
                    // name.
                    changeLanguageCommand = new RelayCommand(
                        param => ChangeLanguageCommandExecute(param),
                        param => CanChangeLanguageCommand(param));
                }

                return changeLanguageCommand;
            }
        }
        #endregion
        #region Public Methods
        
        /// <summary>
        /// Gets the current culture language code.
        /// </summary>
        /// <returns>
        /// Language code as string.
        /// </returns>
        public static string GetCurrentCultureLanguageCode()
        {
            var lang = GetSelectedLanguage();
            if (lang != null)
            {
                return lang.LanguageCode;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the languageChangedDelegate.
        /// </summary>
        /// <param name="languageDelegate">
        /// LanguageChangedDelegate.
        /// </param>
        public static void SetLanguageChangedDelegate(LanguageChangedDelegate languageDelegate)
        {
            languageChangedDelegate = languageDelegate;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the languages.
        /// </summary>
        private static void LoadLanguages()
        {
            var exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var section = exeConfiguration.GetSection("languageInfo") as LanguageInfoSection;
            if (section != null && section.Languages != null && section.Languages.Count > 0)
            {
                bool save = false;
                CheckableCommandViewModel line;
                foreach (LanguageElement lang in section.Languages)
                {
                    // The check state starts from the file. The line is only unchecked below if an
                    // earlier language already holds the selection.
                    line = new CheckableCommandViewModel(false, lang.IsSelected, lang.LanguageName, ChangeLanguageCommand);

                    ////First lang becomes default
                    if (lang.IsSelected)
                    {
                        // If many elements are selected, select only the first; mark isChanged
                        if (languagesViewModel.Any(x => x.IsChecked))
                        {
                            // The first selected language wins. For example, with isSelected true
                            // on the second and fourth elements, only the second stays selected,
                            // in both the menu and the file.
                            line.IsChecked = false;
                            lang.IsSelected = false;
                            save = true;
                        }
                    }

                    languagesViewModel.Add(line);
                }

                // If none are selected, force select the first one; mark isChanged
                if (!languagesViewModel.Any(x => x.IsChecked))
                {
                    // The Count > 0 guard above ensures a first element exists.
                    languagesViewModel.ElementAt(0).IsChecked = true;
                    section.Languages[0].IsSelected = true;
                    save = true;
                }

                // If file modified by first use, save Module
                if (save)
                {
                    foreach (LanguageElement language in section.Languages)
                    {
                        section.Languages[section.Languages.IndexOf(language)].IsSelected = language.IsSelected;
                    }
                    
                    // Written only when the file needed correcting, so a well-formed file is left
                    // untouched.
                    exeConfiguration.Save();
                }
            }
        }

        /// <summary>
        /// Gets the selected language.
        /// </summary>
        /// <returns>
        /// Language Element.
        /// </returns>
        private static LanguageElement GetSelectedLanguage()
        {
            // The answer comes from the file on disk, not from the menu. The menu state only
            // decides whether to look at all.
            var clicked = languagesViewModel.FirstOrDefault(x => x.IsChecked);
            if (clicked != null)
            {
                var exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var section = exeConfiguration.GetSection("languageInfo") as LanguageInfoSection;
                foreach (LanguageElement language in section.Languages)
                {
                    if (language.IsSelected)
                    {
                        return language;
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Changes the language command execute.
        /// </summary>
        /// <param name="param">
        /// The parameter.
        /// </param>
        private static void ChangeLanguageCommandExecute(object param)
        {
            string languageToBeApplied = param as string;
            if (!string.IsNullOrEmpty(languageToBeApplied))
            {
                var exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var section = exeConfiguration.GetSection("languageInfo") as LanguageInfoSection;
                foreach (LanguageElement language in section.Languages)
                {
                    if (language.LanguageName == languageToBeApplied)
                    {
                        language.IsSelected = true;
                    }
                    else
                    {
                        language.IsSelected = false;
                    }

                    // Keeps the menu check marks in step with the flags just written, matching by
                    // display name.
                    CheckableCommandViewModel selected = languagesViewModel.FirstOrDefault(x => x.DisplayName == language.LanguageName);
                    if (selected != null)
                    {
                        selected.IsChecked = language.IsSelected;
                    }
                }

                // Saved before the host is notified, so the host sees the new choice.
                exeConfiguration.Save(ConfigurationSaveMode.Modified);

                if (languageChangedDelegate != null)
                {
                    // Without a delegate the choice is still saved; the host is simply not told.
                    if (languageChangedDelegate() == true)
                    {
                        RestartApplication();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can change language command] the specified parameter.
        /// </summary>
        /// <param name="param">
        /// The parameter.
        /// </param>
        /// <returns>
        ///   <c>true</c> if this instance [can change language command] the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        private static bool CanChangeLanguageCommand(object param)
        {
            var languageName = param as string;
            if (!string.IsNullOrEmpty(languageName))
            {
                foreach (var lang in languagesViewModel)
                {
                    if (lang.DisplayName == languageName)
                    {
                        // Disables the command for the language already in use. A non-string,
                        // empty or unknown name also leaves it disabled.
                        return !lang.IsChecked;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Restarts the application.
        /// </summary>
        private static void RestartApplication()
        {
        }
        #endregion
    }
}
