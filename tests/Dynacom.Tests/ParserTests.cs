/*
 * xUnit tests for Parser.ValidateProgramVariableStatements in arithmetic and boolean modes. A
 * helper flattens the validity flag and every message into one string, so each assertion checks
 * the result and all messages at once.
 */
using System.Collections.Generic;
using System.Linq;
using ProgramVariablesParser;
using Xunit;

namespace Dynacom.Tests
{
    public class ParserTests
    {
        // The statements screen passes its first line number less one, so line numbers start at 70.
        private static string Validate(bool isBoolean, params string[] lines)
        {
            List<ProgramVariablesMessage> messages;
            var valid = Parser.ValidateProgramVariableStatements(lines.ToList(), 69, out messages, isBoolean);
            // The result reads as the flag followed by one "|line:message" per message in returned
            // order, e.g. "False|71:..." when only the second line fails.
            return valid + string.Concat(messages.Select(m => "|" + m.LineNumber + ":" + m.Message));
        }

        [Fact]
        public void ArithmeticStatements()
        {
            Assert.Equal("True", Validate(false, "0070=$0001", "0071=L0002*#-2.5", "0072=0001+0002"));
            Assert.Equal("False|70:0001IS NOT VALID WRITE REGISTER!", Validate(false, "0001=0002"));
            Assert.Equal("False|71:THE STATEMENT(S) SHOULD NOT HAVE SPACES!", Validate(false, "0070=0001", "0071 =0001"));
        }

        [Fact]
        public void BooleanStatements()
        {
            Assert.Equal("True", Validate(true, "0070=/0001", "0001&0002", "/0003+0004"));
            const string readRegister = "‘MUST BE FOLLOWED BY VALID READ-REGISTERS ‘X1’â€™X9!";
            // Each of the three bad statements yields its own message, numbered 70, 71 and 72.
            Assert.Equal("False|70:BOOLEAN STATEMENT CAN START ONLY WITH ‘IF’ OR ‘NOT’!|71:" + readRegister + "|72:" + readRegister,
                         Validate(true, "&0001", "0070=&", "0001&+"));
        }
    }
}
