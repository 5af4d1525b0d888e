/*
 * Window that binds twenty-three tag text boxes to matching configuration elements and fills their
 * labels with numbers chosen by the flow computer type. The constructor builds the form and sets
 * the help page. initializeForm pairs each textBoxFC n with PROGRAM_VARIABLE_TAG_n, then picks one
 * of two label routines.
 */
using Dynacom.BasicComponents;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for ProgramVariableTags.xaml
    /// </summary>
    public partial class ProgramVariableTags : BasicClasses.WindowBase
    {
        public ProgramVariableTags(ref AppConfig appConfig, System.Windows.Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid);
            _helpID = "Program Variable Tags.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.PROGRAM_VARIABLE_TAGS);
        }

        internal override void initializeForm(bool fill)
        {
            // Boxes 9 to 23 are bound before boxes 1 to 8. Each FindName result is cast to
            // TextBoxFC, so a control of another type with that name makes the cast throw.
            for (int i = 9; i < 24; i++)
            {
                string textBoxName = "textBoxFC" + i.ToString();
                string configElement = "PROGRAM_VARIABLE_TAG_" + i.ToString();
                TextBoxFC textBox = (TextBoxFC)this.FindName(textBoxName);
                setElement(textBox, configElement);
            }

            for (int i = 1; i < 9; i++)
            {
                string textBoxName = "textBoxFC" + i.ToString();
                string configElement = "PROGRAM_VARIABLE_TAG_" + i.ToString();
                TextBoxFC textBox = (TextBoxFC)this.FindName(textBoxName);
                setElement(textBox, configElement);
            }

            FlowComputer flowComputerID = _appConfig.flowComputerID;

            // Only ELITE_EXP gets its own label set; every other flow computer value uses the
            // E-Plus numbers.
            if(flowComputerID == FlowComputer.ELITE_EXP)
            {
                setLabelsELiteExp();
            }
            else
            {
                setLabelsEPlus();
            }
        }

        private void setLabelsEPlus()
        {
            // Labels 9 to 23 show 7718 to 7732. For example, i = 1 sets myLabel9 to 7718.
            for (int i = 1; i < 16; i++)
            {
                string labelName = "myLabel" + (i + 8).ToString();
                Label label = (Label)this.FindName(labelName);
                label.Content = (7717 + i).ToString();
            }

            // Labels 1 to 8 show 7791 to 7798, the same in both label routines.
            for (int i = 1; i < 9; i++)
            {
                string labelName = "myLabel" + i.ToString();
                Label label = (Label)this.FindName(labelName);
                label.Content = (7790 + i).ToString();
            }
        }

        private void setLabelsELiteExp()
        {
            // Same layout as the E-Plus routine but offset from 7754, so myLabel9 gets 7755 and
            // myLabel23 gets 7769.
            for (int i = 1; i < 16; i++)
            {
                string labelName = "myLabel" + (i + 8).ToString();
                Label label = (Label)this.FindName(labelName);
                label.Content = (7754 + i).ToString();
            }

            for (int i = 1; i < 9; i++)
            {
                string labelName = "myLabel" + i.ToString();
                Label label = (Label)this.FindName(labelName);
                label.Content = (7790 + i).ToString();
            }
        }
    }
}
