/*
 * Turns source lines into token lists, one TokenizedProgramLine per input line, and collects
 * validation messages for each line as it goes. Scan numbers the lines and sends every line
 * through one of two tokenizers, chosen once for the whole call by the boolean-statement flag.
 * Each tokenizer walks the characters left to right. It gathers runs of digits into NUMBER tokens,
 * maps single symbols to operator tokens, and then adds messages for over-long lines, spaces and
 * unsupported characters. The program-variable tokenizer also accepts decimal points and checks
 * each number's format and length afterwards. Errors never stop tokenizing; the tokens are
 * returned together with the error flag and messages.
 */
namespace ProgramVariablesParser {
    using System.Collections.Generic;
    using ProgramVariablesParser.Properties;

    public static class Scanner {
        #region public methods

        public static List<TokenizedProgramLine> Scan(List<string> program, 
            int lineOffset, bool isBooleanStatement) {
            List<TokenizedProgramLine> tokens = new List<TokenizedProgramLine>();

            for (int i = 0; i < program.Count; i++) {
                // The flag is tested for each line but never changes inside the loop, so all lines
                // of one call go through the same tokenizer.
                if (isBooleanStatement) {
                    TokenizedProgramLine lineTokens = 
                        TokenizeBooleanStatementLine(i + lineOffset + 1, program[i]);
                    tokens.Add(lineTokens);
                } else {
                    TokenizedProgramLine lineTokens =
                        TokenizeProgramVariableLine(i + lineOffset + 1, program[i]);
                    tokens.Add(lineTokens);
                }
            }
            return tokens;
        }

        /// <summary>
        /// Array overload: copies the strings into a list and delegates, so numbering and tokenizer
        /// choice are the same as for the list overload.
        /// </summary>
        public static List<TokenizedProgramLine> Scan(string[] program, 
            int lineOffset, bool isBooleanStatement) {
            List<string> programList = new List<string>();
            foreach (string s in program)
                programList.Add(s);
            return Scan(programList, lineOffset, isBooleanStatement);
        }

        /// <summary>
        /// Tokenizes one program-variable line. The result carries the tokens even when isLineError
        /// is set, and messages are added in this order: length, spaces, invalid characters, then
        /// the checks on each number in token order.
        /// </summary>
        public static TokenizedProgramLine TokenizeProgramVariableLine(int lineNumber, string line) {
            bool isLineError = false;
            List<ProgramVariablesMessage> errList = new List<ProgramVariablesMessage>();

            List<TokenValuePair> list = new List<TokenValuePair>();
            char[] charLine = line.ToCharArray();

            // Lines over 16 characters get a message but are still tokenized in full, so the later
            // checks can add more messages for the same line.
            if (charLine.Length > 16) {
                isLineError = true;
                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber,
                    Resources.ProgramVariablesParser_STATEMENT_IS_TOO_LONG +
                    System.Environment.NewLine +
                    Resources.ProgramVariablesParser_STATEMENTS_ARE_LIMITED_TO_CHARACTERS);
                errList.Add(message);
            }

            // readingNumber and number form a small state machine: digits accumulate into number
            // until a character that is neither a digit nor '.' ends the run and flushes it as a
            // NUMBER token.
            bool readingNumber = false;
            string number = string.Empty;
            bool hasInvalidCharacter = false;
            bool hasSpace = false;
            // Worked example: "12+3.5" gives NUMBER "12" (flushed by '+'), ADD, then '3' starts a
            // new run, '.' is appended without a flush, '5' extends it, and "3.5" is flushed after
            // the loop.
            foreach (char c in charLine) {
                if ("0123456789".IndexOf(c) == -1) {
                    // A '.' does not end a number, so a run such as "12.5" stays one token; the
                    // '.' case below does the appending.
                    if (readingNumber && c != '.') {
                        list.Add(new TokenValuePair(Tokens.NUMBER, number));
                        readingNumber = false;
                        number = string.Empty;
                    }
                    // Each supported symbol maps to exactly one token with an empty value; 'T' and
                    // 'L' are the only letters accepted here.
                    switch (c) {
                        case '+': {
                                list.Add(new TokenValuePair(Tokens.ADD, string.Empty));
                                break;
                            }
                        case '-': {
                                list.Add(new TokenValuePair(Tokens.SUBTRACT, string.Empty));
                                break;
                            }
                        case '*': {
                                list.Add(new TokenValuePair(Tokens.MULTIPLY, string.Empty));
                                break;
                            }
                        case '/': {
                                list.Add(new TokenValuePair(Tokens.DIVIDE, string.Empty));
                                break;
                            }
                        case '#': {
                                list.Add(new TokenValuePair(Tokens.CONSTANT, string.Empty));
                                break;
                            }
                        case '&': {
                                list.Add(new TokenValuePair(Tokens.POWER, string.Empty));
                                break;
                            }
                        case 'T': {
                                list.Add(new TokenValuePair(Tokens.GOTO, string.Empty));
                                break;
                            }
                        case '$': {
                                list.Add(new TokenValuePair(Tokens.ABSOLUTE, string.Empty));
                                break;
                            }
                        case '=': {
                                list.Add(new TokenValuePair(Tokens.EQUALS, string.Empty));
                                break;
                            }
                        case 'L': {
                                list.Add(new TokenValuePair(Tokens.LOG, string.Empty));
                                break;
                            }
                        case ')': {
                                list.Add(new TokenValuePair(Tokens.IF, string.Empty));
                                break;
                            }
                        case '%': {
                                list.Add(new TokenValuePair(Tokens.COMPARE, string.Empty));
                                break;
                            }
                        case '>': {
                                list.Add(new TokenValuePair(Tokens.GREATEREQUAL, string.Empty));
                                break;
                            }
                        // A '.' that does not follow a digit adds no token and no message, so ".5"
                        // yields only NUMBER "5".
                        case '.': {
                                if (readingNumber) {
                                    number += c.ToString();
                                }
                                break;
                            }
                        // Every space adds a SPACE token and marks the line as an error, but only
                        // one spaces message is added after the loop, however many spaces there
                        // are.
                        case ' ': {
                                list.Add(new TokenValuePair(Tokens.SPACE, string.Empty));
                                isLineError = true;
                                hasSpace = true;
                                break;
                            }
                        // Any other character, lower-case letters included, is kept as
                        // UNSUPPORTEDCHAR with the character itself as the value so the message
                        // below can list it.
                        default: {
                                list.Add(new TokenValuePair(Tokens.UNSUPPORTEDCHAR, c.ToString()));
                                hasInvalidCharacter = true;
                                isLineError = true;
                                break;
                            }
                    }
                } else {
                    // Digit: extend the current run, or start a new one if no number is being
                    // read.
                    if (readingNumber) {
                        number += c.ToString();
                    } else {
                        readingNumber = true;
                        number = c.ToString();
                    }
                }
            }
            // Flush a number that runs to the end of the line, since no following character
            // triggered the flush.
            if (readingNumber) {
                list.Add(new TokenValuePair(Tokens.NUMBER, number));
            }

            // Setting isLineError here repeats what the loop already did; this block mainly adds
            // the single spaces message.
            if (hasSpace) {
                isLineError = true;
                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber,
                    Resources.ProgramVariablesParser_THE_STATEMENTS_SHOULD_NOT_HAVE_SPACES);
                errList.Add(message);
            }

            // Invalid characters are listed in the order they appeared, duplicates included:
            // "a1ab" gives "(aab)".
            if (hasInvalidCharacter) {
                string invalidCharacters = string.Empty;
                foreach (TokenValuePair tokenValue in list) {
                    if (tokenValue.Token == Tokens.UNSUPPORTEDCHAR) {
                        invalidCharacters += tokenValue.Value;
                    }
                }
                isLineError = true;
                string errorMessageString = Resources.ProgramVariablesParser_STATEMENT_CONTAINS_INVALID_LETTERS + "(" + 
                    invalidCharacters + ")." + System.Environment.NewLine +
                    Resources.ProgramVariablesParser_STATEMENTS_ARE_LIMITED_TO_NUMBERS_AND;
                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                errList.Add(message);
            }

            // Number checks run over the finished token list, so their messages always come after
            // the character messages.
            foreach (TokenValuePair tokenValue in list) {
                if (tokenValue.Token == Tokens.NUMBER) {
                    // Numbers containing a '.' are first parsed with float.TryParse, which follows
                    // the current culture's number format; a run that fails gets one message and
                    // skips the other two checks.
                    if (tokenValue.Value.Contains(".")) {
                        float temp;
                        if (!float.TryParse(tokenValue.Value, out temp)) {
                            isLineError = true;
                            string errorMessageString = tokenValue.Value + 
                                Resources.ProgramVariablesParser_IS_NOT_VALID_NUMBER_FORMAT1;
                            ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                            errList.Add(message);
                        } else {
                            // A run that parses but ends in '.', such as "12." where the culture
                            // accepts it, is still rejected.
                            if (tokenValue.Value[tokenValue.Value.Length - 1] == '.') {
                                isLineError = true;
                                string errorMessageString = tokenValue.Value +
                                    Resources.ProgramVariablesParser_IS_NOT_VALID_NUMBER_FORMAT;
                                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                                errList.Add(message);
                            }
                            // The limit of 8 counts the '.', so "1234.567" (8 characters) passes
                            // and "1234.5678" (9) fails; this and the trailing-dot check can both
                            // fire for one number.
                            if (tokenValue.Value.Length > 8) {
                                isLineError = true;
                                string errorMessageString = tokenValue.Value + 
                                    Resources.ProgramVariablesParser_IS_NOT_VALID_NUMBER_UP_TO_SIGNIFICANT;
                                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                                errList.Add(message);
                            }
                        }
                    } else {
                        // Whole numbers allow up to 7 digits: "1234567" passes and "12345678"
                        // fails.
                        if (tokenValue.Value.Length > 7) {
                            isLineError = true;
                            string errorMessageString = tokenValue.Value + 
                                Resources.ProgramVariablesParser_IS_NOT_VALID_NUMBER_UP_TO_SIGNIFICANT;
                            ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                            errList.Add(message);
                        }
                    }
                }

            }

            TokenizedProgramLine tokenizedLine = new TokenizedProgramLine(lineNumber, list,
                isLineError, errList);
            return tokenizedLine;
        }

        /// <summary>
        /// Tokenizes one boolean-statement line with the same length, space and invalid-character
        /// checks, but with a different symbol set and no validation of numbers.
        /// </summary>
        public static TokenizedProgramLine TokenizeBooleanStatementLine(int lineNumber, string line) {
            bool isLineError = false;
            List<ProgramVariablesMessage> errList = new List<ProgramVariablesMessage>();

            List<TokenValuePair> list = new List<TokenValuePair>();
            char[] charLine = line.ToCharArray();

            // Same 16-character limit as the program-variable tokenizer; tokenizing continues past
            // it.
            if (charLine.Length > 16) {
                isLineError = true;
                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber,
                    Resources.ProgramVariablesParser_STATEMENT_IS_TOO_LONG + 
                    System.Environment.NewLine +
                    Resources.ProgramVariablesParser_STATEMENTS_ARE_LIMITED_TO_CHARACTERS);
                errList.Add(message);
            }

            bool readingNumber = false;
            string number = string.Empty;
            bool hasInvalidCharacter = false;
            bool hasSpace = false;
            foreach (char c in charLine) {
                if ("0123456789".IndexOf(c) == -1) {
                    // Here any non-digit ends a number, and '.' has no case of its own, so it is
                    // reported as an unsupported character.
                    if (readingNumber) {
                        list.Add(new TokenValuePair(Tokens.NUMBER, number));
                        readingNumber = false;
                        number = string.Empty;
                    }
                    // Some symbols mean something else here: '&' is AND, '/' NOT, '+' OR and '*'
                    // EXOR, while '=' is EQUALS in both tokenizers.
                    switch (c) {
                        case '&': {
                                list.Add(new TokenValuePair(Tokens.AND, string.Empty));
                                break;
                            }
                        case '/': {
                                list.Add(new TokenValuePair(Tokens.NOT, string.Empty));
                                break;
                            }
                        case '+': {
                                list.Add(new TokenValuePair(Tokens.OR, string.Empty));
                                break;
                            }
                        case '*': {
                                list.Add(new TokenValuePair(Tokens.EXOR, string.Empty));
                                break;
                            }
                        case '=': {
                                list.Add(new TokenValuePair(Tokens.EQUALS, string.Empty));
                                break;
                            }
                        case ' ': {
                                list.Add(new TokenValuePair(Tokens.SPACE, string.Empty));
                                isLineError = true;
                                hasSpace = true;
                                break;
                            }
                        default: {
                                list.Add(new TokenValuePair(Tokens.UNSUPPORTEDCHAR, c.ToString()));
                                hasInvalidCharacter = true;
                                isLineError = true;
                                break;
                            }
                    }
                } else {
                    if (readingNumber) {
                        number += c.ToString();
                    } else {
                        readingNumber = true;
                        number = c.ToString();
                    }
                }
            }
            // Flush a trailing number; its length and value are not checked in this tokenizer.
            if (readingNumber) {
                list.Add(new TokenValuePair(Tokens.NUMBER, number));
            }

            // isLineError was already set when the space was read, so this block only adds the
            // message.
            if (hasSpace) {
                ProgramVariablesMessage message = 
                    new ProgramVariablesMessage(lineNumber, 
                    Resources.ProgramVariablesParser_THE_STATEMENTS_SHOULD_NOT_HAVE_SPACES);
                errList.Add(message);
            }

            if (hasInvalidCharacter) {
                string invalidCharacters = string.Empty;
                foreach (TokenValuePair tokenValue in list) {
                    if (tokenValue.Token == Tokens.UNSUPPORTEDCHAR) {
                        invalidCharacters += tokenValue.Value;
                    }
                }
                // Same invalid-character listing as the program-variable tokenizer, followed by a
                // different explanatory resource string.
                string errorMessageString = Resources.ProgramVariablesParser_STATEMENT_CONTAINS_INVALID_LETTERS + "(" + invalidCharacters + ")." + 
                    System.Environment.NewLine +
                    Resources.ProgramVariablesParser_EACH_STATEMENT_CONTAINS_UP_TO_TWO;
                ProgramVariablesMessage message = new ProgramVariablesMessage(lineNumber, errorMessageString);
                errList.Add(message);
            }

            TokenizedProgramLine tokenizedLine = new TokenizedProgramLine(lineNumber, list,
                isLineError, errList);

            return tokenizedLine;
        }

        #endregion
    }
}
