/*
 * Runs MySQL work for the web application through one shared open-connection pattern.
 * CreateDbConnections opens a connection from the "DataConnString" entry in web configuration. The
 * caller passes that connection to each query or statement method and finally hands it to
 * closeDBConnection; the class never closes connections itself. Every method catches its own
 * exceptions, and most also log them through clsLogWriter. Failure is signalled by the return
 * value: null for connections and tables, -1 for row counts, 0 from executeTableProcedureSQL. The
 * connection, command and adapter fields are replaced on each call rather than reused.
 */
using System;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using MySql.Data.MySqlClient;

namespace dorronia
{
    public class DataTransaction
    {
        MySqlConnection objConnection;
        MySqlCommand objCommand;
        MySqlDataAdapter objDataAdapter;

        public MySqlConnection CreateDbConnections()
        {
            try
            {
                // Cleared first so that a missing configuration entry returns null rather than a
                // connection left over from an earlier call.
                objConnection = null;
                ConnectionStringSettings crsDataConnString = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["DataConnString"];
                if (crsDataConnString != null)
                {
                    objConnection = new MySqlConnection(crsDataConnString.ConnectionString);
                    // The connection comes back already open; the caller owns it and must pass it
                    // to closeDBConnection.
                    objConnection.Open();
                }
                return objConnection;
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
                return null;
            }
        }

        public DataTable SelectDataTable(string strSQLStmt, MySqlConnection objConn)
        {
            try
            {
                objDataAdapter = new MySqlDataAdapter(strSQLStmt, objConn);
                DataTable objTable = new DataTable();
                objDataAdapter.Fill(objTable);
                // FillSchema runs after Fill and adds the source's column types, keys and
                // constraints to the already filled table.
                objDataAdapter.FillSchema(objTable, SchemaType.Source);
                return objTable;
            }
            catch (Exception ex)
            {
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                return null;
            }
        }

        public int executeNonSelectSQL(string strSQLStmt, MySqlConnection objConn)
        {
            // -1 keeps failure apart from a statement that succeeds but affects 0 rows.
            int iProcessed = -1;
            try
            {
                objCommand = new MySqlCommand(strSQLStmt, objConn);
                iProcessed = objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                iProcessed = -1;
            }
            return iProcessed;
        }

        public int executeNonSelectSQL(string strSQLStmt, MySqlConnection objConn, MySqlTransaction myTrans)
        {
            int iProcessed = -1;
            try
            {
                objCommand = new MySqlCommand(strSQLStmt, objConn);
                // Binds the command to the caller's transaction; committing or rolling back is
                // left to the caller, and a failure here only returns -1.
                objCommand.Transaction = myTrans;
                iProcessed = objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                iProcessed = -1;
            }
            return iProcessed;
        }

        public int executeTableProcedureSQL(string strSQLStmt, MySqlConnection objConn)
        {
            // Reports 1 for success and 0 for an exception; the affected-row count is discarded.
            int iSuccessful = 1;
            try
            {
                objCommand = new MySqlCommand(strSQLStmt, objConn);
                objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                iSuccessful = 0;
            }
            return iSuccessful;
        }

        public long IncreaseTblUnqId(string strTblNm, string strFldNm, MySqlConnection objConn)
        {
            long lUnqId = -1;
            try
            {
                // For an empty table MAX gives NULL, whose string form is "", so the next id is 1;
                // a maximum of 41 gives 42. If the select fails and returns null, reading Rows
                // throws and the catch returns -1.
                DataTable dtTR = SelectDataTable("select max(" + strFldNm + ") from " + strTblNm, objConn);
                if (dtTR.Rows[0][0].ToString() == "")
                {
                    lUnqId = 1;
                }
                else
                {
                    lUnqId = long.Parse(dtTR.Rows[0][0].ToString()) + 1;
                }
            }
            catch (Exception)
            {
                lUnqId = -1;
            }
            return lUnqId;
        }


        public void closeDBConnection(MySqlConnection objConn)
        {
            try
            {
                // Closes only an open connection; a null argument throws and is logged rather than
                // rethrown.
                if (objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }
    }
}
