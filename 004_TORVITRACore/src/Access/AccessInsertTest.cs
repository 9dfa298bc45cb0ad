/*
 * Opens an OLE DB connection to an Access database file and inserts four fixed rows into the
 * TRAFIC table. It reuses one command and runs each statement in turn with no transaction, so a
 * failure partway leaves the earlier rows in place.
 */
using System;
using System.Data.OleDb;

namespace TORVITRA.Core.Access
{
    public class AccessInsertTest
    {
        public void Test()
        {
            string connStr;

            // Chooses the provider from the operating system's bitness: ACE 12.0 on 64-bit, Jet
            // 4.0 otherwise. Both strings name the same file.
            if (Environment.Is64BitOperatingSystem)
                connStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\\\\192.168.1.221\\privoro\\A97.mdb";
            else
                connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\\\\192.168.1.221\\privoro\\A97.mdb";

            OleDbConnection conn = new OleDbConnection(connStr);
            conn.Open();
            OleDbCommand comm = new OleDbCommand
            {
                Connection = conn
            };
            int aa = 610;
            string bb = ToX.MinToStr(aa);

            // The four rows differ only in ImportID and [Time]: A1 at 08:10, and A2 to A4 at
            // 08:30. The 1899-12-30 date is the Access zero date, so the stored value carries just
            // a time of day.
            comm.CommandText = "INSERT INTO TRAFIC ( StartDATE, EndDate, nDAY, [Time], ImportID, Priority, [Desc], CustomerID ) VALUES ( '2002-01-01', '2019-12-17', 3, '1899-12-30 08:10', 'A1', 6, 'aaa', 'bbb' )";
            comm.ExecuteNonQuery();
            comm.CommandText = "INSERT INTO TRAFIC ( StartDATE, EndDate, nDAY, [Time], ImportID, Priority, [Desc], CustomerID ) VALUES ( '2002-01-01', '2019-12-17', 3, '1899-12-30 08:30', 'A2', 6, 'aaa', 'bbb' )";
            comm.ExecuteNonQuery();
            comm.CommandText = "INSERT INTO TRAFIC ( StartDATE, EndDate, nDAY, [Time], ImportID, Priority, [Desc], CustomerID ) VALUES ( '2002-01-01', '2019-12-17', 3, '1899-12-30 08:30', 'A3', 6, 'aaa', 'bbb' )";
            comm.ExecuteNonQuery();
            comm.CommandText = "INSERT INTO TRAFIC ( StartDATE, EndDate, nDAY, [Time], ImportID, Priority, [Desc], CustomerID ) VALUES ( '2002-01-01', '2019-12-17', 3, '1899-12-30 08:30', 'A4', 6, 'aaa', 'bbb' )";
            comm.ExecuteNonQuery();

        }
    }
}
