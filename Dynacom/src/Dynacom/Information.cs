/*
 * Reads the executing assembly's product name, company and version once, in the static
 * constructor, and returns them through getters. The log-folder method combines the company and
 * product values into a path under the user's application-data folder and creates that folder if
 * it is missing.
 */
using System;

namespace Dynacom
{
    public static class Information
    {
        static private string _productName;
        static private string _company;
        static private string _version;

        static Information ()
        {
            // The assembly must carry this attribute; with none, attributes[0] throws and the
            // class fails to initialize.
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            _productName = (attributes[0] as System.Reflection.AssemblyProductAttribute).Product;

            attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            _company = (attributes[0] as System.Reflection.AssemblyCompanyAttribute).Company;

            int major = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            _version = major.ToString();
            _version += "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString().PadLeft(2, '0');
            _version += "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString().PadLeft(2, '0');
        }

        static public string getVersion ()
        {
            return _version;
        }

        static public string getProductName ()
        {
            return _productName;
        }

        static public string getCompanyName ()
        {
            return _company;
        }

        static public string getApplicationLogFolder ()
        {
            string sLogFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + _company + "\\" + _productName + "\\AppLog";
            if (System.IO.Directory.Exists(sLogFolder) == false)
            {
                // If creation fails, an empty string is returned, so callers must check for it
                // before writing logs.
                try { System.IO.Directory.CreateDirectory(sLogFolder); }
                catch (System.Exception) { sLogFolder = String.Empty; }
            }

            return sLogFolder;
        }
    }
}
