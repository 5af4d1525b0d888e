using System.Windows;
using System.Windows.Controls;


namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for Switch.xaml
    /// </summary>
    public partial class Switch : UserControl
    {
        //----------------------------------------
        // Class variables
        //----------------------------------------
        private bool _isOn;


        #region Class constructor

        //----------------------------------------
        // Switch()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.Switch
        // Class: Switch
        // Description: Class constructor
        //----------------------------------------
        public Switch()
        {
            this.InitializeComponent();
            // Sets the initial picture before isOn is ever assigned, so a new switch shows as off.
            this.refreshVisibility();
        }

        #endregion

        #region Class Properties

        //----------------------------------------
        // isOn
        // Class: Switch
        //----------------------------------------
        public bool isOn
        {
            get { return this._isOn; }
            set
            {
                // Setting isOn always updates the picture, even when the value does not change.
                this._isOn = value;
                this.refreshVisibility();
            }
        }

        #endregion

        #region Show/Hide OFF/ON

        //----------------------------------------
        // refreshVisibility()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.Switch
        // Class: Switch
        // Description: This function is called when the value stored
        //              in _isOn changes and changes the visibility of
        //              the OFF and ON of the switch
        //----------------------------------------
        private void refreshVisibility()
        {
            // When _isOn is true, the elements named "Off" are shown and the "On" ones hidden;
            // when false, the reverse. The names are the opposite of the state they stand for, so
            // the mapping must be kept as is. Hidden rather than Collapsed keeps the layout size
            // fixed.
            if (this._isOn)
            {
                this.rectangleOff.Visibility = Visibility.Visible;
                this.rectangleOff1.Visibility = Visibility.Visible;
                this.pathOff.Visibility = Visibility.Visible;
                this.viewOff.Visibility = Visibility.Visible;

                this.rectangleOn.Visibility = Visibility.Hidden;
                this.rectangleOn1.Visibility = Visibility.Hidden;
                this.pathOn.Visibility = Visibility.Hidden;
                this.viewOn.Visibility = Visibility.Hidden;
            }
            else
            {
                this.rectangleOff.Visibility = Visibility.Hidden;
                this.rectangleOff1.Visibility = Visibility.Hidden;
                this.pathOff.Visibility = Visibility.Hidden;
                this.viewOff.Visibility = Visibility.Hidden;

                this.rectangleOn.Visibility = Visibility.Visible;
                this.rectangleOn1.Visibility = Visibility.Visible;
                this.pathOn.Visibility = Visibility.Visible;
                this.viewOn.Visibility = Visibility.Visible;
            }
        }

        #endregion
    } // end of Switch class
} // end of Dynacom.Configure_Device.Meter_Configuration.MeterDrawings namespace
