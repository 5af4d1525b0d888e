using System.Windows;
using Modbus;
using CommonTools;
using Tools.Windows;
using Tordezo.ModBusTables;
using System.Windows.Controls;
using Tordezo.ProgramVariables;
using CharacterFramework;
using Tordezo.ComputerMessageExchange.Messages.DataExchange;
using Tordezo.ComputerMessageExchange.Messages.Simulation;
using System.Windows.Threading;
using Tordezo.Common.MessageExchange.Messages.Login;
using Tordezo.Common.MessageExchange.Messages.DataExchange;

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
