/*
 * Runs the editor window for one set of device statements, either the boolean set or one of five
 * program-variable sets, shown as one statement per text line. The Statement passed in picks the
 * line limit, the first line number and the help text, and it picks which table elements, groups
 * and update register the window handles. On load, initializeForm copies the numbered statement
 * elements into textBoxCode; on save, checkUserDefined runs the parser-based syntax check before
 * the base check, and setUserDefinedValues writes each line back into its element. Key, paste and
 * line-count guards keep the text within _maxLines lines, and textBoxLine shows the number of each
 * line beside the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Dynacom.BasicClasses;
using Logger;
using Dynacom.MyControls;
using Tools_WPF;
using ProgramVariablesParser;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for Statements.xaml
    /// </summary>
    public partial class Statements : WindowBase 
    {
        /// <summary>
        /// First line number shown in textBoxLine; it is also passed to the parser, less one, and
        /// used to map reported line numbers back to text box lines.
        /// </summary>
        private Int32 _offset = 1; //offset for Line numbers in textBoxLine
        /// <summary>
        /// Number of statement elements in the chosen set, which is also the largest number of
        /// lines the editor accepts: 30 for boolean, 69 for program variables.
        /// </summary>
        private int _maxLines;
        private Statement _statement;

        public Statements(ref AppConfig appConfig, Statement statement, Window owner)
            : base(ref appConfig,owner)
        {
            // The controls must exist before setStatementForm writes their text and headers.
            InitializeComponent();           
            _statement = statement;
            setStatementForm();
            setForm(windowGrid);
            if (statement == Statement.BOOLEAN)
                _helpID = "Bolean Statements.htm";
            else
                _helpID = "Program Variables.htm";
            textBoxCode.Focus();
        }

        private void setStatementForm()
        {
            if (_statement == Statement.BOOLEAN)
            {
                // Boolean statements are numbered from 70 no matter which flow computer is set;
                // only the program-variable sets depend on flowComputerID.
                _offset = 70;
                _maxLines = 30;
                myTextBlockOperators.Text = "";
                myTextBlockFunctions.Text = "/    NOT\r\n&    AND\r\n+    OR\r\n*    Exclusive OR\r\n=    Equals";
                myTextBlockHeaderText.Text = "Each statement has up to 2 variables (optionally preceded by NOT) and a boolean function. 4 digits are required for registers or boolean points.\r\n\r\nBoolean Points - 4 Digits (Valid Addresses: 0001 - 0800, 7801-7849)";
                myGroupBoxFunctions.Header = "Boolean Functions";
                Title = "Boolean Statments";
            }
            else
            {
                switch (_appConfig.flowComputerID)
                {

                    case FlowComputer.ECHART:
                    case FlowComputer.ELITE:
                        // With offset 7831 and 69 lines, the labels run 7831 to 7899; with offset
                        // 1 they run 0001 to 0069.
                        _offset = 7831;
                        break;
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.ELITE_EXP:
                    case FlowComputer.FLOW_PRO:
                    default:
                        _offset = 1;
                        break;

                }
                
                _maxLines = 69;
                myTextBlockOperators.Text = "+\r\n$\r\n-\r\n=\r\n*\r\n)\r\n/\r\nT\r\n#\r\n%\r\n&\r\nL\r\n>";
                myTextBlockFunctions.Text = "Add\r\nAbsolute\r\nSubstract\r\nEqual\r\nMultiply\r\nIf\r\nDivide\r\nGoto\r\nConstant\r\nCompare\r\nPower\r\nNatural Log\r\nGreater or Equal to";
                myTextBlockHeaderText.Text = "Each statement contains up to three variables separated by one of the math functions.\r\n 4 digits are required to reference variables or boolean points." + Environment.NewLine + "Scratch Pad Variables\n\t7801 - 7830 (Floating Point)\n\t5031 - 5069 (Long Integer)";
                myGroupBoxFunctions.Header = "Math Functions";
                switch (_statement)
                {
                    case Statement.PROGRAM_VARIABLES_1:
                        Title = "Program Variable Statments (Set 1)";
                        break;
                    case Statement.PROGRAM_VARIABLES_2:
                        Title = "Program Variable Statments (Set 2)";
                        break;
                    case Statement.PROGRAM_VARIABLES_3:
                        Title = "Program Variable Statments (Set 3)";
                        break;
                    case Statement.PROGRAM_VARIABLES_4:
                        Title = "Program Variable Statments (Set 4)";
                        break;
                    case Statement.PROGRAM_VARIABLES_5:
                        Title = "Program Variable Statments (Set 5)";
                        break;
                    default:
                        Title = "Program Variable Statments (Set 1)";
                        break;
                        
                }
               
            }
            // FormatTextBoxLine appends to textBoxLine, so it must run only once, after _offset
            // and _maxLines are set.
            FormatTextBoxLine();
        }

        internal override void setUploadDownloadFC()
        {
            // Each set registers its five statement groups plus its own update register; the
            // default case uses the same groups and register as set 1.
            switch (_statement)
            {
                case Statement.BOOLEAN:
                    addGroup(GroupsFC.BOOLEAN_STATEMENTS_1);
                    addGroup(GroupsFC.BOOLEAN_STATEMENTS_2);
                    addRegister(RegisterNamesFC.BOOLEAN_STATEMENT_UPDATE);
                    break;
                case Statement.PROGRAM_VARIABLES_1:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE);
                     break;
                case Statement.PROGRAM_VARIABLES_2:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1B);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2B);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3B);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4B);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5B);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_B_UPDATE);
                    break;
                case Statement.PROGRAM_VARIABLES_3:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1C);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2C);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3C);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4C);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5C);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_C_UPDATE);
                    break;
                case Statement.PROGRAM_VARIABLES_4:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1D);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2D);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3D);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4D);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5D);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_D_UPDATE);
                    break;
                case Statement.PROGRAM_VARIABLES_5:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1E);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2E);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3E);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4E);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5E);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_E_UPDATE);
                    break;
                default:
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_1);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_2);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_3);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_4);
                    addGroup(GroupsFC.PROGRAM_VARIABLE_STATEMENTS_5);
                    addRegister(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE);

                    break;
            }
        }

        internal override void initializeForm(bool fill)
        {
            // The letter argument picks the element suffix, so set 3 reads elements named like
            // PROGRAM_VARIABLE_STATEMENT_12C, and boolean and set 1 use no suffix.
            switch (_statement)
            {
                case Statement.BOOLEAN:
                    fillTextBox("BOOLEAN_STATEMENT_", "");
                    break;
                case Statement.PROGRAM_VARIABLES_1:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "");
                    break;
                case Statement.PROGRAM_VARIABLES_2:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "B");
                    break;
                case Statement.PROGRAM_VARIABLES_3:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "C");
                    break;
                case Statement.PROGRAM_VARIABLES_4:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "D");
                    break;
                case Statement.PROGRAM_VARIABLES_5:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "E");
                    break;
                default:
                    fillTextBox("PROGRAM_VARIABLE_STATEMENT_", "");
                    break;
            }
        }

        internal override bool checkUserDefined()
        {
            // The syntax check runs first; if it fails, the base check is skipped and false is
            // returned, with the error already shown.
            if (!CheckSyntax())
                return false;
            return base.checkUserDefined();
        }

        internal override void setUserDefinedValues()
        {
            // Statement text is copied into the table before the update register is set and before
            // the base method runs.
            switch (_statement)
            {
                case Statement.BOOLEAN:
                    readTextBox("BOOLEAN_STATEMENT_", "");
                    break;
                case Statement.PROGRAM_VARIABLES_1:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "");
                    break;
                case Statement.PROGRAM_VARIABLES_2:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "B");
                    break;
                case Statement.PROGRAM_VARIABLES_3:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "C");
                    break;
                case Statement.PROGRAM_VARIABLES_4:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "D");
                    break;
                case Statement.PROGRAM_VARIABLES_5:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "E");
                    break;
                default:
                    readTextBox("PROGRAM_VARIABLE_STATEMENT_", "");
                    break;
            }
            // When the OK button has not been pressed, the set's update register is set to 1 in
            // the table alongside the new statement values.
            if (!OKbuttonIsPressed)
            {
                switch (_statement)
                {
                    case Statement.BOOLEAN:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.BOOLEAN_STATEMENT_UPDATE.ToString(), 1);
                        break;
                    case Statement.PROGRAM_VARIABLES_1:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE.ToString(), 1);
                        break;
                    case Statement.PROGRAM_VARIABLES_2:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_B_UPDATE.ToString(), 1);
                        break;
                    case Statement.PROGRAM_VARIABLES_3:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_C_UPDATE.ToString(), 1);
                        break;
                    case Statement.PROGRAM_VARIABLES_4:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_D_UPDATE.ToString(), 1);
                        break;
                    case Statement.PROGRAM_VARIABLES_5:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_E_UPDATE.ToString(), 1);
                        break;
                    default:
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.PROGRAM_VARIABLE_UPDATE.ToString(), 1);
                        break;
                }
            }
            base.setUserDefinedValues();
        }

        private void fillTextBox(string statementName, string statementNameLetter)
        {
            string temp = string.Empty;
            string tempField = string.Empty;
            bool firstEnter = false;
            // Walks from the last statement down to the first, prepending each, so empty trailing
            // statements are dropped until the first non-empty one is seen; after that, blank
            // statements are kept as empty lines.
            for (Int32 i = _maxLines; i > 0; --i)
            {
                temp = _appConfig.modbusTableFunctions.getElement(statementName + i.ToString() + statementNameLetter).valueStringCFG;
                // Statement 1 is always added without a leading newline, even when empty, so an
                // all-empty set gives an empty text box.
                if (i != 1)
                {
                    if (temp == "")
                    {
                        // Example with three statements "A", "", "C": i=3 gives "\nC", i=2 gives
                        // "\n\nC", i=1 gives "A\n\nC"; with "A", "", "" the result is just "A".
                        if (firstEnter)
                            tempField = "\n" + temp + tempField;
                    }

                    else
                    {
                        tempField = "\n" + temp + tempField;
                        firstEnter = true;
                    }
                }

                else
                    tempField = temp + tempField;
            }
            textBoxCode.Text = tempField;
        }

        private void readTextBox(string statementName, string statementNameLetter)
        {
            // Splitting on '\n' alone leaves a trailing '\r' on Windows line endings, which is
            // trimmed per line below.
            string[] splitted = textBoxCode.Text.Split(new Char[] { '\n' });
            int numberOfWords = splitted.Length;
            // Lines beyond _maxLines are dropped rather than written.
            if (numberOfWords > _maxLines)
                numberOfWords = _maxLines;
            string word = string.Empty;
            // Every statement element in the set is written: text lines fill the first ones, and
            // the rest are cleared to "", so deleted lines also clear their statements on the
            // device.
            for (int i = 0; i < _maxLines; ++i)
            {
                if (i < numberOfWords)
                {
                    word = splitted[i].TrimEnd('\r');
                    _appConfig.modbusTableFunctions.setElementValue(statementName + (i + 1).ToString() + statementNameLetter, word);
                }
                else
                {
                    _appConfig.modbusTableFunctions.setElementValue(statementName + (i + 1).ToString() + statementNameLetter, "");
                }
            }
        }

        /// <summary>
        /// Keeps the characters of toCompare that also occur in span, in their original order, e.g.
        /// ("a1b2", "12") gives "12".
        /// </summary>
        private string SpanIncluding(string toCompare, string span)
        {
            string tempFirst = string.Empty;
            for (int i = 0; i < toCompare.Length; i++)
            {
                if (span.Contains(toCompare[i]))
                {
                    tempFirst += toCompare[i];
                }
            }
            return tempFirst;
        }

        public bool CheckSyntax()
        {
            var lines = new List<string>();
            // Lines are read from the text box itself and stripped of all line-break characters,
            // so the parser gets bare statements.
            for (var i = 0; i < textBoxCode.LineCount; i++)
            {
                var line = textBoxCode.GetLineText(i);
                line = line.Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
                lines.Add(line);
            }
            var messages = new List<ProgramVariablesMessage>();
            bool isBoolean = false;
            if (_statement == Statement.BOOLEAN)
            {
                isBoolean = true;
            }
            // The parser receives _offset - 1; the mapping below treats the line numbers it
            // reports as the numbers shown in textBoxLine.
            Parser.ValidateProgramVariableStatements(lines, _offset - 1, out messages, isBoolean);
            if (messages.Count > 0)
            {
                var messageString = "Invalid Statement at:" + Environment.NewLine;
                foreach (var message in messages)
                {
                    messageString += "Line " + message.LineNumber.ToString("0000: ") +
                                     message.Message + Environment.NewLine;
                }

                MessageBox.Show(messageString, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textBoxCode.Focus();
                // Only the first reported error is selected; subtracting _offset turns the shown
                // number into a zero-based line index, e.g. 72 with offset 70 selects index 2.
                selectLine(messages[0].LineNumber - _offset);
                return false;
            }
            return true;
        }

        public void selectLine(int lineNumber)
        {
            String word = string.Empty;
            // GetLineText includes each line's break characters, so the summed length is the
            // character index where the target line begins.
            for (var i = 0; i < lineNumber; i++)
            {
                word += textBoxCode.GetLineText(i);
            }
            textBoxCode.Select(word.Length, textBoxCode.GetLineLength(lineNumber));
        }

        public void FormatTextBoxLine()
        {
            for (int i = 0; i < _maxLines; ++i)
            {

                // Each label is the line's four-digit number, with "=" added for boolean
                // statements, e.g. 0070= through 0099= for the 30 boolean lines.
                textBoxLine.Text += (i + _offset).ToString("0000");
                textBoxLine.Text += (_statement == Statement.BOOLEAN) ? "=\r\n" : "\r\n";
            }
            // The marker after the last label shows where the allowed lines end.
            textBoxLine.Text += " -END- ";
        }

        
        private void myButtonCheck_Click(object sender, RoutedEventArgs e)
        {
            // CheckSyntax shows its own error box on failure, so only success needs a message
            // here.
            if (CheckSyntax())
                MessageBox.Show("Syntax Check Successful!\nNo Errors Found.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void myButtonCut_Click(object sender, RoutedEventArgs e)
        {
            textBoxCode.Cut();
        }

        private void myButtonCopy_Click(object sender, RoutedEventArgs e)
        {
            textBoxCode.Copy();
        }

        private void myButtonPaste_Click(object sender, RoutedEventArgs e)
        {
            // The toolbar paste goes through the same line-count guard as the keyboard paste
            // command.
            PasteChecker();
        }

        private void myButtonUndo_Click(object sender, RoutedEventArgs e)
        {
            textBoxCode.Undo();
        }

        private void textBoxCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Once the text has more than _maxLines lines, every key except clear, delete,
            // backspace and the arrows is swallowed, so the user can still shorten or move through
            // the text but not add to it.
            if (textBoxCode.LineCount > _maxLines
                && e.Key != Key.Clear
                && e.Key != Key.Delete
                && e.Key != Key.Back
                && e.Key != Key.Up
                && e.Key != Key.Down
                && e.Key != Key.Left
                && e.Key != Key.Right)
                e.Handled = true;
        }

        private void PasteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PasteChecker();
            // Marking the command handled stops the text box from also running its own paste, so
            // blocked pastes do nothing.
            e.Handled = true;
        }

        private void PasteChecker()
        {
            int textboxLines = textBoxCode.LineCount;
            // An empty selection still splits into one element, so the count is 1 and a plain
            // insert is not penalized.
            int selectionLines = textBoxCode.SelectedText.Split(new char[] { '\n' }).Length;
            string clipboard = Clipboard.GetText();
            int pasteLines = clipboard.Split(new char[] { '\n' }).Length;
            // Predicts the line count after the paste, e.g. 60 lines, a 10-line clipboard and a
            // 1-line selection give 69, which is allowed when _maxLines is 69; a paste over the
            // limit is dropped silently.
            if((textboxLines + pasteLines - selectionLines) <= _maxLines)
            {
                textBoxCode.Paste();
            }
        }
    }
}
