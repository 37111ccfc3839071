// Stand-in for the package ExcelDataReader.DataSet, which is not served here: AsDataSet alone.
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// One table a sheet, one row a row; the reader is left at its first row again.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader self)
        {
            var result = new DataSet();
            do
            {
                var table = result.Tables.Add(self.Name);
                while (self.Read())
                {
                    while (table.Columns.Count < self.FieldCount)
                        table.Columns.Add("Column" + table.Columns.Count, typeof(object));
                    var row = table.NewRow();
                    for (int col = 0; col < self.FieldCount; col++)
                        row[col] = self.GetValue(col);
                    table.Rows.Add(row);
                }
            } while (self.NextResult());
            self.Reset();
            return result;
        }
    }
}
