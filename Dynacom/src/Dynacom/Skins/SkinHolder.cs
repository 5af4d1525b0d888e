/*
 * Keeps the application's skin as a list of resource-key and color-string pairs and pushes it into
 * WPF resources. The constructor fills that list from hard-coded defaults, from a skin file, or
 * from the colors now in the application's resources, and captures the first two merged resource
 * dictionaries: main colors, then wiring colors. applySkin then builds fresh color dictionaries
 * holding only the keys of those two captured dictionaries, looks each color up in the list and
 * replaces Application.Current.Resources wholesale. Colors can be edited by key with setColor and
 * written to a skin file with saveSkinToFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using System.Windows;

using Dynacom.BasicClasses;
using System.IO;
using System.Xml.Serialization;
using ProgramVariablesParser;
using System.Windows.Controls;


namespace Dynacom.Skins
{
    /// <summary>
    /// Serializable so saveSkinToFile can write the whole instance through the base class;
    /// loadSkinFromFile reads such an instance back but copies only its ColorList into this one.
    /// </summary>
    [Serializable]
    public class SkinHolder : SerialiseDeserialise
    {
        /// <summary>
        /// Captured from merged dictionary 0 of the application resources. Its keys decide which
        /// main colors applySkin emits, and fillSkinHolderFromDictionary reads its current values.
        /// The reference is kept even after applySkin swaps the application resources.
        /// </summary>
        [NonSerialized]
        ResourceDictionary _resources;
        /// <summary>
        /// Same role as _resources for merged dictionary 1, from which the four Wiring keys are
        /// read.
        /// </summary>
        [NonSerialized]
        ResourceDictionary _wiringResources;

        /// <summary>
        /// Selects the constructor branch and, for any name other than the two special ones, the
        /// skin file to load.
        /// </summary>
        [NonSerialized]
        string _skinName;

        /// <summary>
        /// Ordered key and color pairs. The color strings are anything
        /// ColorConverter.ConvertFromString accepts, and are stored in #AARRGGBB form by the
        /// defaults and by fillSkinHolderFromDictionary. With duplicate keys, getColor reads the
        /// first match while setColor updates all of them.
        /// </summary>
        private List<ColorSerializerKey> _colorList = new List<ColorSerializerKey>();
        public List<ColorSerializerKey> ColorList { get { return _colorList; } set { _colorList = value; } }

        /// <summary>
        /// Skin folder with a trailing backslash, set in the constructor, so file names are plain
        /// concatenation of folder, name and _skinExtension.
        /// </summary>
        [NonSerialized]
        string _skinDirectoryPath = string.Empty;

        /// <summary>
        /// Extension appended to every skin file name on load and on save.
        /// </summary>
        [NonSerialized]
        string _skinExtension = ".fcsf";

        /// <summary>
        /// Requires Application.Current.Resources to have at least two merged dictionaries. Default
        /// and untiled are matched exactly and case-sensitively, and any other name is taken as a
        /// skin file name. setSkin is ignored for untiled, which never applies anything.
        /// </summary>
        public SkinHolder(string skinName, bool setSkin, AppConfig appconfig)
        {
            _skinDirectoryPath = appconfig.appParameters.skinParameters.skinPath + "\\";
            _skinName = skinName;
            
            if (_skinName == "Default")
            {
                // The list is filled before the dictionaries are captured, so applySkin can
                // resolve every key straight away.
                setToDefaultSkin();
                // Indexes 0 and 1 stay meaningful after a skin is applied, because applySkin
                // builds its replacement resources with the main and wiring color dictionaries
                // added first and second.
                _resources = System.Windows.Application.Current.Resources.MergedDictionaries[0];
                _wiringResources = System.Windows.Application.Current.Resources.MergedDictionaries[1];

                if (setSkin)
                    applySkin();
            }
            else if (_skinName == "untiled")
            {
                // Here the capture must come first, because fillSkinHolderFromDictionary reads the
                // colors out of these two dictionaries.
                _resources = System.Windows.Application.Current.Resources.MergedDictionaries[0];
                _wiringResources = System.Windows.Application.Current.Resources.MergedDictionaries[1];
                // Snapshots whatever colors are live now, such as a previously applied skin,
                // without changing the UI.
                fillSkinHolderFromDictionary();
            }
            else
            {
                // A missing file falls back to the default colors. A failed load shows an error
                // and leaves the list as it was, which is empty for a new instance, so applySkin
                // would then set every key to Black.
                loadSkinFromFile();
                _resources = System.Windows.Application.Current.Resources.MergedDictionaries[0];
                _wiringResources = System.Windows.Application.Current.Resources.MergedDictionaries[1];

                if(setSkin)
                    applySkin();
            }
        }

        /// <summary>
        /// Empties the list in place; getColor then returns Black for every key until the list is
        /// refilled.
        /// </summary>
        public void clearSkinSerializerList()
        {
            _colorList.Clear();
        }

        /// <summary>
        /// Gets color for propertyKey (name of the resource)
        /// </summary>
        public System.Windows.Media.Color getColor(string propertyKey)
        {
            // A null list, which the public ColorList setter allows, is treated like a missing
            // key.
            if (_colorList != null)
            {
                foreach (ColorSerializerKey csk in _colorList)
                {
                    // The first match wins, and the string is parsed on every call: "#FF545454"
                    // gives A=255 and R=G=B=84. A string ColorConverter cannot parse throws out of
                    // this method.
                    if (csk.PropertyKey == propertyKey)
                        return (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(csk.ColorKey);
                }
            }

            // Fallback for an unknown key; applySkin relies on it, so every captured key gets some
            // color even when the list lacks it.
            return System.Windows.Media.Colors.Black;
        }

        /// <summary>
        /// Sets the color with the specified colorKey, for the resource propertyKey
        /// </summary>
        public void setColor(string propertyKey, string colorKey)
        {
            // Every entry with a matching key is changed. An unknown key adds nothing, so a key
            // must already be in the list (from the defaults, a file or a dictionary snapshot) to
            // be settable. The color string is not checked here; a bad one surfaces when getColor
            // parses it.
            if (_colorList != null)
            {
                foreach (ColorSerializerKey csk in _colorList)
                {
                    if (csk.PropertyKey == propertyKey)
                        csk.ColorKey = colorKey;
                }
            }
        }

        public void loadSkinFromFile()
        {
            try
            {
                // For example, a skinPath of Skins and a skin name of Blue give Skins\Blue.fcsf.
                string skinFileName = _skinDirectoryPath + _skinName + _skinExtension;
                if (File.Exists(skinFileName))
                {
                    SkinHolder sh = (SkinHolder)loadConfFile(_skinDirectoryPath + _skinName + _skinExtension);
                    // Only the color list is taken from the loaded instance; its folder, name and
                    // dictionaries are not copied.
                    _colorList = sh.ColorList;
                }
                else
                {
                    setToDefaultSkin();
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged and shown but not rethrown, so the constructor carries on,
                // still captures the dictionaries and applies the skin if asked.
                Logger.Logger.Error("Unable to load skin.", "SkinHolder.cs");
                System.Windows.MessageBox.Show("Error: Unable to load skin.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Writes this whole instance under the given name rather than _skinName, so the current
        /// colors can be saved as a new skin. The result is whatever saveConfFile reports.
        /// </summary>
        public bool saveSkinToFile(string skinName)
        {
            return saveConfFile(_skinDirectoryPath + skinName + _skinExtension);
        }

        /// <summary>
        /// Builds new dictionaries holding exactly the keys of the two captured dictionaries, each
        /// mapped to getColor of the key's text. A key absent from the list therefore becomes
        /// Black, and list entries whose keys are absent from the dictionaries are dropped.
        /// Assigning the result replaces all application-level resources, including anything else
        /// that was merged there.
        /// </summary>
        public void applySkin()
        {
            ResourceDictionary newCannelDF = new ResourceDictionary();
            ResourceDictionary newWiringColors = new ResourceDictionary();
            ResourceDictionary newResources = new ResourceDictionary();

            foreach (var key in _resources.Keys)
            {
                // Keys are stored as strings via ToString whatever their type in the captured
                // dictionary, and the values are Color structs rather than strings.
                newCannelDF[key.ToString()] = getColor(key.ToString());
            }

            foreach (var key in _wiringResources.Keys)
            {
                newWiringColors[key.ToString()] = getColor(key.ToString());
            }

            // The order matters: these two must stay at index 0 and 1, where the next SkinHolder
            // constructor looks for them.
            newResources.MergedDictionaries.Add(newCannelDF);
            newResources.MergedDictionaries.Add(newWiringColors);

            // Loaded fresh on every apply and added after the color dictionaries, so WPF lookups
            // of a key defined in several merged dictionaries find the later one first.
            newResources.MergedDictionaries.Add((System.Windows.Application.LoadComponent(new Uri("./Skins/Resources/ActiveBrushResource.xaml", UriKind.Relative)) as ResourceDictionary));
            newResources.MergedDictionaries.Add((System.Windows.Application.LoadComponent(new Uri("./Skins/Resources/ActiveStyleResource.xaml", UriKind.Relative)) as ResourceDictionary));

            System.Windows.Application.Current.Resources = newResources;
        }

        /// <summary>
        /// Requires every listed key to be present in the captured dictionaries as a Color; a
        /// missing key or a non-Color value makes the unboxing cast throw. Color.ToString yields
        /// #AARRGGBB, the same form the defaults use, so a snapshot can be saved and reloaded like
        /// any skin.
        /// </summary>
        private void fillSkinHolderFromDictionary()
        {
            _colorList.Clear();
            // The 38 main keys and their order match setToDefaultSkin. Names such as Highlihted
            // and Pupup must stay spelled exactly as the resource keys.
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowBackgroundGradientStartColor", ColorKey = ((Color)_resources["MainWindowBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowBackgroundGradientStopColor", ColorKey = ((Color)_resources["MainWindowBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBackgroundGradientStartColor", ColorKey = ((Color)_resources["MainWindowTabBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBackgroundGradientStopColor", ColorKey = ((Color)_resources["MainWindowTabBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBorderColor", ColorKey = ((Color)_resources["MainWindowTabBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuItemForegroundColor", ColorKey = ((Color)_resources["MenuItemForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuBackgroundColor", ColorKey = ((Color)_resources["MenuBackgroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuBorderColor", ColorKey = ((Color)_resources["MenuBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "HighlightedMenuItemBackgroundColor", ColorKey = ((Color)_resources["HighlightedMenuItemBackgroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "HighlightedMenuItemBorderColor", ColorKey = ((Color)_resources["HighlightedMenuItemBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledForegroundColor", ColorKey = ((Color)_resources["DisabledForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonHighlihtedBackgroundGradientStartColor", ColorKey = ((Color)_resources["LeftPanelButtonHighlihtedBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonHighlihtedBackgroundGradientStopColor", ColorKey = ((Color)_resources["LeftPanelButtonHighlihtedBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonForegroundColor", ColorKey = ((Color)_resources["LeftPanelButtonForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBackgroundGradientStartColor", ColorKey = ((Color)_resources["CalibrationPupupButtonBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBackgroundGradientStopColor", ColorKey = ((Color)_resources["CalibrationPupupButtonBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBorderColor", ColorKey = ((Color)_resources["CalibrationPupupButtonBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonForegroundColor", ColorKey = ((Color)_resources["CalibrationPupupButtonForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBackgroundGradientStartColor", ColorKey = ((Color)_resources["AdditionalButtonBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBackgroundGradientStopColor", ColorKey = ((Color)_resources["AdditionalButtonBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBorderColor", ColorKey = ((Color)_resources["AdditionalButtonBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonForegroundColor", ColorKey = ((Color)_resources["AdditionalButtonForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "FlowComputerTypeTitleColor", ColorKey = ((Color)_resources["FlowComputerTypeTitleColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "ActiveTabTitleColor", ColorKey = ((Color)_resources["ActiveTabTitleColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBackgroundGradientStartColor", ColorKey = ((Color)_resources["DialogWindowButtonBackgroundGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBackgroundGradientStopColor", ColorKey = ((Color)_resources["DialogWindowButtonBackgroundGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonForegroundColor", ColorKey = ((Color)_resources["DialogWindowButtonForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBorderColor", ColorKey = ((Color)_resources["DialogWindowButtonBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonBackgroundColor", ColorKey = ((Color)_resources["DisabledDialogWindowButtonBackgroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonBorderColor", ColorKey = ((Color)_resources["DisabledDialogWindowButtonBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonForegroundColor", ColorKey = ((Color)_resources["DisabledDialogWindowButtonForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowSeparatorLineColor", ColorKey = ((Color)_resources["DialogWindowSeparatorLineColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowBackgroundBrushGradientStartColor", ColorKey = ((Color)_resources["DialogWindowBackgroundBrushGradientStartColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowBackgroundBrushGradientStopColor", ColorKey = ((Color)_resources["DialogWindowBackgroundBrushGradientStopColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowLabelForegroundColor", ColorKey = ((Color)_resources["DialogWindowLabelForegroundColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowComponentBorderColor", ColorKey = ((Color)_resources["DialogWindowComponentBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowGroupBorderColor", ColorKey = ((Color)_resources["DialogWindowGroupBorderColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowFrameBorderColor", ColorKey = ((Color)_resources["DialogWindowFrameBorderColor"]).ToString() });

            // The four wiring keys are read from the second captured dictionary, not the first.
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringTitleColor", ColorKey = ((Color)_wiringResources["WiringTitleColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringLabelColor", ColorKey = ((Color)_wiringResources["WiringLabelColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringColor", ColorKey = ((Color)_wiringResources["WiringColor"]).ToString() });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringShadowColor", ColorKey = ((Color)_wiringResources["WiringShadowColor"]).ToString() });
        }

        /// <summary>
        /// Clears the list, then refills it with 42 fixed entries (38 main and 4 wiring), all with
        /// FF alpha. These are the colors for the Default skin and for any named skin whose file
        /// does not exist.
        /// </summary>
        private void setToDefaultSkin()
        {
            _colorList.Clear();
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowBackgroundGradientStartColor", ColorKey = "#FF202020" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowBackgroundGradientStopColor", ColorKey = "#FF202020" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBackgroundGradientStartColor", ColorKey = "#FF202020" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBackgroundGradientStopColor", ColorKey = "#FF545454" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MainWindowTabBorderColor", ColorKey = "#FFC0C0C0" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuItemForegroundColor", ColorKey = "#FFFFF8DC" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuBackgroundColor", ColorKey = "#FF444242" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "MenuBorderColor", ColorKey = "#FF696969" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "HighlightedMenuItemBackgroundColor", ColorKey = "#FF657071" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "HighlightedMenuItemBorderColor", ColorKey = "#FF6897A8" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledForegroundColor", ColorKey = "#FFB7B7B7" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonHighlihtedBackgroundGradientStartColor", ColorKey = "#FF292A2B" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonHighlihtedBackgroundGradientStopColor", ColorKey = "#FF0E5393" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "LeftPanelButtonForegroundColor", ColorKey = "#FFDAA420" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBackgroundGradientStartColor", ColorKey = "#FFFFE4C4" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBackgroundGradientStopColor", ColorKey = "#FFDEB887" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonBorderColor", ColorKey = "#FFF4A460" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "CalibrationPupupButtonForegroundColor", ColorKey = "#FF000000" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBackgroundGradientStartColor", ColorKey = "#FF696969" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBackgroundGradientStopColor", ColorKey = "#FF202020" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonBorderColor", ColorKey = "#FF708090" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "AdditionalButtonForegroundColor", ColorKey = "#FFDAA420" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "FlowComputerTypeTitleColor", ColorKey = "#FFDAA520" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "ActiveTabTitleColor", ColorKey = "#FFDAA520" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBackgroundGradientStartColor", ColorKey = "#FFF5DEB3" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBackgroundGradientStopColor", ColorKey = "#FFD47C22" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonForegroundColor", ColorKey = "#FF000000" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowButtonBorderColor", ColorKey = "#FF000000" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonBackgroundColor", ColorKey = "#FF808080" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonBorderColor", ColorKey = "#FFA9A9A9" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DisabledDialogWindowButtonForegroundColor", ColorKey = "#FFA9A9A9" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowSeparatorLineColor", ColorKey = "#FFDAA520" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowBackgroundBrushGradientStartColor", ColorKey = "#FF202020" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowBackgroundBrushGradientStopColor", ColorKey = "#FF545454" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowLabelForegroundColor", ColorKey = "#FFFFF8DC" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowComponentBorderColor", ColorKey = "#FFFFDAB9" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowGroupBorderColor", ColorKey = "#FFC0C0C0" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "DialogWindowFrameBorderColor", ColorKey = "#FFDAA520" });

            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringTitleColor", ColorKey = "#FFDAA520" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringLabelColor", ColorKey = "#FFFFF8DC" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringColor", ColorKey = "#FFFFF8DC" });
            _colorList.Add(new ColorSerializerKey { PropertyKey = "WiringShadowColor", ColorKey = "#FF000000" });
        }

        /// <summary>
        /// Renders each list entry as a XAML Color element with decimal channels. For example,
        /// "#FF202020" under MainWindowBackgroundGradientStartColor becomes a Color element with
        /// that x:Key and R, G, B of 32 and A of 255. All lines are then written to a fixed text
        /// file, replacing any earlier one.
        /// </summary>
        private void generateSkinResourceColors()
        {
            string delete = "";
            Color c;
            foreach (ColorSerializerKey csk in _colorList)
            {
                c = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(csk.ColorKey);
                delete += "<Color x:Key=" + '"' + csk.PropertyKey + '"' + " R=" + '"' + c.R.ToString() + '"' + " G=" + '"' + c.G.ToString() + '"' + " B=" + '"' + c.B.ToString() + '"' + " A=" + '"' + c.A.ToString() + '"' + "/>\r\n";

            }

            FileStream ff = new FileStream("c:\\ResourceColors.txt", FileMode.Create);
            StreamWriter writer = new StreamWriter(ff, Encoding.UTF8);

            // WriteLine adds one more line break after the last entry's own CRLF.
            writer.WriteLine(delete);
            writer.Flush();
            writer.Close();
            ff.Close();
        }
        /// <summary>
        /// Emits the list as C# statements in the exact shape of setToDefaultSkin, so the current
        /// colors can be pasted in as new defaults. Each color is normalized through parse and
        /// ToString, so a ColorKey of Red is written as #FFFF0000.
        /// </summary>
        private void generateSkinDefault()
        {
            string delete = "";
            Color c;
            foreach (ColorSerializerKey csk in _colorList)
            {
                c = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(csk.ColorKey);
                delete += "_colorList.Add(new ColorSerializerKey { PropertyKey = " + '"' + csk.PropertyKey + '"' + ", ColorKey = " + '"' + c.ToString() + '"' + "  });\r\n";
            }

            FileStream ff = new FileStream("c:\\DefoultColors.txt", FileMode.Create);
            StreamWriter writer = new StreamWriter(ff, Encoding.UTF8);

            writer.WriteLine(delete);
            writer.Flush();
            writer.Close();
            ff.Close();

        }
        /// <summary>
        /// Produces the same XAML lines as generateSkinResourceColors, but with every color
        /// replaced by White (R, G, B and A all 255), keeping only the keys. The parse before the
        /// overwrite still runs, so an unparsable ColorKey throws even though its value is not
        /// used.
        /// </summary>
        private void generateSkinResourceWhite()
        {
            string delete = "";
            Color c;

            foreach (ColorSerializerKey csk in _colorList)
            {
                c = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(csk.ColorKey);
                c = System.Windows.Media.Colors.White;
                delete += "<Color x:Key=" + '"' + csk.PropertyKey + '"' + " R=" + '"' + c.R.ToString() + '"' + " G=" + '"' + c.G.ToString() + '"' + " B=" + '"' + c.B.ToString() + '"' + " A=" + '"' + c.A.ToString() + '"' + "/>\r\n";

            }

            FileStream ff = new FileStream("c:\\test.txt", FileMode.Create);
            StreamWriter writer = new StreamWriter(ff, Encoding.UTF8);

            writer.WriteLine(delete);
            writer.Flush();
            writer.Close();
            ff.Close();
        }
    }

    /// <summary>
    /// One serializable key and color pair; PropertyKey must equal a key in the captured
    /// dictionaries to have any effect in applySkin.
    /// </summary>
    [Serializable]
    public class ColorSerializerKey
    {
        public string PropertyKey { get; set; }
        /// <summary>
        /// Any string ColorConverter.ConvertFromString accepts, such as #AARRGGBB hex or a color
        /// name; it is parsed only when read by getColor or the generate methods.
        /// </summary>
        public string ColorKey { get; set; }
    }
}
