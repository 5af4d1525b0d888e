using System.Collections.Generic;

namespace CFXGenerator.V8
{
    /// <summary>
    /// History segment for v8 CFX.
    /// </summary>
    public class CFXV8History : CFXHistory
    {
        /// <summary>
        /// List of V8 type 1 history records
        /// </summary>
        private IList<CFXV8HistoryType1> historyType1 = new List<CFXV8HistoryType1>();

        /// <summary>
        /// Constructor for V8 history
        /// </summary>
        public CFXV8History()
        {
            // Replaces the list created by the field initialiser, so every new instance starts
            // with an empty collection.
            historyType1 = new List<CFXV8HistoryType1>();
        }

        /// <summary>
        /// List of V8 type 1 history records
        /// </summary>
        public IList<CFXV8HistoryType1> HistoryType1 { get { return historyType1; } }

        /// <summary>
        /// Add history of type 1
        /// </summary>
        /// <param name="history1">type 1 history</param>
        public void AddHistory(CFXV8HistoryType1 history1)
        {
            // Records are kept in the order they are added. Nothing here sorts them or removes
            // duplicates.
            historyType1.Add(history1);
        }
    }
}
