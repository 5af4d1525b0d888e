/*
 * Keeps a list of help page paths paired with custom notes, and loads or saves it at a file path
 * given at construction through the inherited loadConfFile and saveConfFile. Loading replaces the
 * list only when the file exists and yields a non-null object; otherwise the current list stays.
 * Load failures are logged and shown in a message box rather than thrown.
 */
using Dynacom.BasicClasses;
using Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml.Serialization;

namespace Dynacom
{
    #region Project Custom Help Notes - Start Class

    /// <summary>
    /// CustomHelpNotes Class
    /// </summary>
    [Serializable]
    public class CustomHelpNotes : SerialiseDeserialise
    {
        #region Class variables

        /// <summary>
        /// Starts empty, so a missing file leaves an empty list rather than null.
        /// </summary>
        private List<CustomHelpNoteElement> _customNotes = new List<CustomHelpNoteElement>();
        [NonSerialized]
        private string _path = string.Empty;

        #endregion Class variables

        #region Class Constructor

        //---------------------
        // CustomHelpNotes()
        // Constructor
        //---------------------
        public CustomHelpNotes(string path)
            : base()
        {
            this._path = path;
        }

        #endregion Class Constructor

        #region Class Properties

        //---------------------
        // CustomNoteList
        // Property
        //---------------------
        public List<CustomHelpNoteElement> CustomNoteList
        {
            get { return this._customNotes; }
            set { this._customNotes = value; }
        }

        #endregion Class Properties

        #region Class Methods

        public void loadCustomNotes()
        {
            try
            {
                if (File.Exists(this._path))
                {
                    // The cast throws if the file holds some other type, and the catch below
                    // handles that.
                    CustomHelpNotes temp = (CustomHelpNotes)this.loadConfFile(this._path);

                    if (temp != null)
                    {
                        // The list is swapped for the loaded one, not merged, so notes added
                        // before loading are dropped.
                        this._customNotes = temp.CustomNoteList;
                    }
                }
            }
            catch (Exception)
            {
                Logger.Logger.Error("Error: Unable to load help notes", "Help Custom Notes");
                MessageBox.Show("Error: Unable to load help notes", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public bool saveCustomNotes()
        {
            // The result comes straight from saveConfFile, and nothing here catches its
            // exceptions.
            return this.saveConfFile(this._path);
        }

        #endregion Class Methods
    }

    /// <summary>
    /// This is used as a helping class in order to store
    /// help pages paths and the comments made for them when 
    /// the page has customisations that have been added
    /// </summary>
    [Serializable]
    public class CustomHelpNoteElement
    {
        /// <summary>
        /// Names the help page that the note belongs to.
        /// </summary>
        public string HelpPagePath { get; set; }
        public string CustomNote { get; set; }
    }

    #endregion Project Custom Help Notes - End class
}
