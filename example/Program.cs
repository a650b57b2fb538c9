/*
 * Runs the ConnDbForAcccess helper once against its configured database: recreates a Users table
 * with two rows through ExeSQL, then reads those rows back through each query method and prints
 * what each one returns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ACCESS连接类;

class Program
{
    static void Main()
    {
        //配置文件里的 ConnectionString
        ConnDbForAcccess db = new ConnDbForAcccess();
        //删掉上次运行留下的表
        db.ExeSQL("DROP TABLE Users");
        // ExeSQL returns a bool, which is printed; the DROP result is not printed because a first
        // run has no table to drop.
        Console.WriteLine("ExeSQL: " + db.ExeSQL("CREATE TABLE Users (Id INTEGER, Name TEXT)"));
        Console.WriteLine("ExeSQL: " + db.ExeSQL("INSERT INTO Users VALUES (1, 'Li')"));
        Console.WriteLine("ExeSQL: " + db.ExeSQL("INSERT INTO Users VALUES (2, 'Wang')"));

        foreach (DataRow row in db.SelectToDataTable("SELECT * FROM Users").Rows)
        {
            Console.WriteLine("SelectToDataTable: " + row["Id"] + " " + row["Name"]);
        }
        Console.WriteLine("ReturnDataSet: " + db.ReturnDataSet("SELECT * FROM Users").Tables["objDataSet"].Rows.Count + " rows");

        // The adapter comes back unfilled, so the caller runs Fill itself.
        OleDbDataAdapter adapter = db.SelectToOleDbDataAdapter("SELECT * FROM Users");
        DataTable table = new DataTable();
        adapter.Fill(table);
        Console.WriteLine("SelectToOleDbDataAdapter: " + table.Rows.Count + " rows");

        Console.WriteLine("ReturnSqlResultCount: " + db.ReturnSqlResultCount("SELECT * FROM Users"));
    }
}
