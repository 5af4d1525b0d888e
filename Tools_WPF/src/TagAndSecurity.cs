/*
 * Holds one record that pairs a named tag ID with the register it is read from and two security
 * register addresses, all set by the constructor.
 */
using System;

namespace Tools_WPF
{
    public class TagAndSecurity
    {
        public string Name { get; set; }
        public UInt16 TagRegisterAddress { get; set; }
        public UInt16 TagID { get; set; }
        public UInt16 SecurityMasterRegister { get; set; }
        public UInt16 SecurityDownloaderRegister { get; set; }

        /// <summary>
        /// tagID comes before tagAddress in this parameter list.
        /// </summary>
        public TagAndSecurity(string name, UInt16 tagID, UInt16 tagAddress, UInt16 secMaster, UInt16 secDownload)
        {
            Name = name;
            TagRegisterAddress = tagAddress;
            TagID = tagID;
            SecurityMasterRegister = secMaster;
            SecurityDownloaderRegister = secDownload;
        }
    }
}
