/*
 * Checks the text of a small register program for syntax in one of two grammars: arithmetic
 * statements with forward-only GOTO, or boolean statements over bit registers. The public
 * overloads reduce their input to a list of lines. The list overload runs Scanner.Scan and returns
 * false with every scanner message if any line failed to tokenize; only otherwise does it run the
 * grammar picked by isBooleanStatement. The arithmetic grammar is recursive descent: helpers share
 * the line's token enumerator, an error flag and the message list by ref, each consuming its part
 * and passing on. Registers must be four characters and inside hard-coded address ranges.
 */
using System;
using System.Collections.Generic;
using ProgramVariablesParser.Properties;

namespace ProgramVariablesParser
{
    /// <summary>
    /// Holds no fields; all state lives in the arguments and locals of each call.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Splits the program text into lines and validates them, returning true when no error was
        /// found. lineOffset is passed on unchanged to Scanner.Scan, and messages ends up as the
        /// list produced by the list overload.
        /// </summary>
        public static bool ValidateProgramVariableStatements(string program, int lineOffset, out List<ProgramVariablesMessage> messages, bool isBooleanStatement)
        {
            // The out parameter must be assigned before the call below; the list overload's own
            // out value then replaces this empty list.
            messages = new List<ProgramVariablesMessage>();
            // Split tries the separators in order at each position, so "\r\n" counts as one break
            // rather than leaving a stray "\r", and Environment.NewLine equals one of the first
            // two. StringSplitOptions.None keeps empty entries, so a trailing newline adds a final
            // empty string that goes to the scanner as a line.
            var programLines = program.Split(new[] { "\r\n", "\n", Environment.NewLine }, StringSplitOptions.None);
            // The core overload takes a List<string>, so the split array is copied into one.
            var programLinesList = new List<string>();
            foreach (var programLine in programLines)
                programLinesList.Add(programLine);
            return ValidateProgramVariableStatements(programLinesList, lineOffset, out messages, isBooleanStatement);
        }

        /// <summary>
        /// Same as the string overload but for input already split into lines.
        /// </summary>
        public static bool ValidateProgramVariableStatements(string[] program, int lineOffset, out List<ProgramVariablesMessage> messages, bool isBooleanStatement)
        {
            messages = new List<ProgramVariablesMessage>();
            var programLinesList = new List<string>();
            // Copying into a new list leaves the caller's array untouched.
            foreach (var programLine in program)
                programLinesList.Add(programLine);
            return ValidateProgramVariableStatements(programLinesList, lineOffset, out messages, isBooleanStatement);
        }


        /// <summary>
        /// Returns true only when scanning and the selected grammar both report no error. On
        /// failure the messages come either from the scanner or from the grammar check, never from
        /// both.
        /// </summary>
        public static bool ValidateProgramVariableStatements( List<string> programLines, int lineOffset, out List<ProgramVariablesMessage> messages, bool isBooleanStatement)
        {
            messages = new List<ProgramVariablesMessage>();
            var error = false;
            // Yields one TokenizedProgramLine per line, carrying its token list, line number and
            // any scanner errors; the grammar mode is passed along as well.
            var tokenizedProgLines = Scanner.Scan(programLines, lineOffset, isBooleanStatement);
            // Every line is visited rather than stopping at the first failure, so all scanner
            // messages are reported together.
            foreach (var tokenizedProgLine in tokenizedProgLines)
            {
                if (tokenizedProgLine.IsError)
                {
                    error = true;
                    foreach (var errorMessage in tokenizedProgLine.ErrorMessage)
                        messages.Add(errorMessage);
                }
            }
            // After any scan error no grammar check runs, so the caller sees only scanner messages
            // in this case.
            if (error)
                return false;

            // The grammar helpers return true when they found errors, hence the negation. Their
            // out argument replaces messages, which is still empty here because the scan
            // succeeded.
            return !(isBooleanStatement 
                       ? HasBooleanStatementSyntaxErrors(tokenizedProgLines, out messages) 
                       : HasProgramVariableStatementSyntaxErrors(tokenizedProgLines, out messages));
        }

        /// <summary>
        /// Checks the right-hand side after the operator on which the enumerator sits: a valid read
        /// register, a CONSTANT literal, or ABSOLUTE/LOG of a register. A register may end the
        /// line, be followed by GOTO, or by another arithmetic operator that recurses here, so
        /// chains are walked one operator at a time. The flag and list are shared by ref, so errors
        /// found deep in the recursion reach the caller's result.
        /// </summary>
        private static void BinaryStatement(ref IEnumerator<TokenValuePair> tokenEnumerator, ref bool error, ref List<ProgramVariablesMessage> messages, int currentLine, int lastLine)
        {
            // Saved because the enumerator moves on; it later decides whether chaining is allowed
            // and becomes isAfterCompareStatement.
            var operatorToken = tokenEnumerator.Current.Token;
            // Any token outside these cases matches nothing, so the method returns without
            // advancing or reporting.
            switch (operatorToken)
            {
                case Tokens.ADD:
                case Tokens.SUBTRACT:
                case Tokens.MULTIPLY:
                case Tokens.DIVIDE:
                case Tokens.POWER:
                case Tokens.COMPARE:
                case Tokens.GREATEREQUAL:
                case Tokens.EQUALS:
                    // Worked example with tokens NUMBER 0070, EQUALS, NUMBER 0001, ADD, NUMBER
                    // 0002: entry is on EQUALS; 0001 passes both register checks; ADD follows and
                    // the operator was EQUALS, so the method recurses on ADD; 0002 passes and the
                    // tokens run out, so no error is added.
                    if (tokenEnumerator.MoveNext())
                    {
                        if (tokenEnumerator.Current.Token == Tokens.NUMBER)
                        {
                            // A register operand is read, so it needs the four-character shape and
                            // a read address: 0001 passes since 1 lies in 1..90, while 0100 fails
                            // because 100 is outside every read range.
                            if (IsValidReadWriteRegisterFormat(tokenEnumerator.Current.Value) &&
                            IsValidProgramVariableStatementsReadAddress(tokenEnumerator.Current.Value))
                            {
                                // If no token follows, the register ends the statement and no
                                // error is recorded.
                                if (tokenEnumerator.MoveNext())
                                {
                                    if (tokenEnumerator.Current.Token == Tokens.GOTO)
                                    {
                                        GotoStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                    }
                                    else if (tokenEnumerator.Current.Token == Tokens.ADD || tokenEnumerator.Current.Token == Tokens.SUBTRACT ||
                                             tokenEnumerator.Current.Token == Tokens.MULTIPLY || tokenEnumerator.Current.Token == Tokens.DIVIDE
                                             || tokenEnumerator.Current.Token == Tokens.POWER)
                                    {
                                        // After > or % the operand closes the comparison and only
                                        // GOTO may follow, so another arithmetic operator is
                                        // reported instead of recursing.
                                        if (operatorToken == Tokens.GREATEREQUAL)
                                        {
                                            error = true;
                                            messages.Add(new ProgramVariablesMessage(currentLine, "Greater/Equal operator (>) can be followed only by valid address or constant which is optionaly followed by GOTO statement."));
                                        }
                                        else if (operatorToken == Tokens.COMPARE)
                                        {
                                            error = true;
                                            messages.Add(new ProgramVariablesMessage(currentLine, "Compare operator (%) can be followed only by valid address or constant which is optionaly followed by GOTO statement."));
                                        }
                                        else
                                            BinaryStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                    }
                                    else
                                    {
                                        // After a register only GOTO or an arithmetic operator is
                                        // accepted; EQUALS, COMPARE, GREATEREQUAL or any other
                                        // token lands here.
                                        error = true;
                                        messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_REGISTER_IN_BINARY_STATEMENT_CAN_BE));

                                    }
                                }
                            }
                            else
                            {
                                // The NUMBER was not a four-character register within the read
                                // ranges; literal values are accepted only through the CONSTANT
                                // branch below.
                                error = true;
                                messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_BINARY_OPERATORS_MUST_BE_FOLLOWED));
                            }
                        }
                        else if (tokenEnumerator.Current.Token == Tokens.CONSTANT)
                        {
                            // The compare flag travels into the constant check so that it too
                            // refuses an arithmetic operator after the constant.
                            var isAfterCompareStatement = operatorToken == Tokens.GREATEREQUAL ||
                                                          operatorToken == Tokens.COMPARE;

                            ConstantStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine, isAfterCompareStatement);
                        }
                        else if (tokenEnumerator.Current.Token == Tokens.ABSOLUTE || tokenEnumerator.Current.Token == Tokens.LOG)
                        {
                            // Same flag for ABSOLUTE/LOG, which then refuses arithmetic or
                            // comparison operators after its register.
                            var isAfterCompareStatement = operatorToken == Tokens.GREATEREQUAL ||
                                                          operatorToken == Tokens.COMPARE;

                            AbsoluteValueOrNaturalLogStatement(ref tokenEnumerator, ref error,
                                                               ref messages, currentLine, lastLine, isAfterCompareStatement);
                        }
                        else
                        {
                            // Any other token directly after the operator, such as GOTO or IF, is
                            // an error.
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_BINARY_OPERATORS_MUST_BE_FOLLOWED1));
                        }
                    }
                    else
                    {
                        // An operator at the end of the line has no operand.
                        error = true;
                        messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_BINARY_OPERATORS_MUST_BE_FOLLOWED1));
                    }
                    break;            
            }
        }

        /// <summary>
        /// Checks the clause starting at an IF token, reached after a read register or after
        /// ABSOLUTE/LOG of one. IF is followed either by a writable register, EQUALS and an
        /// expression checked by BinaryStatement, or directly by GOTO. Does nothing when the
        /// current token isn't IF.
        /// </summary>
        private static void IfStatement(ref IEnumerator<TokenValuePair> tokenEnumerator, ref bool error, ref List<ProgramVariablesMessage> messages, int currentLine, int lastLine)
        {
            if (tokenEnumerator.Current.Token == Tokens.IF)
            {
                if (tokenEnumerator.MoveNext())
                {
                    if (tokenEnumerator.Current.Token == Tokens.NUMBER)
                    {
                        // The register after IF is written, so it must be a write address: 0070
                        // passes (70 lies in 70..99), while 0001 does not.
                        if (IsValidReadWriteRegisterFormat(tokenEnumerator.Current.Value) &&
                            IsValidProgramVariableWriteAddress(tokenEnumerator.Current.Value))
                        {
                            // A target register with nothing after it is reported as an incomplete
                            // IF.
                            if (tokenEnumerator.MoveNext())
                            {
                                if (tokenEnumerator.Current.Token == Tokens.EQUALS)
                                {
                                    // The enumerator still sits on EQUALS, which BinaryStatement
                                    // accepts as its operator before reading the value expression.
                                    BinaryStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                }
                                else
                                {
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_AFTER_VALID_WRITE_REGISTER_CAN_BE_ONLY));
                                }
                            }
                            else
                            {
                                error = true;
                                messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_IF_STATEMENT_MUST_BE_FOLLOWED_WITH));
                            }
                        }
                        else
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_IF_STATEMENT_MUST_BE_FOLLOWED_BY_VALID));
                        }
                    }
                    else if (tokenEnumerator.Current.Token == Tokens.GOTO)
                    {
                        // Conditional jump; GotoStatement enforces the forward-only target and
                        // that nothing follows it.
                        GotoStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                    }
                    else
                    {
                        error = true;
                        messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_IF_STATEMENT_MUST_BE_FOLLOWED_WITH));
                    }
                }
                else
                {
                    error = true;
                    messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_IF_STATEMENT_MUST_BE_FOLLOWED_WITH));
                }
            }
        }

        /// <summary>
        /// Checks a CONSTANT token followed by a literal, optionally negated by a SUBTRACT token.
        /// After the literal the line may end, jump with GOTO, or continue with an arithmetic
        /// operator through BinaryStatement, the last refused when the constant is the operand of
        /// &gt; or %. Unlike registers, the literal is not checked for the four-character shape or
        /// against address ranges.
        /// </summary>
        private static void ConstantStatement(ref IEnumerator<TokenValuePair> tokenEnumerator, ref bool error, ref List<ProgramVariablesMessage> messages, int currentLine, int lastLine, bool isAfterCompareStatement)
        {
            if (tokenEnumerator.Current.Token == Tokens.CONSTANT)
            {
                if (tokenEnumerator.MoveNext())
                {
                    // A SUBTRACT right after CONSTANT acts as a minus sign: it is stepped over and
                    // the number is expected in the next token.
                    if (tokenEnumerator.Current.Token == Tokens.SUBTRACT)
                    {
                        if (!tokenEnumerator.MoveNext())
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_CONSTANT_OPERATOR_MUST_BE_FOLLOWED));
                            // Returning here avoids reading a token that doesn't exist after the
                            // sign.
                            return;
                        }
                        
                    }
                    // A sign followed by something other than a number also fails this test and
                    // reaches the error below.
                    if (tokenEnumerator.Current.Token == Tokens.NUMBER && tokenEnumerator.Current.Value.Length > 0)
                    {
                        // Limits the fractional part to seven digits: for "1.1234567", Length 9
                        // minus the dot's index 1 gives 8 and is accepted, while "1.12345678"
                        // gives 9 and is rejected. Values without a dot skip the check.
                        if (tokenEnumerator.Current.Value.IndexOf(".") != -1 && tokenEnumerator.Current.Value.Length - tokenEnumerator.Current.Value.IndexOf(".") > 8)
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_CONSTANT_OPERATOR_CAN_BE_FOLLOWED));
                        }
                        else if (tokenEnumerator.MoveNext())
                        {
                            // A constant at the end of the line is complete; otherwise the next
                            // token decides how the statement goes on.
                            if (tokenEnumerator.Current.Token == Tokens.ADD || tokenEnumerator.Current.Token == Tokens.SUBTRACT
                                || tokenEnumerator.Current.Token == Tokens.MULTIPLY || tokenEnumerator.Current.Token == Tokens.DIVIDE
                                || tokenEnumerator.Current.Token == Tokens.POWER)
                            {
                                // True when the constant is the right operand of > or %, whose
                                // comparison can't be extended by arithmetic.
                                if (isAfterCompareStatement)
                                {
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage(currentLine, "> and % operators can be followed only by valid address or constant which is optionaly followed by GOTO statement."));

                                }
                                else
                                    BinaryStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                            }
                            else if (tokenEnumerator.Current.Token == Tokens.GOTO)
                            {
                                GotoStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                            }
                            else
                            {
                                // Any other token after the constant, such as IF or a comparison
                                // operator, is rejected.
                                error = true;
                                messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_ABSOLUTE_VALUE_OF_SOME_REGISTER_CAN_BE));
                            }
                        }
                    }
                    else
                    {
                        // The token after CONSTANT, or after its sign, was not a NUMBER, or the
                        // number's text was empty.
                        error = true;
                        messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_CONSTANT_OPERATOR_MUST_BE_FOLLOWED));
                    }
                }
                else
                {
                    error = true;
                    messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_CONSTANT_OPERATOR_MUST_BE_FOLLOWED));
                }
            }
        }

        /// <summary>
        /// Checks ABSOLUTE or LOG applied to one read register, then what follows it: nothing, an
        /// IF clause, a GOTO, or an arithmetic or comparison operator checked by BinaryStatement.
        /// When the function is itself the operand of &gt; or %, operators are refused, while IF
        /// and GOTO are still accepted. Error texts start with the operation's name so one message
        /// format serves both.
        /// </summary>
        private static void AbsoluteValueOrNaturalLogStatement(ref IEnumerator<TokenValuePair> tokenEnumerator, ref bool error, ref List<ProgramVariablesMessage> messages, int currentLine, int lastLine, bool isAfterCompareStatement)
        {
            if (tokenEnumerator.Current.Token == Tokens.ABSOLUTE || tokenEnumerator.Current.Token == Tokens.LOG)
            {
                // Picks the name that prefixes every error text from this method.
                var absOperatorOrLogString = tokenEnumerator.Current.Token == Tokens.ABSOLUTE
                                                 ? Resources.
                                                       ProgramVariablesParser_ABSOLUTE_VALUE
                                                 : Resources.
                                                       ProgramVariablesParser_NATURAL_LOG;

                if (tokenEnumerator.MoveNext())
                {
                    if (tokenEnumerator.Current.Token == Tokens.NUMBER)
                    {
                        // Same read-register rule as in BinaryStatement: four characters and
                        // inside the program read ranges.
                        if(IsValidReadWriteRegisterFormat(tokenEnumerator.Current.Value) &&
                            IsValidProgramVariableStatementsReadAddress(tokenEnumerator.Current.Value))
                        {
                            // No following token means the function of a register ends the
                            // statement without error.
                            if (tokenEnumerator.MoveNext())
                            {
                                // Unlike a plain register operand, this result may be followed by
                                // IF, and when chaining is allowed also by COMPARE or
                                // GREATEREQUAL, which BinaryStatement then checks.
                                if (tokenEnumerator.Current.Token == Tokens.IF)
                                {
                                    IfStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                }
                                else if (tokenEnumerator.Current.Token == Tokens.GOTO)
                                {
                                    GotoStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                }
                                else if (tokenEnumerator.Current.Token == Tokens.ADD ||
                                    tokenEnumerator.Current.Token == Tokens.SUBTRACT ||
                                    tokenEnumerator.Current.Token == Tokens.MULTIPLY ||
                                    tokenEnumerator.Current.Token == Tokens.DIVIDE ||
                                    tokenEnumerator.Current.Token == Tokens.POWER ||
                                    tokenEnumerator.Current.Token == Tokens.COMPARE ||
                                    tokenEnumerator.Current.Token == Tokens.GREATEREQUAL)
                                {
                                    if (isAfterCompareStatement)
                                    {
                                        error = true;
                                        messages.Add(new ProgramVariablesMessage(currentLine, "> and % operators can be followed only by valid address or constant which is optionaly followed by GOTO statement."));
                                    }
                                    else
                                        BinaryStatement(ref tokenEnumerator, ref error, ref messages, currentLine, lastLine);
                                }
                                else
                                {
                                    // Any other token after the register.
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage(currentLine, absOperatorOrLogString + Resources.ProgramVariablesParser_OF_SOME_REGISTER_CAN_BE_FOLLOWED_BY_OR));
                                }
                            }
                        }
                        else
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, absOperatorOrLogString + Resources.ProgramVariablesParser_OF_SOME_REGISTER_CAN_BE_FOLLOWED_BY_OR));
                        }
                    }
                    else
                    {
                        // The same message covers a missing register, a non-number token and a
                        // malformed or out-of-range register.
                        error = true;
                        messages.Add(new ProgramVariablesMessage(currentLine, absOperatorOrLogString + Resources.ProgramVariablesParser_OF_SOME_REGISTER_CAN_BE_FOLLOWED_BY_OR));
                    }
                }
                else
                {
                    error = true;
                    messages.Add(new ProgramVariablesMessage(currentLine, absOperatorOrLogString + Resources.ProgramVariablesParser_OF_SOME_REGISTER_CAN_BE_FOLLOWED_BY_OR));
                }
            }
        }

        /// <summary>
        /// Checks a GOTO target: a four-character number strictly greater than currentLine and no
        /// greater than lastLine, with nothing after it. Does nothing when the current token isn't
        /// GOTO.
        /// </summary>
        private static void GotoStatement(ref IEnumerator<TokenValuePair> tokenEnumerator, ref bool error, ref List<ProgramVariablesMessage> messages, int currentLine, int lastLine)
        {
            if (tokenEnumerator.Current.Token == Tokens.GOTO)
            {
                if (tokenEnumerator.MoveNext())
                {
                    if (tokenEnumerator.Current.Token == Tokens.NUMBER && tokenEnumerator.Current.Value.Length == 4)
                    {
                        var gotoLineNumber = 0;
                        // The return value is ignored; text that doesn't parse leaves
                        // gotoLineNumber at 0, and the comparisons below run with that value.
                        int.TryParse(tokenEnumerator.Current.Value, out gotoLineNumber);
                        // Only forward jumps pass: with currentLine 5, targets 0003 and 0005 fail
                        // here and 0006 goes on to the next check.
                        if (currentLine >= gotoLineNumber)
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_IN_GOTO_STATEMENT_ONLY_FORWARD_JUMPS));
                        }
                        else if (gotoLineNumber > lastLine)
                        {
                            // lastLine comes from the caller; the arithmetic grammar passes the
                            // first line number plus 68. With a first line of 1, target 0070 is
                            // rejected and 0069 accepted.
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_LINE_NUMBER_IN_GOTO_STATEMENT_IS));
                        }
                        else if (tokenEnumerator.MoveNext())
                        {
                            // A GOTO must end the statement; any token after its target is
                            // reported.
                            error = true;
                            messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_AFTER_GOTO_STATEMENT_CAN_NOT_BE_OTHER));
                        }
                    }
                    else
                    {
                        // Covers a non-number target and a number with other than four characters.
                        error = true;
                        messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_GOTO_STATEMENT_MUST_BE_FOLLOWED_BY));
                    }
                }
                else
                {
                    error = true;
                    messages.Add(new ProgramVariablesMessage(currentLine, Resources.ProgramVariablesParser_GOTO_STATEMENT_MUST_BE_FOLLOWED_BY));
                }
            }
        }
        
        /// <summary>
        /// Applies the arithmetic grammar to each tokenized line and returns true if any line has
        /// an error. A line may open with a register (assignment with EQUALS, comparison with &gt;
        /// or %, or IF), with ABSOLUTE/LOG, or with GOTO; operators and constants can't open a
        /// line. Every line is checked, so each faulty one gets a message, but more than 69 lines
        /// are rejected as a whole.
        /// </summary>
        private static bool HasProgramVariableStatementSyntaxErrors(List<TokenizedProgramLine> tokenizedProgLines, out List<ProgramVariablesMessage> messages)
        {
            messages = new List<ProgramVariablesMessage>();
            var error = false;
            if (tokenizedProgLines.Count > 69)
            {
                error = true;
                var pvm = new ProgramVariablesMessage(tokenizedProgLines.Count + 1, Resources.ProgramVariablesParser_PROGRAM_HAVE_TO_MANY_LINES + Environment.NewLine + Resources.ProgramVariablesParser_PROGRAM_ACCEPT_UP_TO_STATEMENTS_LINES);
                messages.Add(pvm);
            }
            else
            {
                // An empty list skips the loop, so tokenizedProgLines[0] below is read only when
                // at least one line exists.
                foreach (var tpl in tokenizedProgLines)
                {
                    // Each line gets a fresh enumerator, shared by ref with the helpers it calls,
                    // so whatever they consume is gone for the rest of this line.
                    IEnumerator<TokenValuePair> tokEnum = tpl.TokenList.GetEnumerator();
                    if (tokEnum.MoveNext())
                    {
                        // An operator or IF needs a register before it, so none of them can open a
                        // line.
                        if (tokEnum.Current.Token == Tokens.ADD || tokEnum.Current.Token == Tokens.SUBTRACT
                            || tokEnum.Current.Token == Tokens.MULTIPLY || tokEnum.Current.Token == Tokens.DIVIDE
                            || tokEnum.Current.Token == Tokens.POWER || tokEnum.Current.Token == Tokens.EQUALS
                            || tokEnum.Current.Token == Tokens.IF || tokEnum.Current.Token == Tokens.COMPARE
                            || tokEnum.Current.Token == Tokens.GREATEREQUAL)
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_BINARY_OPERATORS_MUST_HAVE_REGISTERS));
                        }
                        else if (tokEnum.Current.Token == Tokens.CONSTANT)
                        {
                            // A constant may only appear as an operand after an operator.
                            error = true;
                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_CONSTANT_HAVE_TO_BE_AFTER_OPERATOR));
                        }
                        else if (tokEnum.Current.Token == Tokens.ABSOLUTE || tokEnum.Current.Token == Tokens.LOG)
                        {
                            // The first line number plus 68 is the highest line the 69-line limit
                            // allows and serves as the GOTO bound; false because no comparison
                            // precedes.
                            AbsoluteValueOrNaturalLogStatement(ref tokEnum, ref error, ref messages, tpl.LineNumber, tokenizedProgLines[0].LineNumber + 68, false);
                        }
                        else if (tokEnum.Current.Token == Tokens.GOTO)
                        {
                            // A line opening with GOTO is an unconditional jump under the same
                            // forward-only rule.
                            GotoStatement(ref tokEnum, ref error, ref messages, tpl.LineNumber, tokenizedProgLines[0].LineNumber + 68);
                        }
                        else if (tokEnum.Current.Token == Tokens.NUMBER)
                        {
                            // The first register's role depends on the next token, so its value is
                            // kept and validated once the operator is known.
                            var firstRegister = tokEnum.Current.Value;
                            if (tokEnum.MoveNext())
                            {
                                // Assignment: the left register is written, so it must be a write
                                // address such as 0070, and BinaryStatement is entered still on
                                // EQUALS.
                                if (tokEnum.Current.Token == Tokens.EQUALS)
                                {
                                    if (IsValidReadWriteRegisterFormat(firstRegister) && IsValidProgramVariableWriteAddress(firstRegister))
                                    {
                                        BinaryStatement(ref tokEnum, ref error, ref messages, tpl.LineNumber, tokenizedProgLines[0].LineNumber + 68);
                                    }
                                    else
                                    {
                                        error = true;
                                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, firstRegister + Resources.ProgramVariablesParser_IS_NOT_VALID_WRITE_REGISTER));
                                    }
                                }
                                else if (tokEnum.Current.Token == Tokens.GREATEREQUAL || tokEnum.Current.Token == Tokens.COMPARE
                                    || tokEnum.Current.Token == Tokens.IF)
                                {
                                    // For > or % and for IF the first register is only read, so it
                                    // must be a read address; 0001 is accepted here though it
                                    // would be rejected as an assignment target.
                                    if (IsValidReadWriteRegisterFormat(firstRegister) && IsValidProgramVariableStatementsReadAddress(firstRegister))
                                    {
                                        // Comparisons go to BinaryStatement, which forbids further
                                        // arithmetic after their operand; IF goes to IfStatement.
                                        if (tokEnum.Current.Token == Tokens.GREATEREQUAL || tokEnum.Current.Token == Tokens.COMPARE)
                                            BinaryStatement(ref tokEnum, ref error, ref messages, tpl.LineNumber, tokenizedProgLines[0].LineNumber + 68);
                                        else
                                            IfStatement(ref tokEnum, ref error, ref messages, tpl.LineNumber, tokenizedProgLines[0].LineNumber + 68);
                                    }
                                    else
                                    {
                                        error = true;
                                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, firstRegister + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER));
                                    }
                                }
                                else
                                {
                                    // Any other token after the first register, such as ADD or
                                    // GOTO.
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage (tpl.LineNumber, Resources.ProgramVariablesParser_NUMBER_MUST_BE_FOLLOWED_BY_OR_OPERATOR));
                                }  
                            }
                            else
                            {
                                // A lone register on a line is not a statement in this grammar.
                                error = true;
                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NUMBER_MUST_BE_FOLLOWED_BY_OR_OPERATOR));
                            }
                        }
                        else
                        {
                            // Covers any first token not handled above.
                            error = true;
                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_UNKNOWN_ERROR));
                        }
                            
                    }
                    else
                    {
                        // A line whose token list is empty.
                        error = true;
                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_LINE_CAN_NOT_BE_EMPTY));
                    }
                }
            }
            // Every error assignment here and in the helpers is paired with a message, so each
            // failing line has at least one message, in line order.
            return error;
        }

        /// <summary>
        /// Applies the boolean grammar to each tokenized line, returning true if any line fails.
        /// After an optional NOT, a line holds a register that either stands alone as a read
        /// address, or is followed by EQUALS (a boolean write address is assigned) or by AND, OR or
        /// EXOR (a read address is combined). The right operand is a read register, optionally
        /// preceded by NOT, and nothing may follow it. The limit is 30 lines.
        /// </summary>
        private static bool HasBooleanStatementSyntaxErrors(List<TokenizedProgramLine> tokenizedProgLines, out List<ProgramVariablesMessage> messages)
        {
            messages = new List<ProgramVariablesMessage>();
            var error = false;
            // More than 30 lines is reported once, against line Count + 1, with no per-line
            // checks.
            if (tokenizedProgLines.Count > 30)
            {
                error = true;
                var pvm = new ProgramVariablesMessage(tokenizedProgLines.Count + 1, Resources.ProgramVariablesParser_PROGRAM_HAVE_TO_MANY_LINES + Environment.NewLine + Resources.ProgramVariablesParser_PROGRAM_ACCEPT_UP_TO_STATEMENTS_LINES1);
                messages.Add(pvm);
            }
            else
            {
                foreach (var tpl in tokenizedProgLines)
                {
                    IEnumerator<TokenValuePair> tokEnum = tpl.TokenList.GetEnumerator();
                    if (tokEnum.MoveNext())
                    {
                        // These operators need a left operand, so they can't open a line.
                        if (tokEnum.Current.Token == Tokens.AND || tokEnum.Current.Token == Tokens.OR
                            || tokEnum.Current.Token == Tokens.EXOR || tokEnum.Current.Token == Tokens.EQUALS)
                        {
                            error = true;
                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_BOOLEAN_STATEMENT_CAN_START_ONLY_WITH));
                        }
                        else
                        {
                            
                            // A leading NOT is consumed here and the rest of the line is then
                            // checked exactly as if it began at the register; the NOT itself puts
                            // no further constraint on that register's role.
                            if (tokEnum.Current.Token == Tokens.NOT)
                            {
                                if (!tokEnum.MoveNext() || tokEnum.Current.Token != Tokens.NUMBER)
                                {
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NOT_OPERATOR_MUST_BE_FOLLOWED_BY_VALID ));                   
                                    // Moves to the next line so this one gets a single message and
                                    // the checks below never see the missing or wrong token.
                                    continue;
                                }                                
                            }
                            {
                                
                                // Reached on the first token, or on the token after a leading NOT,
                                // which is then known to be a NUMBER.
                                if (tokEnum.Current.Token == Tokens.NUMBER)
                                {
                                    // Kept because its role, written or read, is known only from
                                    // the next token.
                                    var regOne = tokEnum.Current.Value;
                                    if (tokEnum.MoveNext())
                                    {
                                        // Assignment example: tokens 0070 EQUALS NOT 0001 pass,
                                        // since 70 is in the boolean write range 70..99 and 1 is
                                        // in the read range 1..90.
                                        if (tokEnum.Current.Token == Tokens.EQUALS)
                                        {
                                            if (IsValidReadWriteRegisterFormat(regOne) && IsValidBooleanStatementsWriteAddress(regOne))
                                            {
                                                // The right side must start with NOT or a register;
                                                // a missing token or any other kind gives the
                                                // message at the end of this branch.
                                                if (tokEnum.MoveNext() && (tokEnum.Current.Token == Tokens.NOT || tokEnum.Current.Token == Tokens.NUMBER))
                                                {
                                                    if (tokEnum.Current.Token == Tokens.NOT)
                                                    {
                                                        if (tokEnum.MoveNext())
                                                        {
                                                            if (tokEnum.Current.Token == Tokens.NUMBER)
                                                            {
                                                                if (IsValidReadWriteRegisterFormat(tokEnum.Current.Value) &&
                                                                    IsValidBooleanStatementsReadAddress(tokEnum.Current.Value))
                                                                {
                                                                    // Any token after the right operand is reported,
                                                                    // quoting that token's value.
                                                                    if (tokEnum.MoveNext())
                                                                    {
                                                                        error = true;
                                                                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber,
                                                                                                                 Resources
                                                                                                                     .
                                                                                                                     ProgramVariablesParser_AFTER
                                                                                                                 +
                                                                                                                 tokEnum.
                                                                                                                     Current
                                                                                                                     .Value +
                                                                                                                 Resources.
                                                                                                                     ProgramVariablesParser_REGISTER_CAN_NOT_BE_ANY_CHARACTERS));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    error = true;
                                                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, tokEnum.Current.Value + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER));
                                                                }
                                                            }
                                                            else
                                                            {
                                                                error = true;
                                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NOT_OPERATOR_MUST_BE_FOLLOWED_BY_VALID));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            error = true;
                                                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_AFTER_NOT_OPERATOR_MUST_BE_VALID_READ)); 
                                                        }
                                                    }
                                                    else if (tokEnum.Current.Token == Tokens.NUMBER)
                                                    {
                                                        // Without NOT the right operand gets the same
                                                        // read-address check and the same end-of-line rule.
                                                        if (IsValidReadWriteRegisterFormat(tokEnum.Current.Value) && IsValidBooleanStatementsReadAddress(tokEnum.Current.Value))
                                                        {
                                                            if (tokEnum.MoveNext())
                                                            {
                                                                error = true;
                                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_AFTER + tokEnum.Current.Value + Resources.ProgramVariablesParser_REGISTER_CAN_NOT_BE_ANY_CHARACTERS));                                                            
                                                            }
                                                        }
                                                        else
                                                        {
                                                            error = true;
                                                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, tokEnum.Current.Value + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER));                                                            
                                                        } 
                                                    }
                                                    
                                                }
                                                else
                                                {
                                                    error = true;
                                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_MUST_BE_FOLLOWED_BY_VALID_READ));
                                                }
                                            }
                                            else
                                            {
                                                error = true;
                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, regOne + Resources.ProgramVariablesParser_IS_NOT_VALID_WRITE_REGISTER));   
                                            }
                                        }
                                        else if (tokEnum.Current.Token == Tokens.AND || tokEnum.Current.Token == Tokens.OR
                                                 || tokEnum.Current.Token == Tokens.EXOR)
                                        {                                            
                                            // For AND, OR or EXOR the left register is only read,
                                            // so it needs a read address rather than a write one;
                                            // for example 0001 AND 0002 passes.
                                            if (IsValidReadWriteRegisterFormat(regOne) && IsValidBooleanStatementsReadAddress(regOne))
                                            {
                                                // The right operand follows the same rules as in the
                                                // assignment branch above.
                                                if (tokEnum.MoveNext() && (tokEnum.Current.Token == Tokens.NOT || tokEnum.Current.Token == Tokens.NUMBER))
                                                {
                                                    if (tokEnum.Current.Token == Tokens.NOT)
                                                    {
                                                        if (tokEnum.MoveNext())
                                                        {
                                                            if (tokEnum.Current.Token == Tokens.NUMBER)
                                                            {
                                                                if (IsValidReadWriteRegisterFormat(tokEnum.Current.Value) && 
                                                                   IsValidBooleanStatementsReadAddress(tokEnum.Current.Value))
                                                                {
                                                                    if (tokEnum.MoveNext())
                                                                    {
                                                                        error = true;
                                                                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_AFTER + tokEnum.Current.Value + Resources.ProgramVariablesParser_REGISTER_CAN_NOT_BE_ANY_CHARACTERS));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    error = true;
                                                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, tokEnum.Current.Value + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER)); 
                                                                }
                                                            }
                                                            else
                                                            {
                                                                error = true;
                                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NOT_OPERATOR_MUST_BE_FOLLOWED_BY_VALID));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            error = true;
                                                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_AFTER_NOT_OPERATOR_MUST_BE_VALID_READ));   
                                                        }
                                                    }
                                                    else if (tokEnum.Current.Token == Tokens.NUMBER)
                                                    {
                                                        if (IsValidReadWriteRegisterFormat(tokEnum.Current.Value) && IsValidBooleanStatementsReadAddress(tokEnum.Current.Value))
                                                        {
                                                            if (tokEnum.MoveNext())
                                                            {
                                                                error = true;
                                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_AFTER + tokEnum.Current.Value + Resources.ProgramVariablesParser_REGISTER_CAN_NOT_BE_ANY_CHARACTERS));  
                                                            }
                                                        }
                                                        else
                                                        {
                                                            error = true;
                                                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, tokEnum.Current.Value + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER));  
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    error = true;
                                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_MUST_BE_FOLLOWED_BY_VALID_READ));                                                    
                                                }
                                            }
                                            else
                                            {
                                                error = true;
                                                messages.Add(new ProgramVariablesMessage(tpl.LineNumber, regOne + Resources.ProgramVariablesParser_IS_NOT_VALID_READ_REGISTER));                                
                                            }
                                        }
                                        else
                                        {
                                            // Any other token after the first register, such as
                                            // another register or an arithmetic operator.
                                            error = true;
                                            messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NUMBER_MUST_BE_FOLLOWED_BY_OR_OPERATOR1));
                                        }
                                            
                                    }
                                    else if(!IsValidReadWriteRegisterFormat(regOne) || !IsValidBooleanStatementsReadAddress(regOne))
                                    {
                                        // A register alone on its line is accepted only when it is
                                        // a valid boolean read address; otherwise this message is
                                        // added.
                                        error = true;
                                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_NUMBER_MUST_BE_FOLLOWED_BY_OR_OPERATOR));
                                    }
                                }
                                else
                                {
                                    // The first token is neither a register nor NOT nor one of the
                                    // operators rejected above.
                                    error = true;
                                    messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_UNKNOWN_STATEMENT));
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        error = true;
                        messages.Add(new ProgramVariablesMessage(tpl.LineNumber, Resources.ProgramVariablesParser_LINE_CAN_NOT_BE_EMPTY));
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Boolean write addresses: ushort.TryParse rejects text that isn't an unsigned 16-bit
        /// number, then the value must fall in one of the listed ranges. In 5031..5069 only odd
        /// values count, so 5031 and 5033 pass and 5032 fails. Every caller checks the
        /// four-character shape first, so the text here is always four characters.
        /// </summary>
        private static bool IsValidBooleanStatementsWriteAddress(string address)
        {
            ushort addrInt;
            if (ushort.TryParse(address, out addrInt))
            {
                // Convert.ToBoolean of an integer is true for any nonzero value, so this is true
                // exactly for odd addresses.
                var isOdd = Convert.ToBoolean(addrInt % 2); 
                if ((addrInt >= 70 && addrInt <= 99) || //outputs
                    (addrInt == 801) || //lock reset bit
                    (addrInt >= 2751 && addrInt <= 2753) || //encoderX quad control bits
                    (addrInt >= 2891 && addrInt <= 2895) || //encoderX quad control bits
                    ((addrInt >= 5031 && addrInt <= 5069 && isOdd == true)) || //condition bits
                    (addrInt >= 7801 && addrInt <= 7830))
                    return true;
            }
            return false;
            
        }

        /// <summary>
        /// Boolean read addresses: a wider set of ranges than the write check, several of them
        /// odd-only. For example 0050 and 0801 pass, 0100 fails, 3131 passes and 3132 fails.
        /// </summary>
        private static bool IsValidBooleanStatementsReadAddress(string address)
        {
            ushort addrInt;
            if (ushort.TryParse(address, out addrInt))
            {
                var isOdd = Convert.ToBoolean(addrInt % 2); 
                if ((addrInt >= 1 && addrInt <= 90) ||
                    (addrInt == 801) ||
                    (addrInt >= 1801 && addrInt <= 2370) ||
                    (addrInt >= 2399 && addrInt <= 3081) ||
                    (addrInt >= 3122 && addrInt <= 3130) ||
                    ((addrInt >= 3131 && addrInt <= 3819 && isOdd == true)) ||
                    ((addrInt >= 3999 && addrInt <= 5069 && isOdd == true)) || //conditions
                    ((addrInt >= 8001 && addrInt <= 8401 && isOdd == true)) ||
                    ((addrInt >= 9001 && addrInt <= 9641 && isOdd == true)) ||
                    (addrInt >= 7001 && addrInt <= 7086) ||
                    (addrInt >= 7091 && addrInt <= 7191) ||
                    (addrInt >= 7401 && addrInt <= 7461) ||
                    (addrInt >= 7701 && addrInt <= 7780) ||
                    (addrInt >= 7791 && addrInt <= 7922) ||
                    (addrInt >= 7801 && addrInt <= 7899))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Program-variable write addresses: a mix of continuous ranges and one odd-only range. For
        /// example 2700 passes (2653..2998), 4205 passes, and 4206 fails because it is even and
        /// lies outside the other ranges.
        /// </summary>
        private static bool IsValidProgramVariableWriteAddress(string address)
        {
            ushort addrInt;
            if (ushort.TryParse(address, out addrInt))
            {
                var isOdd = Convert.ToBoolean(addrInt % 2);

                if ((addrInt >= 70 && addrInt <= 99) || //outputs
                    (addrInt == 801) || //lock reset bit
                    (addrInt >= 2568 && addrInt <= 2647) || //axis compare settings
                    (addrInt >= 2653 && addrInt <= 2998) || //parameters
                    ((addrInt >= 4205 && addrInt <= 5093 && isOdd == true)) || //analog outputs and conditions
                    (addrInt >= 7001 && addrInt <= 7055) || //inter prog bits
                    (addrInt >= 7061 && addrInt <= 7085) ||
                    (addrInt >= 7602 && addrInt <= 7691 ) ||
                    (addrInt >= 7791 && addrInt <= 7990))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Program-variable read addresses, checked like the boolean read set but with some
        /// different bounds. For example 0090 passes and 0091 fails, 5093 passes here while the
        /// boolean read check stops at 5069, and 2360 fails here though 1801..2370 accepts it
        /// there.
        /// </summary>
        private static bool IsValidProgramVariableStatementsReadAddress(string address)
        {
            ushort addrInt;
            if (ushort.TryParse(address, out addrInt))
            {
                var isOdd = Convert.ToBoolean(addrInt % 2);
                
                if ((addrInt >= 1 && addrInt <= 90) ||
                    (addrInt == 801) ||
                    (addrInt >= 1801 && addrInt <= 2357) ||
                    (addrInt >= 2399 && addrInt <= 3081) ||
                    (addrInt >= 3122 && addrInt <= 3130) ||
                    ((addrInt >= 3131 && addrInt <= 3819 && isOdd == true)) ||
                    ((addrInt >= 3999 && addrInt <= 5093 && isOdd == true)) || //analog inputs and conditions
                    ((addrInt >= 8001 && addrInt <= 8401 && isOdd == true)) ||
                    ((addrInt >= 9001 && addrInt <= 9647 && isOdd == true)) ||
                    (addrInt >= 7001 && addrInt <= 7086) ||
                    (addrInt >= 7091 && addrInt <= 7191) ||
                    (addrInt >= 7201 && addrInt <= 7299) || //load parameters
                    (addrInt >= 7301 && addrInt <= 7397) || //parameters
                    (addrInt >= 7401 && addrInt <= 7491) || //extra parameters
                    (addrInt >= 7602 && addrInt <= 7691 ) || //extra encoder bits
                    (addrInt >= 7701 && addrInt <= 7780) || //local g90 bits
                    (addrInt >= 7791 && addrInt <= 7990 ) ||
                    (addrInt >= 7801 && addrInt <= 7830))
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Only the shape is checked: non-empty, exactly four characters, no dot. Digits are
        /// verified later by ushort.TryParse in the address checks, so "0070" passes here while
        /// "70" and "00.7" don't.
        /// </summary>
        private static bool IsValidReadWriteRegisterFormat(string register)
        {
            if (!string.IsNullOrEmpty(register) && (register.IndexOf(".") == -1 && register.Length == 4))
                return true;
            return false;
        }
    }
}
