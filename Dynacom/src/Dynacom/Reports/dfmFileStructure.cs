/*
 * Serializable container for a report HTML document together with the flow-computer type it
 * belongs to. The constructor shifts every ASCII byte of the given text down by 3 before storing
 * it. getHtmlDoc shifts the bytes back up for version 2 and returns the stored text unchanged for
 * version 1. checkIsFileOK accepts only the fixed tag with version 1 or 2.
 */
using System;
using System.Linq;
using System.Text;
using Dynacom.BasicClasses;

namespace Dynacom.Reports
{
    [Serializable]
    public class dfmFileStructure : SerialiseDeserialise
    {
        /// <summary>
        /// Fixed marker and format number that checkIsFileOK requires. Objects built here always
        /// carry version 2.
        /// </summary>
        private int _tag = 777;
        private int _version = 2;   //ver 2 from 1.2.18 with encryption
        private string _htmlDoc = string.Empty;
        private FlowComputer _flowComputerID = FlowComputer.ECHART_PLUS;
               
        public dfmFileStructure()
        {
        }

        public dfmFileStructure(string htmlDoc, FlowComputer flowComputerID)
        {
            this._htmlDoc = Decrypt(htmlDoc);
            this._flowComputerID = flowComputerID;
        }

        public string getHtmlDoc()
        {
            switch(_version)
            {
                case 1: return this._htmlDoc;
                // Version 2 undoes the constructor's downward shift, so text stored as 'A' comes
                // back as 'D'. Any other version returns an empty string.
                case 2: return Encrypt(this._htmlDoc);
                default: return "";
            }
        }

        /// <summary>
        /// Adds 3 to each ASCII byte. Encoding.ASCII turns non-ASCII characters into '?' before the
        /// shift and turns bytes above 127 into '?' when decoding.
        /// </summary>
        private string Encrypt(string val)
        {
            string encrypted = string.Empty;
            byte[] ascii = Encoding.ASCII.GetBytes(val);
            for (int i = 0; i < ascii.Length; i++)
            {
                ascii[i] = (byte)(ascii[i] + 3);
            }
            encrypted = Encoding.ASCII.GetString(ascii);
            return encrypted;
        }

        /// <summary>
        /// Subtracts 3 from each byte. Codes below 3 wrap around to 253 to 255 and are decoded as
        /// '?', so a round trip through Encrypt restores only character codes from 3 to 127.
        /// </summary>
        private string Decrypt(string val)
        {
            string decrypted = string.Empty;
            byte[] ascii = Encoding.ASCII.GetBytes(val);
            for (int i = 0; i < ascii.Length; i++)
            {
                ascii[i] = (byte)(ascii[i] - 3);
            }
            decrypted = Encoding.ASCII.GetString(ascii);
            return decrypted;
        }

        public FlowComputer getFlowComputerID()
        {
            return _flowComputerID;
        }

        /// <summary>
        /// Returns true only for tag 777 with version 1 or 2, the same versions getHtmlDoc can
        /// return text for.
        /// </summary>
        public bool checkIsFileOK()
        {
            if (_tag == 777)
            {
                if ((_version == 1) || (_version == 2))
                {
                    return true;
                }
            }

            return false;
        }


    }
}
