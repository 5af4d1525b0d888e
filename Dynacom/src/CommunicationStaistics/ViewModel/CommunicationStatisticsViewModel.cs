/*
 * Wraps a ModBus communication statistics object so a view can show it and reset its counters
 * through a command. Either constructor supplies the statistics object, and UpdateCommand forwards
 * each execution to that object's resetCounters.
 */
using System.Windows.Input;
using PRIVORA.Dynacom.Common;
using ModBusDriver;

namespace CommunicationStaistics.ViewModel
{
    public class CommunicationStatisticsViewModel
    {
        private ModBusCommunicationStatistics _communicationStatistic;
        private ICommand _updateCommand;
        public CommunicationStatisticsViewModel(ModBusCommunicationStatistics communicationStatistic)
        {
            _communicationStatistic = communicationStatistic;
        }
        /// <summary>
        /// Without an argument, a new statistics object is created, so CommunicationStatistic
        /// starts non-null.
        /// </summary>
        public CommunicationStatisticsViewModel()
        {
            _communicationStatistic = new ModBusCommunicationStatistics();
        }

        public ModBusCommunicationStatistics CommunicationStatistic
        {
            get { return _communicationStatistic; }
            set { _communicationStatistic = value; }
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Created on the first get and reused afterwards; the command parameter is
                // ignored.
                if (_updateCommand == null)
                {
                    _updateCommand = new RelayCommand(param =>
                    {
                        resetCounters();
                    });
                }
                return _updateCommand;
            }
            set
            {
                _updateCommand = value;
            }
        }
        /// <summary>
        /// The Update command ends up here, so executing it resets the counters rather than
        /// refreshing them.
        /// </summary>
        private void resetCounters()
        {
            _communicationStatistic.resetCounters();
        }

    }
}
