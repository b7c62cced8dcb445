using Mono.Data.Sqlite;

namespace Autodesk.ADT.AecDtlDbLib.DBAccess
{
    /// <summary>
    /// Holds a detail component database file, opened when this object is made, and runs
    /// parameterised queries on it. A file that does not exist fails to open.
    /// </summary>
    public class DataBaseAccessManagerBase
    {
        private SqliteConnection m_oConnection;

        public DataBaseAccessManagerBase(string szDataBasePath)
        {
            DataBasePath = szDataBasePath;
            SqliteConnectionStringBuilder oBuilder = new SqliteConnectionStringBuilder();
            oBuilder.DataSource = szDataBasePath;
            oBuilder.FailIfMissing = true;
            m_oConnection = new SqliteConnection(oBuilder.ToString());
            m_oConnection.Open();
        }

        public virtual string DataBasePath { get; private set; }

        /// <summary>
        /// Runs szSql with aoValues bound to @p0, @p1, ... and returns the columns of its first
        /// row, with database nulls as null, or null when there is no row.
        /// </summary>
        public virtual object[] QueryRow(string szSql, params object[] aoValues)
        {
            using (SqliteCommand oCommand = new SqliteCommand(szSql, m_oConnection))
            {
                for (int i = 0; i < aoValues.Length; ++i)
                {
                    oCommand.Parameters.AddWithValue("@p" + i, aoValues[i]);
                }
                using (SqliteDataReader oReader = oCommand.ExecuteReader())
                {
                    if (!oReader.Read())
                    {
                        return null;
                    }
                    object[] aoRow = new object[oReader.FieldCount];
                    for (int i = 0; i < aoRow.Length; ++i)
                    {
                        aoRow[i] = oReader.IsDBNull(i) ? null : oReader.GetValue(i);
                    }
                    return aoRow;
                }
            }
        }
    }
}
