using System;
using System.Data;

namespace DiaryApplication
{
    /// <summary>
    /// The diary: one table, Diary, with an entry's text for each date.
    /// </summary>
    public class DiaryDataSet : DataSet
    {
        public readonly DiaryDataTable Diary = new DiaryDataTable();

        public DiaryDataSet()
        {
            DataSetName = "DiaryDataSet";
            Tables.Add(Diary);
        }

        public class DiaryDataTable : DataTable
        {
            public DiaryDataTable() : base("Diary")
            {
                Columns.Add("Date", typeof(DateTime));
                Columns.Add("LogEntry", typeof(string));
                // One entry a date, so the main window can find it with Rows.Find.
                PrimaryKey = new DataColumn[] { Columns["Date"] };
            }

            // Select builds its result array from this type, so it can be cast to DiaryRow[].
            protected override Type GetRowType()
            {
                return typeof(DiaryRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DiaryRow(builder);
            }
        }

        public class DiaryRow : DataRow
        {
            internal DiaryRow(DataRowBuilder builder) : base(builder)
            {
            }

            public DateTime Date
            {
                get { return (DateTime)this["Date"]; }
            }

            public string LogEntry
            {
                get { return (string)this["LogEntry"]; }
            }
        }
    }
}
