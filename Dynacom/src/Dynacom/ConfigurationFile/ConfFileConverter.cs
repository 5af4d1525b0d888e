/*
 * Reads a binary SFC configuration file and copies its values into a Dynacom application
 * configuration. loadSFCFile must run first: checkFile identifies the format from the file length,
 * a leading 32-bit type word and a device tag, which sets flowComputerID. A device-specific loader
 * then fills the shared _stream list, and convertToDynacom afterwards writes each stream value
 * into the Modbus table entry with the same register name. Failures return false and leave the
 * reason in errorMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace Dynacom.ConfigurationFile
{
    internal partial class ConfFileConverter
    {
        public string errorMessage { get; private set; }
        public FlowComputer flowComputerID { get; private set; }
        /// <summary>
        /// Known formats, tried in list order by checkFile; the first entry whose size, type word
        /// and tag all match wins.
        /// </summary>
        private List<FileTypeData> _fileTypeDataList = new List<FileTypeData>();
        private ArrayList _stream = new ArrayList();

        public ConfFileConverter()
        {
            // Size and type pairs repeat for every device, so only the tag read at the tag
            // position tells the devices apart.
            _fileTypeDataList.Add(new FileTypeData(66198, 1648, 2863311521u, FlowComputer.ECHART_PLUS));
            _fileTypeDataList.Add(new FileTypeData(33106, 1648, 2863311530u, FlowComputer.ECHART_PLUS));
            _fileTypeDataList.Add(new FileTypeData(66198, 1648, 2863311521u, FlowComputer.ECHART));
            _fileTypeDataList.Add(new FileTypeData(33106, 1648, 2863311530u, FlowComputer.ECHART));
            _fileTypeDataList.Add(new FileTypeData(66198, 1648, 2863311521u, FlowComputer.ELITE_EXP));
            _fileTypeDataList.Add(new FileTypeData(33106, 1648, 2863311530u, FlowComputer.ELITE_EXP));
        }
        /// <summary>
        /// Returns true only when the file opens, matches a known format and the device loader
        /// succeeds; otherwise errorMessage holds the cause.
        /// </summary>
        public bool loadSFCFile(string path)
        {
            FileStream sfcFile;
            BinaryReader sfcFileReader;
            try
            {
                sfcFile = File.Open(path, FileMode.Open);
                sfcFileReader = new BinaryReader(sfcFile);
            }
            catch(Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            try
            {
                if (checkFile(sfcFile, sfcFileReader))
                {
                    if (!loadDataFromFile(sfcFileReader))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // Closing the reader also closes the file stream beneath it, on every exit path
                // once both were opened.
                sfcFileReader.Close();
            }
            return true;
        }

        private bool checkFile(FileStream SfcFile, BinaryReader b)
        {
            int t_id = 0;
            long _fileSize = SfcFile.Length;
            uint _ft;
            try
            {
                // The first four bytes of the file are the type word, read before the reader is
                // moved to the tag position.
                _ft = b.ReadUInt32();
            }
            catch(Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            foreach (FileTypeData ftd in _fileTypeDataList)
            {
                if (ftd.fileSize == _fileSize && ftd.fileType == _ft)
                {
                    try
                    {
                        b.BaseStream.Position = ftd.tagPosition;
                        t_id = b.ReadInt32();
                    }
                    catch(Exception ex)
                    {
                        errorMessage = ex.Message;
                        // A failed tag read ends the check at once, so later entries in the list
                        // are not tried.
                        return false;
                    }
                    // The tag is compared with the enum's integer value, so each device is told
                    // apart by its enum number.
                    if (t_id == Convert.ToInt32(ftd.flowComputerID))
                    {
                        flowComputerID = ftd.flowComputerID;
                        _fileType = _ft;
                        return true;
                    }
                }
            }
            errorMessage = "Unknown file format!";
            return false;
        }

        private bool loadDataFromFile(BinaryReader b)
        {
            switch(flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                    return loadECHART_PLUS(b);
                case FlowComputer.ECHART:
                    return loadECHART(b);
                case FlowComputer.ELITE_EXP:
                    return loadELITE_EXP(b);
                default:
                    // Reached only if flowComputerID holds a value with no loader case.
                    errorMessage = "Unknown error!";
                    return false;
            }
        }

        public void convertToDynacom(AppConfig appConfig)
        {
            ArrayList modbusTableCopy = new ArrayList();
            // The loop runs over a shallow copy, so any change setElementValue makes to the
            // original list cannot break the enumeration.
            modbusTableCopy = (ArrayList)appConfig.modbusTableFunctions.modbusTable.Clone();
            foreach(StreamElement se in _stream)
            {
                foreach (MBusTable.ModBusTableElement item in modbusTableCopy)
                {
                    // When several stream elements share a register name, the last one written
                    // wins.
                    if(se.registerName.ToString() == item.registerName)
                    {
                        appConfig.modbusTableFunctions.setElementValue(item.registerName, se.value);
                    }
                }
            }
        }

        private string convertToString(BinaryReader b,int length)
        {
            string result = string.Empty;
            try
            {                
                // ReadBytes returns fewer bytes at the end of the stream instead of throwing. Text
                // after the first NUL is dropped, so the bytes 'A','B',0,0 give "AB".
                string s = System.Text.Encoding.UTF8.GetString(b.ReadBytes(length));
                result = s.Split(new char[] { '\0' })[0];
            }
            catch (Exception) { }
            return result;
        }
    }
}
