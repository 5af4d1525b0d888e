/*
 * Edits how floating-point values are exchanged: 2 or 4 bytes, and Lo-Hi or Hi-Lo word order.
 * WindowBase calls setUploadDownloadFC to pick the FLOATING_POINT register group and
 * initializeForm to fill the controls.
 */
using System.Windows;
using System.Windows.Controls;

using Logger;

namespace Dynacom.Configure_Device.IO_Configuration
{
    /// <summary>
    /// Interaction logic for FloatingPointModeWindow.xaml
    /// </summary>
    public partial class FloatingPointModeWindow : BasicClasses.WindowBase
    {
        public FloatingPointModeWindow(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid, true);
            _helpID = @"Flow Computer Communication Settings.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.FLOATING_POINT);
        }

        internal override void initializeForm(bool fill)
        {
            setElement(radioButton2Bytes, RegisterNamesFC.FLOATING_POINT_BYTES);
            setElement(myRadioButtonLoHi, RegisterNamesFC.SENDING_SEQUENCE);

            // Only the 2-byte and Lo-Hi buttons are bound to registers, so their partners are set
            // as the inverse; a null IsChecked stays null under the lifted operator.
            radioButton4Bytes.IsChecked = !radioButton2Bytes.IsChecked;
            myRadioButtonHiLo.IsChecked = !myRadioButtonLoHi.IsChecked;
        }

    }
}
