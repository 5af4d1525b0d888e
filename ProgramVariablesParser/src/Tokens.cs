/*
 * Lists the token kinds a TokenValuePair can carry, grouped by separator comments into arithmetic,
 * statement, boolean and other kinds.
 */
using ProgramVariablesParser.Properties;

namespace ProgramVariablesParser
{
    /// <summary>
    /// Members take implicit values from 0 upward in declaration order, so inserting one shifts the
    /// number of every later member.
    /// </summary>
    public enum Tokens
    {
        ADD,
        SUBTRACT,
        MULTIPLY,
        DIVIDE,

        CONSTANT,

        POWER,
        ABSOLUTE,

        EQUALS,

//====== STATEMENTS TYPE ==========================================
        IF,
        GOTO,
        COMPARE,
        GREATEREQUAL,
//==================================================================
        
        LOG,

        NUMBER,
        UNSUPPORTEDCHAR,
        SPACE,          // ' ' Spaces
        
//=== BOOLEAN STATEMENT START ===================================
        NOT,
//===============================================================

//=== BOOLEAN STATEMENT NON START ================================
        AND,
        OR,
        EXOR
//=================================================================
    }
}
