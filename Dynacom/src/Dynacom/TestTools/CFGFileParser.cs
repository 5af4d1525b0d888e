/*
 * Reads a C-style header file line by line and collects two things: numeric #define constants, and
 * one CfgElement per configuration line inside NewMacro-based macros. A #define that mentions
 * NewMacro sets the current macro name. Every later element line is stamped with that name until
 * the next such define, so the order of lines in the file matters. Bracketed array sizes are
 * resolved through getDefineValue against the defines already read. A size that names a define
 * appearing further down the file therefore resolves to 0. Results accumulate in CfgElements
 * across calls to parse.
 */
using System.Collections;
using System.IO;
using System;
using System.Linq;

namespace Dynacom.TestTools
{
    class CFGFileParser
    {
        /// <summary>
        /// Holds CfgDefine entries in file order; getDefineValue returns the first one whose name
        /// matches.
        /// </summary>
        private ArrayList _defines;
        private ArrayList _cfgElements;
        /// <summary>
        /// The current macro name; it stays empty until the first NewMacro define is seen.
        /// </summary>
        private string _macroName;


        public CFGFileParser()
        {
            _defines = new ArrayList();
            _cfgElements = new ArrayList();
            _macroName = string.Empty;
        }

        public ArrayList CfgElements
        {
            get
            {
                return _cfgElements;
            }

        }

        public string[] OrderSequence{get;set;}

        public void parse(string path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // The marker may sit anywhere on the line, but the first-character check below
                    // drops lines where text precedes it, such as "// #define X 1".
                    if (line.Contains("#define"))
                    {
                        line = line.Trim();
                        if (line[0] == '#')
                        {
                            if (line.Contains("NewMacro"))
                            {
                                // Takes the text between "#define" and the first '('. For example,
                                // "#define CFG_VARS(X) NewMacro ..." gives "CFG_VARS".
                                _macroName = line.Split('(')[0].Replace("#define", "").Trim();
                            }
                            else
                            {
                                // Runs of spaces or tabs yield empty tokens here; setDefine skips
                                // them.
                                string[] defs = line.Replace("#define", "").Trim().Split(' ', '\t');
                                setDefine(defs);
                            }
                        }
                    }
                    else if (line.Contains("NewMacro"))
                    {
                        // A NewMacro line that is not a define is treated as an element of the
                        // current macro, even if no macro name has been set yet.
                        setCFGElement(line);
                    }
                }
            }
        }

        private void setCFGElement(string macro)
        {
            // CFG_FILE( Type, VarType, Variable, cName );
            string[] macroSplit;
            CfgElement element = new CfgElement();

            // Field 1 is the type text and field 2 the variable name, as in the format shown
            // above. A line with fewer than three comma-separated fields throws
            // IndexOutOfRangeException.
            macroSplit = macro.Split(',');
            element.macroName = _macroName;
            element.variableName = macroSplit[2].Replace('\t', ' ').Trim();

            setType(macroSplit[1], element);
            _cfgElements.Add(element);
        }

        public int getDefineValue(string number)
        {
            // A numeric literal is returned as is. Otherwise the text is looked up as a define
            // name, and an unknown name gives 0.
            int result = 0;
            if (int.TryParse(number, out result))
                return result;
            else
            {
                foreach (CfgDefine define in _defines)
                {
                    if (define.name == number)
                        return define.value;
                }

                return 0;
            }

        }

        private void setType(string macro, CfgElement element)
        {
            string[] splitMacro;
            string value = string.Empty;

            // "char[20]" gives type CHAR and length 20. "char[4][16]" splits into three parts and
            // gives arrayMax 4 and length 16. With more than two bracket pairs only the type is
            // set, and length and arrayMax stay 0.
            if (macro.Contains('['))
            {
                splitMacro = macro.Split('[');

                value = splitMacro[1].Replace("]", "");

                element.type = getType(splitMacro[0].Replace("\t", "").Trim());
                if (splitMacro.Length == 2)
                {
                    element.length = getDefineValue(value);
                }
                else if (splitMacro.Length == 3)
                {
                    element.arrayMax = getDefineValue(value);

                    value = splitMacro[2].Replace("]", "");

                    element.length = getDefineValue(value);
                }
            }
            else
            {
                element.type = getType(macro.Replace("\t","").Trim());
                // Scalars get length 1 and keep arrayMax 0, and the generator uses both values to
                // choose how a field is read.
                element.length = 1;
            }
        }
        //Dodato char
        private Type getType(string type)
        {
            // Matching is exact and case-sensitive. Any unlisted type name, "int" included, maps
            // to INT32.
            switch (type)
            {
                case "char":
                    return Type.CHAR;
                case "long":
                    return Type.INT64;
                case "double":
                    return Type.DOUBLE;
                case "CString":
                    return Type.CSTRING;
                default:
                    return Type.INT32;
            }
        }

        private void setDefine(string[] defs)
        {
            CfgDefine element = new CfgDefine();

            // The first non-empty token is the name, and each later token that parses as an
            // integer adds the entry. "#define MAX 10" stores MAX = 10, while "#define A B" or
            // "#define A (10)" stores nothing, because Convert.ToInt32 throws and the exception is
            // swallowed.
            bool first = false;
            for (int i = 0; i < defs.Length; i++)
            {
                if (defs[i] != null && defs[i] != "")
                {
                    if (first)
                    {
                        try
                        {
                            element.value = Convert.ToInt32(defs[i]);
                            _defines.Add(element);
                        }
                        catch (Exception)
                        { }
                    }

                    // The check runs after the value check, so the name token itself is never
                    // parsed as a value.
                    if (!first)
                    {
                        element.name = defs[i];
                        first = true;
                    }
                }
            }
        }

        public class CfgElement
        {
            public string macroName;
            public Type type;
            public string variableName;
            public int length;
            /// <summary>
            /// It stays 0 unless the declaration has two bracket pairs; the generator treats 0 as
            /// "not a matrix".
            /// </summary>
            public int arrayMax;
        }

        private class CfgDefine
        {
            public string name;
            public int value;
        }

        //Dodat int64 i CString
        public enum Type
        {
            INT32 = 0,
            INT64 = 1,
            CHAR = 2,
            DOUBLE = 3,
            CSTRING = 4
        }
    }
}
