/*
 * A WPF dialog that lists the skin files in the configured skin folder and lets the user apply,
 * add, edit, rename or delete them. readSkinDirectory rebuilds the list from disk. It puts a fixed
 * "Default" entry at index 0, followed by each file name with the extension removed. The edit,
 * rename and delete paths refuse index 0. Applying a skin goes through the two setSkin overloads,
 * which update the label, construct a SkinHolder with the name and the shared AppConfig, and store
 * the name as currentSkin. After add, edit, rename and a successful delete, the list is re-read
 * from the folder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Dynacom.Skins
{
    /// <summary>
    /// Interaction logic for SkinManipulatingWindow.xaml
    /// </summary>
    public partial class SkinManipulatingWindow : Window
    {
        /// <summary>
        /// Holds the config passed to the constructor. currentSkin is written on it, and it is
        /// handed on to SkinHolder, SkinEditWindow and Help.
        /// </summary>
        private AppConfig _appConfig = null;

        /// <summary>
        /// Set in the constructor with a trailing backslash, so skin file paths are built by plain
        /// concatenation of folder, name and extension.
        /// </summary>
        private string _skinDirectoryPath = string.Empty;
        /// <summary>
        /// Serves both as the file filter for the folder listing and as the suffix stripped from
        /// names shown in the list.
        /// </summary>
        private string _skinExtension = ".fcsf";
        public SkinManipulatingWindow(ref AppConfig appconfig)
        {
            InitializeComponent();
            _appConfig = appconfig;
            // For example, a skinPath of "Skins" becomes "Skins\", and a skin named Blue maps to
            // "Skins\Blue.fcsf".
            _skinDirectoryPath = _appConfig.appParameters.skinParameters.skinPath + @"\";
            // The list must be filled before focus is moved to it below.
            readSkinDirectory();
            addHelp();
            this.KeyDown += new KeyEventHandler(Esc_Enter_Delete_KeyDown);
            // Focus goes to the list box so arrow keys select skins without a click first.
            Keyboard.ClearFocus();
            Keyboard.Focus(listBoxSkins);
            FocusManager.SetFocusedElement(this, listBoxSkins);
            // Shows the stored current skin name as given, whether or not a matching file is in
            // the list.
            myTextBlockCurrentSkin.Text = appconfig.appParameters.skinParameters.currentSkin;
        }




        /// <summary>
        /// Handles the Esc_Enter_Delete_KeyDown event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void Esc_Enter_Delete_KeyDown(object sender, KeyEventArgs e)
        {
            // Window-level shortcuts that mirror the buttons: Escape closes, Enter applies the
            // selection, Delete removes it.
            if (e.Key == Key.Escape)
            {
                Close();
            }
            else if (e.Key == Key.Return)
            {
                setSkin();
            }
            else if (e.Key == Key.Delete)
            {
                delete();
            }
        }
        #region Help
        /// <summary>
        /// Add Help to this window
        /// </summary>
        private void addHelp()
        {
            // The command has no gesture of its own. The F1 KeyBinding routes it to the handlers
            // below, and CanExecute always reports true.
            RoutedUICommand HelpCommand = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(HelpCommand, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(HelpCommand, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Dynacom.Help.ShowHelp(ref _appConfig, "Set The Color Of The Skin.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion Help

        private void AddDefaultToList()
        {
            // Added first after each Clear, so index 0 always means "Default", which has no file
            // behind it. Other methods rely on this by refusing index 0.
            listBoxSkins.Items.Add("Default");
        }

        private void readSkinDirectory()
        {
            try
            {
                if (System.IO.Directory.Exists(_skinDirectoryPath))
                {
                    // GetFiles returns full paths. Only the file name is kept and the extension is
                    // removed, so "Skins\Blue.fcsf" is listed as "Blue".
                    string[] dirs = System.IO.Directory.GetFiles(_skinDirectoryPath, "*" + _skinExtension);

                    listBoxSkins.Items.Clear();
                    AddDefaultToList();
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        listBoxSkins.Items.Add(System.IO.Path.GetFileName(dirs[i]).Replace(_skinExtension, ""));
                    }
                }
                else
                {
                    // A missing folder is created first. Listing a newly created folder finds no
                    // files, so the list then holds only "Default".
                    System.IO.Directory.CreateDirectory(_skinDirectoryPath);
                    string[] dirs = System.IO.Directory.GetFiles(_skinDirectoryPath, "*" + _skinExtension);

                    listBoxSkins.Items.Clear();
                    AddDefaultToList();
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        listBoxSkins.Items.Add(System.IO.Path.GetFileName(dirs[i]).Replace(_skinExtension, ""));
                    }
                }
            }
            catch (Exception)
            {
                // On failure the list is not rebuilt; the error is logged and shown instead.
                Logger.Logger.Error("Error: Unable to load skin directory.", Name);
                MessageBox.Show("Error: Unable to read skin directory", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);

            }
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            // -1 means nothing is selected; index 0 is the built-in default, which cannot be
            // edited.
            if (listBoxSkins.SelectedIndex != -1)
            {
                if (listBoxSkins.SelectedIndex != 0)
                {
                    string name = listBoxSkins.SelectedValue.ToString();
                    SkinEditWindow sew = new SkinEditWindow(name, ref _appConfig);
                    sew.ShowDialog();
                    // The list is re-read whether or not the dialog reports success.
                    readSkinDirectory();

                    // isOK and skinName are read after the modal dialog has closed.
                    // setSkin(string) ignores a null or empty name.
                    if (sew.isOK)
                    {
                        setSkin(sew.skinName);
                    }
                }
                else
                {
                    MessageBox.Show("You can't edit default skin!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Please select a skin for editing!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        private void buttonAddNew_Click(object sender, RoutedEventArgs e)
        {
            // A new skin starts the editor with the name "untiled".
            SkinEditWindow sew = new SkinEditWindow("untiled", ref _appConfig);
            sew.ShowDialog();
            readSkinDirectory();

            if (sew.isOK)
            {
                setSkin(sew.skinName);
            }
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            delete();

        }
        private void delete()
        {
            if (listBoxSkins.SelectedIndex != -1)
            {
                if (listBoxSkins.SelectedIndex != 0)
                {
                    try
                    {
                        // The path is rebuilt from the displayed name, folder and extension.
                        // File.Delete does not throw when the file is already absent.
                        System.IO.File.Delete(_skinDirectoryPath + listBoxSkins.SelectedValue.ToString() + _skinExtension);
                        // Deleting the active skin falls back to "Default". setSkin("Default")
                        // also writes currentSkin, so the assignment before it is repeated there.
                        if (listBoxSkins.SelectedValue.ToString() == _appConfig.appParameters.skinParameters.currentSkin)
                        {
                            //I have deleted the current skin, the default will be set
                            _appConfig.appParameters.skinParameters.currentSkin = "Default";
                            setSkin("Default");
                        }
                        // Reached only when no exception was thrown, so a failed delete leaves the
                        // list as it was.
                        readSkinDirectory();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error! Please try again!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }

                }
                else
                {
                    MessageBox.Show("You can't delete the default skin!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Please select a skin for deleting!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        private void buttonSetSkin_Click(object sender, RoutedEventArgs e)
        {
            setSkin();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void buttonRename_Click(object sender, RoutedEventArgs e)
        {
            if (listBoxSkins.SelectedIndex != -1)
            {
                if (listBoxSkins.SelectedIndex != 0)
                {
                    string tname = listBoxSkins.SelectedValue.ToString();
                    SkinNameEditor sne = new SkinNameEditor(tname);
                    sne.ShowDialog();
                    // The editor returns its result in skinname. If it matches the current name,
                    // no file is moved.
                    tname = sne.skinname;
                    if (tname != listBoxSkins.SelectedValue.ToString())
                    {
                        try
                        {
                            // File.Move throws if the target name already exists; that case lands
                            // in the catch below.
                            System.IO.File.Move(_skinDirectoryPath + listBoxSkins.SelectedValue.ToString() + _skinExtension, _skinDirectoryPath + tname + _skinExtension);
                            // Renaming the active skin updates the stored name and the label, but
                            // does not construct a new SkinHolder.
                            if (listBoxSkins.SelectedValue.ToString() == _appConfig.appParameters.skinParameters.currentSkin)
                            {
                                //rename the current skin
                                _appConfig.appParameters.skinParameters.currentSkin = tname;
                                this.myTextBlockCurrentSkin.Text = tname;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Error! Please try again!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    // Re-read even when the name was unchanged or the move failed.
                    readSkinDirectory();
                }
                else
                {
                    MessageBox.Show("You can't rename default skin!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Please select a skin for rename!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        private void listBoxSkins_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            setSkin();
        }

        private void setSkin()
        {
            // Uses the list selection, which may be "Default". Order: label first, then
            // SkinHolder, then the stored current skin.
            if (listBoxSkins.SelectedIndex != -1)
            {
                this.myTextBlockCurrentSkin.Text = listBoxSkins.SelectedValue.ToString();
                // The SkinHolder instance is not kept; only its construction with the name, true
                // and the config is used.
                new SkinHolder(listBoxSkins.SelectedValue.ToString(), true, _appConfig);
                _appConfig.appParameters.skinParameters.currentSkin = listBoxSkins.SelectedValue.ToString();
            }
            else
            {
                MessageBox.Show("Please select a skin!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void setSkin(string skinName)
        {
            // Unlike the parameterless overload, an empty or null name returns silently with no
            // message.
            if (skinName != string.Empty && skinName != null)
            {
                this.myTextBlockCurrentSkin.Text = skinName;
                new SkinHolder(skinName, true, _appConfig);
                _appConfig.appParameters.skinParameters.currentSkin = skinName;
            }
        }
    }
}
