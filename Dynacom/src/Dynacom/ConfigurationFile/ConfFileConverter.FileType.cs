/*
 * Declares the converter's private unsigned 32-bit field, _fileType, which defaults to zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Dynacom.ConfigurationFile
{
    partial class ConfFileConverter
    {
        uint _fileType;
    }
}
