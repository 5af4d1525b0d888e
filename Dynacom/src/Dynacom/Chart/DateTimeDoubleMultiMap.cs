using System;
using System.Collections.Generic;

namespace Dynacom
{
    /// <summary>
    /// Chart samples keyed by time, oldest first, where one time may hold several values (gap
    /// samples can share a time stamp).
    /// </summary>
    public class DateTimeDoubleMultiMap
    {
        private SortedDictionary<DateTime, List<Double>> _map = new SortedDictionary<DateTime, List<Double>>();

        public void Add(DateTime key, Double value)
        {
            List<Double> values;
            if (!_map.TryGetValue(key, out values))
            {
                values = new List<Double>();
                _map.Add(key, values);
            }
            values.Add(value);
        }

        /// <summary>
        /// Number of distinct times held.
        /// </summary>
        public Int32 KeyNumber()
        {
            return _map.Count;
        }

        /// <summary>
        /// Every sample in time order; values of one time keep the order they were added in.
        /// </summary>
        public List<KeyValuePair<DateTime, Double>> ConvertToList()
        {
            List<KeyValuePair<DateTime, Double>> list = new List<KeyValuePair<DateTime, Double>>();
            foreach (KeyValuePair<DateTime, List<Double>> item in _map)
            {
                foreach (Double value in item.Value)
                {
                    list.Add(new KeyValuePair<DateTime, Double>(item.Key, value));
                }
            }
            return list;
        }
    }
}
