/*
 * Holds a line number paired with a message text; both are set by the constructor and can be read
 * or replaced through public properties.
 */
namespace ProgramVariablesParser
{
    public class ProgramVariablesMessage
    {
        private int    lineNumber;
        private string message;

        /// <summary>
        /// Neither argument is checked, so a null message or a negative line number is stored as
        /// given.
        /// </summary>
        public ProgramVariablesMessage(int lineNumber, string message)
        {
            this.lineNumber = lineNumber;
            this.message    = message;
        }

        public int LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
