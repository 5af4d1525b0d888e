/*
 * Keeps Modbus traffic counters and a failure percentage text, and raises PropertyChanged so bound
 * views refresh. After resetCounters zeroes everything, the _resetting flag makes the response,
 * timeout, bad-message and failure setters ignore their values until RequestSent is set again.
 * Setting any of those three counters recomputes Failures from the sent and received counts only.
 */
using System.ComponentModel;

namespace ModBusDriver
{
    public class ModBusCommunicationStatistics : INotifyPropertyChanged
    {
        private uint _requestSent;
        private uint _responseRecived;
        private uint _timeOuts;
        private uint _badMessages;
        private string _failures = "0";
        /// <summary>
        /// True from resetCounters until the next RequestSent assignment; while true, the other
        /// setters drop their values but still notify.
        /// </summary>
        private bool _resetting;

 
        public ModBusCommunicationStatistics()
        {
            _resetting = false;
            _requestSent = 0;
            _responseRecived = 0;
            _timeOuts = 0;
            _badMessages = 0;
            _failures = "0";
        }

        /// <summary>
        /// Leaves _resetting at its default false and stores the failures text as given, without
        /// recomputing it from the counters.
        /// </summary>
        public ModBusCommunicationStatistics(uint requestSent, uint responseReceived, uint timeOuts, uint badMessages, string failures)
        {
            _requestSent = requestSent;
            _responseRecived = responseReceived;
            _timeOuts = timeOuts;
            _badMessages = badMessages;
            _failures = failures;
        }

        public uint RequestSent
        {
            get { return _requestSent;}
            // This setter is the only place that clears _resetting, so counting a new request
            // re-enables the other counters. It does not recompute Failures, so the percentage
            // only updates on the next response, timeout or bad-message assignment.
            set
                {
                    _requestSent = value;
                    _resetting = false;
                    OnPropertyChanged("RequestSent");
                }
        }

        public uint ResponseRecived
        {
            get { return _responseRecived; }
            set
                {
                    // During a reset the incoming value is dropped, yet listeners are still
                    // notified and read the zeroed field.
                    if (!_resetting)
                    {
                        _responseRecived = value;
                        Failures = getFailures();
                    }
                    OnPropertyChanged("ResponseRecived");
                }
        }

        public uint TimeOuts
        {
            get { return _timeOuts; }
            set
                {
                    if (!_resetting)
                    {
                        _timeOuts = value;
                        // Timeouts do not enter the percentage; assigning them only refreshes
                        // Failures from the sent and received counts.
                        Failures = getFailures();
                    }
                    OnPropertyChanged("TimeOuts");
                }
        }

        public uint BadMessages
        {
            get { return _badMessages; }
            set
                {
                    if (!_resetting)
                    {
                        _badMessages = value;
                        Failures = getFailures();
                    }
                    OnPropertyChanged("BadMessages");
                }
        }

        public string Failures
        {
            get { return _failures; }
            set
                {
                    // Outside a reset, a value from a counter setter or from outside replaces the
                    // text.
                    if (!_resetting)
                    {
                        _failures = value;
                    }
                    OnPropertyChanged("Failures");
                }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a Property value is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called whena property has been changed
        /// </summary>
        /// <param name="propertyName">String</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Calculate failors on the communication
        /// </summary>
        private string getFailures()
        {
            // Stays 0, giving "0.00%", when no request was sent. Example: 200 sent, 190 received
            // gives 10 * 100 / 200 = 5, so "5.00%".
            decimal failurePercent = 0;
            if (_requestSent > 0) 
            {
                failurePercent = (_requestSent - _responseRecived) * 100;
                failurePercent = failurePercent / _requestSent;
            }

            return string.Format(@"{0:0.00}%", failurePercent);
        }

        public void resetCounters()
        {
            // Fields are written directly, bypassing the setters, and the flag is left set until
            // RequestSent is assigned again.
            _resetting = true;
            _requestSent = 0;
            _responseRecived = 0;
            _timeOuts = 0;
            _badMessages = 0;
            // Same text getFailures produces for zero requests, unlike the "0" the default
            // constructor sets.
            _failures = "0.00%";
            // Every property is announced, so bindings pick up the zeroed values.
            OnPropertyChanged("ResponseRecived");
            OnPropertyChanged("TimeOuts");
            OnPropertyChanged("Failures");
            OnPropertyChanged("BadMessages");
            OnPropertyChanged("RequestSent");
        }


    }
}
