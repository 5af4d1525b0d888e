/*
 * Holds the result of tokenizing one line: its line number, the tokens, an error flag and the
 * messages explaining it.
 */
namespace ProgramVariablesParser {
    using System.Collections.Generic; 

    public class TokenizedProgramLine {
        #region members

        private int lineNumber;
        private List<TokenValuePair> tokenList;
        private bool isError;
        private List<ProgramVariablesMessage> errorMessage;

        #endregion

        /// <summary>
        /// The lists are stored as given, not copied, so later changes made through either
        /// reference show up here.
        /// </summary>
        public TokenizedProgramLine(int lineNumber, List<TokenValuePair> tokenList,
            bool isError, List<ProgramVariablesMessage> errorMessage) {
                this.lineNumber = lineNumber;
            this.tokenList = tokenList;
            this.isError = isError;
            this.errorMessage = errorMessage;
        }

        public int LineNumber {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        public List<TokenValuePair> TokenList {
            get { return this.tokenList; }
            set { this.tokenList = value; }
        }

        /// <summary>
        /// IsError is a separate flag, not derived from ErrorMessage, so setting one does not
        /// update the other.
        /// </summary>
        public bool IsError {
            get { return this.isError; }
            set { this.isError = value; }
        }

        public List<ProgramVariablesMessage> ErrorMessage {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
}
