/*
 * Writes a CFX file: SaveCFXFile creates it and passes the stream to the overridable GenerateFile,
 * which here writes just the header built for the constructor's version, then closes the stream.
 */
using System;
using System.IO;

namespace CFXGenerator
{
    public class CFXBase
    {
        public CFXHeader Header { get; private set; }

        protected CFXAlarm Alarm { get; set; }

        protected CFXHistory History { get; set; }

        protected string errorMessage = string.Empty;

        public CFXBase(byte version)
        {
            Header = new CFXHeader(version);
            Alarm = new CFXAlarm();
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
        }

        protected virtual void GenerateFile(ref System.IO.Stream cfxFileStream)
        {
            Header.WriteHeader(ref cfxFileStream);
        }

        /// <summary>
        /// Returns false with ErrorMessage set only if File.Create throws. GenerateFile gets the
        /// stream by ref, so the stream closed afterwards is whichever one it left in the variable.
        /// </summary>
        public bool SaveCFXFile(string fileName)
        {
            Stream cfxFileStream;

            try
            {
                cfxFileStream = File.Create(fileName);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }

            GenerateFile(ref cfxFileStream);

            cfxFileStream.Close();
            return true;
        }
    }
}
