/*
 * A WPF window on WindowBase that holds a meter type plus lists that start empty. Its constructor
 * stores the type, loads the XAML layout, passes the root grid to setForm, then calls
 * setEnvironmentForMeter, in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using Dynacom.BasicClasses;
using Dynacom.MyControls;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;

namespace Dynacom.Configure_Device.Meter_Configuration 
{
    public partial class AssignmentsWindow : WindowBase
    {

        MeterTypeForAssignment _meterType;

        UInt16 _dontRemoveGroup = 7;

        List<RegisterNamesFC> _downloadRegisters = new List<RegisterNamesFC>();

        List<string> _downloadGroups = new List<string>();

        int _rememberIndex;

        bool _handledAssignmentChange = false;

        public AssignmentsWindow(ref AppConfig appConfig, MeterTypeForAssignment meterType, Window owner)
            : base(ref appConfig, owner)
        {
            // Stored before setEnvironmentForMeter runs, so the window can adapt its layout to this
            // meter type.
            _meterType = meterType;
            // Must run before setForm, because windowGrid is a XAML-named element that stays null
            // until the markup is loaded.
            InitializeComponent();

            setForm(windowGrid);
            setEnvironmentForMeter();
        }
    }
}
