/*
 * Builds, as text in a StringBuilder, C# source for a ConfFileConverter method that reads a binary
 * configuration file field by field. Alongside it, it fills a list of TestElement rows comparing
 * an old and a new Modbus register table. The constructor writes the method opening.
 * generateCFGMethod walks CFGSequence in order and emits one read per parsed element of each
 * sequence, so every later field keeps its byte offset. It then calls finishFile, which closes the
 * method and gives it its name. Each variable is looked up with ModbusTableTestTools.getElement: a
 * hit gives a real read, no pair gives a skip marked missing in old, and a pair with new address 0
 * gives a skip marked missing in new. The builder is not cleared, so a second call appends another
 * method body after the first.
 */
using System.Text;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dynacom.TestTools
{
    public class GenerateCFGCode
    {
        private const bool _generateCSFile = false;

        private StringBuilder _sb;
        /// <summary>
        /// Index of the current FC_PORTS_VARS pass. It is reset to -1 per generation, so the first
        /// pass becomes port 0.
        /// </summary>
        private int _port;
        /// <summary>
        /// Counts TFVARS_VARS passes; the first pass (1) selects TF names and later passes PF
        /// names.
        /// </summary>
        private int _TForPF;

        private List<TestElement> _result;

        public GenerateCFGCode()
        {
            _sb = new StringBuilder();
            _port = 0;
            _TForPF = 0;
            _result = new List<TestElement>();
            // The header leaves an open try block, so every line appended later lands inside it
            // until finishFile closes it.
            generateHeader();
        }

        public IList<TestElement> Result
        {
            get 
            {
                return _result;
            }

        }
        private void generateHeader()
        {
            _sb.AppendLine("using System;");
            _sb.AppendLine("using System.Collections.Generic;");
            _sb.AppendLine("using System.Linq;");
            _sb.AppendLine("using System.Text;");
            _sb.AppendLine("using System.IO;");
            _sb.AppendLine("using System.Collections;");
            //Ovde mora bude za vremne da se sitne direktorijum
            _sb.AppendLine("using MBusTable;");//Za TimingRecord


            _sb.AppendLine("");
            _sb.AppendLine("namespace Dynacom.ConfigurationFile");
            _sb.AppendLine("{");
            _sb.AppendLine("    partial class ConfFileConverter");
            _sb.AppendLine("    {");
            _sb.AppendLine("        private bool methodName(BinaryReader b)");
            _sb.AppendLine("        {");
            _sb.AppendLine("            String tempString = String.Empty;");
            _sb.AppendLine("");
            _sb.AppendLine("            try");
            _sb.AppendLine("            {");
            // The generated method starts reading from offset 0 and discards the leading Int32
            // before the first field.
            _sb.AppendLine("                b.BaseStream.Position = 0;");
            _sb.AppendLine("                b.ReadInt32();//file type");
            _sb.AppendLine("");
        }

        private void finishFile(FlowComputer flowComputerID)
        {
            _sb.AppendLine("            }");
            _sb.AppendLine("            catch (Exception e)");
            _sb.AppendLine("            {");
            _sb.AppendLine("                errorMessage = e.Message;");
            _sb.AppendLine("                return false;");
            _sb.AppendLine("            }");
            _sb.AppendLine("");
            _sb.AppendLine("            return true;");
            _sb.AppendLine("");
            _sb.AppendLine("        }");
            _sb.AppendLine("    }");
            _sb.AppendLine("}");

            // The placeholder is replaced everywhere in the builder with "load" plus the enum
            // name, for example "loadECHART".
            _sb.Replace("methodName", "load" + flowComputerID.ToString());
        }


       //dodat flag koji odredjuje koje modbus table redosled da se koristi 
        public void generateCFGMethod(ArrayList modbusTablePair, ArrayList CFGFileElements,string[] CFGSequence, FlowComputer flowComputerID)
        {
            // Both counters are reset per call, because addExceptionsFirst and addExceptionsSecond
            // rely on them starting fresh.
            _port = -1;
            _TForPF = 0;

            // An empty sequence emits no reads, and only the closing lines are added.
            if (CFGSequence.Length>0)
            {
                foreach (string sequenceName in CFGSequence)
                {
                    addExceptionsFirst(sequenceName, flowComputerID);

                    
                    // Elements are emitted in CFGSequence order first and file order second. A
                    // sequence name listed twice, such as one FC_PORTS_VARS entry per port, emits
                    // its elements again each time.
                    foreach (CFGFileParser.CfgElement cfgElement in CFGFileElements)
                    {
                        if (sequenceName != null && (cfgElement.macroName == sequenceName))
                        {
                            // This runs before the lookup because it renames
                            // cfgElement.variableName in place, and the renamed value is what
                            // getElement searches for. The objects are shared across passes, so
                            // renames build on the previous pass.
                            addExceptionsSecond(cfgElement, sequenceName, flowComputerID);

                            // Char arrays without a second dimension become one string read. Char
                            // matrices become one string read per row. Other arrays become one
                            // read per element, and length-1 fields, char included, become a
                            // single read.
                            if (cfgElement.length > 1)
                            {
                                if (cfgElement.type == CFGFileParser.Type.CHAR)
                                {
                                    if (cfgElement.arrayMax == 0)
                                    {
                                        setCharArray(cfgElement, modbusTablePair);
                                    }
                                    else
                                    {
                                        setCharMatrix(cfgElement, modbusTablePair);
                                    }
                                }
                                else
                                {
                                    setNoCharArray(cfgElement, modbusTablePair);
                                }
                            }
                            else
                            {
                                setNoChar(cfgElement, modbusTablePair);
                            }
                        }
                    }
                }
            }
            
            finishFile(flowComputerID);
        }

        private void setNoCharArray(CFGFileParser.CfgElement cfgElement, ArrayList modbusTablePair)
        {
            setArray(cfgElement, modbusTablePair, false);
        }

        private void setCharMatrix(CFGFileParser.CfgElement cfgElement, ArrayList modbusTablePair)
        {
            setArray(cfgElement, modbusTablePair, true);
        }

        private void setArray(CFGFileParser.CfgElement cfgElement, ArrayList modbusTablePair, bool isChar)
        {
            // For a char matrix the loop runs over arrayMax rows, each read as a string of length
            // bytes. Other arrays loop over length elements.
            ModbusTableElementPair element;
            string name = "";
            int empty = 0;
            int max = 0;

            if (isChar)
            {
                max = cfgElement.arrayMax; 
            }else
            {
                max = cfgElement.length;
            }

            for (int i = 0; i < max; i++)
            {
                name = cfgElement.variableName + "[" + i + "]";
                element = ModbusTableTestTools.getElement(name, modbusTablePair);

                // Consecutive indexes missing from the table are counted and emitted as a single
                // skip loop. If [0] and [1] are missing and [2] is found, one loop of two skip
                // reads comes before the read of [2]. These gaps add no TestElement rows.
                if (element == null)
                {
                    empty++;
                }else
                {
                    if (empty > 0)
                    {
                        addSequence(cfgElement, empty);
                        empty = 0;
                    }

                    // A pair whose new address is 0 is recorded as missing in the new table, under
                    // the indexed name such as "x[2]".
                    if (element.elementNew.address == 0)
                    {
                        addEmpty2(cfgElement, element, name, false);
                    }
                    else if (isChar)
                    {
                        addString(element, cfgElement);
                    }
                    else
                    {
                        addNotString(element, cfgElement);
                    }
                }
                
            
            
            }

            // Flushes a run of missing indexes that reaches the end of the array, so the reads
            // that follow keep their offsets.
            if (empty > 0)
            {
                addSequence(cfgElement, empty);
                empty = 0;
            }
        }

        private void setNoChar(CFGFileParser.CfgElement cfgElement, ArrayList modbusTablePair)
        {
            // The checks run in order: no pair means missing in old, new address 0 means missing
            // in new, CHAR means a string read, and anything else means a typed read.
            ModbusTableElementPair element = ModbusTableTestTools.getElement(cfgElement.variableName, modbusTablePair);
            
            //Ovaj uslov missing in Old Booth
            if (element == null)
            {
                addEmpty(cfgElement, element,true);
                return;
            }
            //Ovaj uslov ide na empty
            if (element.elementNew.address == 0)
            {
                addEmpty(cfgElement, element,false);
                return;
            }

            if (cfgElement.type == CFGFileParser.Type.CHAR)
            {
                addString(element, cfgElement);
                return;
            }

            addNotString(element, cfgElement);
        }

        private void setCharArray(CFGFileParser.CfgElement cfgElement, ArrayList modbusTablePair)
        {
            // Same checks as setNoChar, but the whole char array is looked up by its bare name and
            // read as one string.
            ModbusTableElementPair element = ModbusTableTestTools.getElement(cfgElement.variableName, modbusTablePair);

            if (element == null)
            {
                addEmpty(cfgElement, element,true);
                return;
            }

            if (element.elementNew.address == 0)
            {
                addEmpty(cfgElement, element,false);
                return;
            }

            
            addString(element, cfgElement);
        }

        private void addSequence(CFGFileParser.CfgElement cfgElement, int sequence)
        {
            // The loop repeats one skip read. For example, a sequence of 3 on a double field emits
            // "for(int i = 0; i < 3; i++)" followed by "b.ReadDouble();".
            _sb.AppendLine("\t\t\t\tfor(int i = 0; i < " + sequence + "; i++)");
            //Sekvenca char-ova
            if (cfgElement.type == CFGFileParser.Type.CHAR)
            {
                // Each char skip consumes length bytes, the size of one string entry.
                _sb.AppendLine("\t\t\t\t\tb.ReadBytes(" + cfgElement.length + "); //Empty");
            }
            else
            {
                _sb.AppendLine("\t\t\t\t\t" + getType(cfgElement) + ";  //Empty");
            }
        }

        private void addString(ModbusTableElementPair elementPair, CFGFileParser.CfgElement cfgElement)
        {
            // Emits a stream entry keyed by the new register name that reads length bytes as a
            // string, with the old variable name as the trailing comment.
            _sb.AppendLine("\t\t\t\t_stream.Add(new StreamElement(RegisterNamesFC." + elementPair.elementNew.registerName + ", convertToString(b, " + cfgElement.length + ")));    //" + elementPair.elementOld.variableName);
            //Novi deo koda
            if (cfgElement.macroName != "CFG_VARS1")
            {
                _result.Add(new TestElement(elementPair.address, elementPair.elementOld.registerName, elementPair.elementNew.registerName, elementPair.elementOld.variableName, "", TestElement.Type.NONE));
            }
        }

        private void addNotString(ModbusTableElementPair elementPair, CFGFileParser.CfgElement cfgElement)
        {
            //Dodao CString
            if (cfgElement.type == CFGFileParser.Type.CSTRING)
            {
                // A CString field is read and discarded as one byte with no stream entry, though
                // it is still recorded in the result below.
                _sb.AppendLine("\t\t\t\t" + getType(cfgElement) + ";  // CString - " + cfgElement.variableName);
            } else
            {
                _sb.AppendLine("\t\t\t\t_stream.Add(new StreamElement(RegisterNamesFC." + elementPair.elementNew.registerName + ", " + getType(cfgElement) + "));    //" + elementPair.elementOld.variableName);
            }
            if (cfgElement.macroName != "CFG_VARS1")
            {
                _result.Add(new TestElement(elementPair.address, elementPair.elementOld.registerName, elementPair.elementNew.registerName, elementPair.elementOld.variableName,"",TestElement.Type.NONE));
            }
        }

        /// <summary>
        /// Writes a read that skips a field, so later fields keep their offset, and records whether
        /// the field was missing from the old table or the new one. The elementPair argument is
        /// null only when isFromOldModbusTable is true.
        /// </summary>
        private void addEmpty(CFGFileParser.CfgElement cfgElement, ModbusTableElementPair elementPair,bool isFromOldModbusTable)
        {
            string comment = string.Empty;
            TestElement.Type type;
            // No pair means the variable is absent from the old table. A pair with address 0 means
            // the new table has no address for it.
            if (isFromOldModbusTable)
            {
                type = TestElement.Type.MISSING_IN_OLD;
                comment = " - Missing from old modbus table";
            }
            else
            {
                type = TestElement.Type.MISSING_IN_NEW;
                comment = " - Missing from Tordezo modbus table";
            }

            if (cfgElement.type == CFGFileParser.Type.CHAR)
            {
                // Char fields are skipped as length raw bytes; other fields are skipped with the
                // typed read from getType.
                _sb.AppendLine("\t\t\t\t\tb.ReadBytes(" + cfgElement.length + "); //" + cfgElement.variableName + comment);
            }
            else
            {
                _sb.AppendLine("\t\t\t\t" + getType(cfgElement) + ";  //" + cfgElement.variableName + comment);
            }
            //Novi deo koda
            if (cfgElement.macroName != "CFG_VARS1")
            {
                if (isFromOldModbusTable)
                {
                    // With no pair there is no address or register name, so the row carries
                    // address 0 and empty names.
                    _result.Add(new TestElement(0, "", "", cfgElement.variableName, comment, type));
                }
                else
                {
                    _result.Add(new TestElement(elementPair.address, elementPair.elementOld.registerName, elementPair.elementNew.registerName, cfgElement.variableName, comment, type));
                }
                
            }
        }

        private void addEmpty2(CFGFileParser.CfgElement cfgElement, ModbusTableElementPair elementPair,string name, bool isFromOldModbusTable)
        {
            // Works like addEmpty, but writes and records the indexed element name. It always
            // reads from elementPair, so it needs a non-null pair; setArray only calls it with a
            // found pair and false.
            string comment = string.Empty;
            TestElement.Type type;
            if (isFromOldModbusTable)
            {
                type = TestElement.Type.MISSING_IN_OLD;
                comment = " - Missing from old modbus table";
            }
            else
            {
                type = TestElement.Type.MISSING_IN_NEW;
                comment = " - Missing from Tordezo modbus table";
            }

            if (cfgElement.type == CFGFileParser.Type.CHAR)
            {
                _sb.AppendLine("\t\t\t\t\tb.ReadBytes(" + cfgElement.length + "); //" + name + comment);
            }
            else
            {
                _sb.AppendLine("\t\t\t\t" + getType(cfgElement) + ";  //" + name + comment);
            }
            //Novi deo koda
            if (cfgElement.macroName != "CFG_VARS1")
            {
                _result.Add(new TestElement(elementPair.address, elementPair.elementOld.registerName, elementPair.elementNew.registerName, name, comment, type));
            }
        }

        private string getType(CFGFileParser.CfgElement cfgElement)
        {
            // Maps a field type to the BinaryReader call text: DOUBLE reads 8 bytes, CSTRING reads
            // 1 byte, and every other type reads an Int32 (4 bytes).
            switch (cfgElement.type)
            {
                case CFGFileParser.Type.DOUBLE:
                    return "b.ReadDouble()";
                case CFGFileParser.Type.CSTRING:
                    return "b.ReadByte()";
                default:
                    return "b.ReadInt32()";
            }
        }

        //Kod percra 3400 i Echarta ista forma 1,2 i 4 ali je 3 drugaciji
        //Ovde cu tretirati percra isto kao i kod toka
        //Ja za svaki slucaj dodajem echart iako je kod njega se tie iste kao i kod percra
        //Da sam siguran da nikada necu menjati tie

        private void addExceptionsFirst(string sequenceName, FlowComputer flowComputerID)
        {
            //Pocetak ECHARTA plis bez echarta s obzirom da je u pitanju slucaj toka
            if (flowComputerID == FlowComputer.ECHART_PLUS || flowComputerID == FlowComputer.ECHART || flowComputerID == FlowComputer.ELITE_EXP)
            {


                // Applies only to ECHART, ECHART_PLUS and ELITE_EXP, and runs before each
                // sequence's elements. CFG_VARS1 opens a block for the old file type, CFG_VARS2
                // closes it and opens one for the new type, and the first FC_PORTS_VARS closes
                // that block. For the generated braces to balance, CFGSequence must list
                // CFG_VARS1, CFG_VARS2 and then FC_PORTS_VARS in that order.
                if (sequenceName == "FC_PORTS_VARS")
                {
                    // The first FC_PORTS_VARS pass raises _port from -1 to 0.
                    _port++;
                }

                if (sequenceName == "TFVARS_VARS")
                {
                    _TForPF++;
                }
                //Obe FCPortsVars sekvence skacu 2 byte-a a treba manuelno
                //Dodajem jednu konstantu a ostatak generiste program
                //ZA ELITA posto je FCPort varijabla drugaciji nego kod toka ne radi se tamnjivanje
                if (sequenceName == "CFG_VARS1")
                {
                    _sb.AppendLine("\t\t\t\tif(_fileType == 0xaaaaaaaa) //Old file fersion");
                    _sb.AppendLine("\t\t\t\t{");
                }

                if (sequenceName == "CFG_VARS2")
                {
                    _sb.AppendLine("\t\t\t\t}");
                    _sb.AppendLine("\t\t\t\tif(_fileType == 0xaaaaaaa1) //New file version");
                    _sb.AppendLine("\t\t\t\t{");

                }
                
                // This closes only the block opened by CFG_VARS2; later port passes add no brace.
                if (sequenceName == "FC_PORTS_VARS" && _port == 0)
                {
                    _sb.AppendLine("\t\t\t\t}");
                }

                // Every sequence other than the three CFG_VARS ones is preceded by an Int32 header
                // that is read and discarded.
                if (sequenceName != "CFG_VARS" && sequenceName != "CFG_VARS1" && sequenceName != "CFG_VARS2")
                {
                    _sb.AppendLine("\t\t\t\tb.ReadInt32(); //Header of new serialization");
                }
            }
        }

        private void addExceptionsSecond(CFGFileParser.CfgElement cfgElement, string sequenceName, FlowComputer flowComputerID)
        {
            //Ovde se tamnjuju varijable u nastvacima izraza
            //Prvo za potrebe ECHARTA
            if (flowComputerID == FlowComputer.ECHART_PLUS || flowComputerID == FlowComputer.ECHART || flowComputerID == FlowComputer.ELITE_EXP)
            {
                // The first port pass prefixes "m_fc_ports[0].". Each later pass replaces "[n-1]"
                // with "[n]" in the already prefixed name, so "x" becomes "m_fc_ports[0].x" and
                // then "m_fc_ports[1].x". The Replace hits every "[n-1]" in the name, including
                // array indexes inside the variable.
                if (sequenceName == "FC_PORTS_VARS" && cfgElement.macroName == "FC_PORTS_VARS")
                {
                    //Dodaje se m_fc_port u zavisnosti od porta
                    if (_port == 0)
                    {
                        cfgElement.variableName = "m_fc_ports[0]." + cfgElement.variableName;
                    }
                    else
                    {
                        cfgElement.variableName = cfgElement.variableName.Replace("[" + (_port - 1) + "]", "[" + _port + "]");
                    }
                }
                //Ako se javi 0 port se nedira
                if (sequenceName == "TFVARS_VARS" && cfgElement.macroName == "TFVARS_VARS")
                {
                    // The first pass prefixes "m_MeterIO.m_TFVars.". A later pass swaps "TFVars"
                    // for "PFVars" in the prefixed name, so the second pass reads PF names and any
                    // further pass leaves them unchanged.
                    if (_TForPF == 1)
                    {
                        cfgElement.variableName = "m_MeterIO.m_TFVars." + cfgElement.variableName;
                    }
                    else
                    {
                        cfgElement.variableName = cfgElement.variableName.Replace("TFVars", "PFVars");
                    }

                }

                
            }


        }


        //Test klasa
        public class TestElement{
            /// <summary>
            /// One comparison row. The address and register names come from the matched pair (0 and
            /// empty when the old table lacks the variable), and the comment text and type come
            /// from the missing-entry case.
            /// </summary>
            public int address{get;set;}
            public string registerNameOld{get;set;}
            public string registerNameNew{get;set;}
            public string variableName{get; set;}
            public string comment{get;set;}

            public enum Type
            {
                MISSING_IN_OLD,
                MISSING_IN_NEW,
                /// <summary>
                /// NONE marks fields found in both tables with a non-zero new address.
                /// </summary>
                NONE
            }

            public Type type;
         

            public TestElement(int addr,string regNameOld, string regNameNew,string varName,string commnt,Type errorType)
            {
                this.address = addr;
                this.registerNameOld = regNameOld;
                this.registerNameNew = regNameNew;
                this.variableName = varName;
                this.comment = commnt;
                this.type = errorType;
            }
        }

    }
}
