/*
 * Wraps one OleDb connection to an Access database and runs raw SQL text through it. The
 * constructors only build the connection. Each public method opens it, runs its command and closes
 * it again, and opening an already open connection throws, so calls on one instance must not
 * overlap. Writes go through ExeSQL inside a transaction and report success as a bool. Reads fill
 * a DataTable or DataSet, count rows with a reader, or return an adapter with its select command
 * set.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace ACCESS连接类
{
    /// <summary>
    /// ACCESS 2003 数据库连接类
    /// </summary>
    public class ConnDbForAcccess
    {
        private string connectionString;

        protected OleDbConnection Connection;
        public ConnDbForAcccess()
        {
            // Reads the config entry named "ConnectionString"; if that entry is absent the indexer
            // yields null and this line throws.
            connectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            Connection = new OleDbConnection(connectionString);

        }
        public ConnDbForAcccess(string Dbpath)
        {
            // The path is appended as given after "Data Source=".
            connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Dbpath;
            Connection = new OleDbConnection(connectionString);
        }
        public string ConnectionString
        {
            get { return connectionString; }
        }

        /// <summary>
        /// 运行SQL语句（添加，修改，删除）
        /// </summary>
        /// <param name="strSQL">String :SQL语句</param>
        public bool ExeSQL(string strSQL)
        {


            bool flag = false;
            // Open sits outside the try, so a failure to open throws to the caller instead of
            // returning false.
            Connection.Open();
            OleDbTransaction myTrans = Connection.BeginTransaction();
            OleDbCommand myCommand = new OleDbCommand(strSQL, Connection, myTrans);
            try
            {
                myCommand.ExecuteNonQuery();
                myTrans.Commit();
                flag = true;
            }
            catch
            {
                // Any exception from the command lands here; rolling back undoes its partial work,
                // and the caller only sees false.
                myTrans.Rollback();
                flag = false;
            }
            finally
            {
                Connection.Close();
            }
            return flag;
        }



        //返回OledbDataReader对象（SQL语句）
        private OleDbDataReader ReturnDataReader(string strSQL)
        {
            Connection.Open();
            OleDbCommand Command = new OleDbCommand(strSQL, Connection);
            // CloseConnection makes closing the reader also close the shared connection, so the
            // reader must be closed before this instance is used again.
            OleDbDataReader returnReader = Command.ExecuteReader(CommandBehavior.CloseConnection);
            return returnReader;
        }



        //选择表查询 =========================

        #region  选择表查询 =========================

        /// <summary>
        /// 返回DataTable对象（SQL语句）
        /// </summary>
        /// <param name="SQL">sql语句</param>
        /// <returns></returns>
        public DataTable SelectToDataTable(string SQL)
        {

            Connection.Open();
            DataTable DT = new DataTable();
            try
            {
                OleDbDataAdapter oda = new OleDbDataAdapter();
                OleDbCommand objCommand = new OleDbCommand(SQL, Connection);
                oda.SelectCommand = objCommand;
                // Fill finds the connection already open and leaves it open, which is why the
                // finally block closes it.
                oda.Fill(DT);
            }
            finally
            {
                Connection.Close();
            }

            return DT;
        }



        //返回DataSet对象（SQL语句）
        public DataSet ReturnDataSet(string strSQL)
        {
            Connection.Open();
            DataSet objDataSet = new DataSet();
            try
            {
                OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(strSQL, Connection);
                // The rows land in a table named "objDataSet" inside the returned set.
                objDataAdapter.Fill(objDataSet, "objDataSet");
            }
            finally
            {
                Connection.Close();
            }
            return objDataSet;
        }


        /// <summary>
        /// 返回OleDbDataAdapter对象(SQL SELECT 语句)
        /// </summary>
        /// <param name="SQL"> SELECT 语句</param>
        /// <returns>OleDbDataAdapter对象</returns>
        public OleDbDataAdapter SelectToOleDbDataAdapter(string SQL)
        {
            Connection.Open();

            OleDbDataAdapter objDataAdapter = new OleDbDataAdapter();
            OleDbCommand objCommand = new OleDbCommand(SQL, Connection);
            objDataAdapter.SelectCommand = objCommand;
            // The adapter keeps its command and connection, and a later Fill opens and closes the
            // connection by itself.
            Connection.Close();
            return objDataAdapter;
        }




        //返回SQL语句查询结果集中所包含的数据的行数
        public int ReturnSqlResultCount(string strSQL)
        {
            int RecordCount = 0;
            try
            {
                Connection.Open();
                OleDbCommand objCommand = new OleDbCommand(strSQL, Connection);
                OleDbDataReader returnReader = objCommand.ExecuteReader();
                // Rows are counted by reading each one, so a query returning 3 rows gives 3.
                while (returnReader.Read())
                {
                    RecordCount = RecordCount + 1;
                }
                returnReader.Close();

            }
            catch
            {

                // A failure anywhere, including opening, returns 0, the same as an empty result.
                RecordCount = 0;
            }
            finally
            {
                Connection.Close();
            }
            return RecordCount;
        }

        #endregion






    }
}
