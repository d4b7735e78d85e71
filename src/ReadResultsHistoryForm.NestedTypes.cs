/*
 * Gives a DataTable typed rows that each carry a result ID and attributes alongside their column
 * data. The table overrides row-type discovery and row construction, so rows it creates through
 * NewRow or data loading are DataRowReadResult instances. Each such row starts with ID -1 and
 * attributes None until a caller sets them.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Cognex.GalnoRia.DataMan.UI
{
    [Serializable]
    public class DataTableReadResults : DataTable
    {
        public DataTableReadResults() { }
        public DataTableReadResults(string tableName): base(tableName) { }
        public DataTableReadResults(string tableName, string tableNamespace):
            base(tableName, tableNamespace) { }

        /// <summary>
        /// Constructor used when a serialized table is read back in.
        /// </summary>
        public DataTableReadResults(SerializationInfo info, StreamingContext context):
            base(info, context) { }

        protected override Type GetRowType()
        {
            return typeof(DataRowReadResult);
        }

        /// <summary>
        /// DataTable calls this each time it builds a row, so rows of this table get the derived
        /// type.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new DataRowReadResult(builder);
        }
    }

    [Serializable]
    public class DataRowReadResult: DataRow
    {
        public int ResultID { get; set; }
        public ReadResultHistory.ResultAttributes Attributes { get; set; }

        public DataRowReadResult(): base(null)
        {
            InitResult();
        }

        public DataRowReadResult(DataRowBuilder builder): base(builder)
        {
            InitResult();
        }

        private void InitResult()
        {
            // -1 is the starting value before any ID is assigned.
            ResultID = -1;
            Attributes = ReadResultHistory.ResultAttributes.None;
        }
    }
}
