using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Tordezo.ConfigurationFile
{
    partial class ConfFileConverter
    {
        /// <summary>
        /// Holds which kind of configuration file is being converted; as an unassigned uint field
        /// it reads 0 until set.
        /// </summary>
        uint _fileType;
    }
}
