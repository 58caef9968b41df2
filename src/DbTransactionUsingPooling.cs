/*
 * Runs MySQL queries and commands for the pages through one connection object per instance, built
 * from the DataConnString connection string. createDbConnections creates that object, opens it
 * once to check the server and credentials, and closes it again. After that, each query method
 * opens the connection, runs one statement, and closes it in its finally block, so the connection
 * is open only during a call. Select methods return a DataTable, or null after logging a failure.
 * The execute methods return a row count or -1, or 1/0 flags, and BulkCopy inserts all rows of a
 * table. Errors are logged through clsLogWriter and never rethrown to callers.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Configuration;
using System.Web.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Data.SqlClient;

namespace dorronia
{
    /// <summary>
    /// The fields are reused by every call, so one instance serves one call at a time.
    /// </summary>
    public class DbTransactionUsingPooling
    {
        /// <summary>
        /// Created by createDbConnections and reopened by each query method; a missing connection
        /// string leaves it null.
        /// </summary>
        private MySqlConnection objConnection;
        /// <summary>
        /// Replaced on each command call, so it holds only the most recent command.
        /// </summary>
        private MySqlCommand objCommand;
        /// <summary>
        /// Replaced on each select or bulk call.
        /// </summary>
        private MySqlDataAdapter objDataAdapter;

        public void createDbConnections()
        {
            try
            {
                // Reset first, so a missing connection string leaves null rather than a connection
                // from an earlier call.
                objConnection = null;
                ConnectionStringSettings crsDataConnString
                    = WebConfigurationManager.ConnectionStrings["DataConnString"];
                if (crsDataConnString != null)
                {
                    objConnection = new MySqlConnection
                        (crsDataConnString.ConnectionString);
                    // Opening here checks that the server is reachable and the credentials are
                    // accepted, before any page query runs.
                    objConnection.Open();
                }
            }
            catch (MySqlException ex)
            {
                clsLogWriter.writeEx(ex, this);
                // Only error numbers 0 and AccessDenied get extra messages. Every other MySQL
                // error is logged just once, by the line above.
                switch ((MySqlErrorCode)ex.Number)
                {
                    case MySqlErrorCode.None:
                        {
                            clsLogWriter.writeCusomMsg("Exception 0");
                            Debug.WriteLine("Cannot connect to server.  " +
                                "Contact administrator.");
                            clsLogWriter.writeEx(ex, this);
                            break;
                        }
                    case MySqlErrorCode.AccessDenied:
                        {
                            clsLogWriter.writeCusomMsg("Exception 1045");
                            Debug.WriteLine("Invalid username/password, " +
                                "please try again.");
                            clsLogWriter.writeEx(ex, this);
                            break;
                        }
                }
            }
            finally
            {
                // Logs "Open" after a good check, "Closed" after a failed open, or the
                // missing-string text.
                clsLogWriter.writeCusomMsg(objConnection == null ? "No connection string" : objConnection.State.ToString());
                // Closing here returns the physical connection to the connector's pool between
                // calls; each query method reopens it.
                if (objConnection != null && objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
        }

        public void closeDbConnections()
        {
            try
            {
                if (objConnection != null)
                {
                    objConnection.Close();
                    objConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error to close database: " + ex.Message);
                clsLogWriter.writeEx(ex, this);
            }
        }

        /// <summary>
        /// Same as SelectDataTable but without FillSchema, so the table carries no key or
        /// constraint details from the source.
        /// </summary>
        public DataTable SelectDataTableRegistration(string strSQLStmt)
        {
            try
            {
                objConnection.Open();
                objDataAdapter = new MySqlDataAdapter
                                      (strSQLStmt, objConnection);
                DataTable dtTable = new DataTable();
                objDataAdapter.Fill(dtTable);
                return dtTable;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error : " + ex.Message);
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                return null;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
        }

        public DataTable SelectDataTable(string strSQLStmt)
        {
            try
            {
                objConnection.Open();
                objDataAdapter = new MySqlDataAdapter
                                      (strSQLStmt, objConnection);
                DataTable dtTable = new DataTable();
                objDataAdapter.Fill(dtTable);
                // After Fill, this adds the source table's primary key, column lengths and
                // nullability to the filled table.
                objDataAdapter.FillSchema(dtTable, SchemaType.Source);
                return dtTable;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error : " + ex.Message);
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                // Null marks a failure; callers must test for it before reading Rows.
                return null;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
        }


        /// <summary>
        /// Same as SelectDataTable, but the command may run for up to 1800 seconds (30 minutes)
        /// instead of the default timeout.
        /// </summary>
        public DataTable SelectDataTableLong(string strSQLStmt)
        {
            try
            {
                objConnection.Open();
                objDataAdapter = new MySqlDataAdapter
                                      (strSQLStmt, objConnection);
                objDataAdapter.SelectCommand.CommandTimeout = 1800;
                DataTable dtTable = new DataTable();
                objDataAdapter.Fill(dtTable);
                objDataAdapter.FillSchema(dtTable, SchemaType.Source);
                return dtTable;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error : " + ex.Message);
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                return null;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
        }

        public int executeNonSelectSQL(string strSQLStmt)
        {
            // -1 stays the result on any failure, so callers can treat values above 0 as rows
            // affected.
            int intRecAffct = -1;
            try
            {
                objConnection.Open();
                objCommand = new MySqlCommand(strSQLStmt, objConnection);
                intRecAffct = objCommand.ExecuteNonQuery();
                return intRecAffct;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error : " + ex.Message);
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                intRecAffct = -1;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
            return intRecAffct;
        }

        /// <summary>
        /// Runs a statement and discards its count: 1 if it executed without an exception, 0
        /// otherwise.
        /// </summary>
        public int executeTableProcedureSQL(string strSQLStmt)
        {
            int intRes = 1;
            try
            {
                objConnection.Open();
                objCommand = new MySqlCommand(strSQLStmt, objConnection);
                objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                clsLogWriter.writeSQLEx(strSQLStmt, ex, this);
                intRes = 0;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
            return intRes;
        }

        public int BulkCopy(string strDestinationTableName,
                                   DataTable dtSrcDataTable)
        {
            try
            {
                objConnection.Open();
                // An adapter over the source's columns, with inserts made by the command builder:
                // each row of the copy below is an added row, whatever its state in the source.
                string strColumns = "";
                // Builds a backtick-quoted list from the source columns; columns a and b give
                // `a`,`b`.
                foreach (DataColumn item in dtSrcDataTable.Columns)
                    strColumns += (strColumns == "" ? "`" : ",`") + item.ColumnName + "`";
                // "where 1=0" returns no rows, only the schema the command builder needs to derive
                // an INSERT for these columns.
                objDataAdapter = new MySqlDataAdapter("select " + strColumns + " from " +
                                     strDestinationTableName + " where 1=0", objConnection);
                MySqlCommandBuilder cmdBuilder = new MySqlCommandBuilder(objDataAdapter);
                DataTable dtRows = dtSrcDataTable.Clone();
                foreach (DataRow row in dtSrcDataTable.Rows)
                    dtRows.Rows.Add(row.ItemArray);
                // Runs one INSERT per row. No transaction is opened here, so rows inserted before
                // a failure remain, while the method returns 0.
                objDataAdapter.Update(dtRows);
                return 1;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error : " + ex.Message);
                clsLogWriter.writeEx(ex, this);
                return 0;
            }
            finally
            {
                if (objConnection.State == ConnectionState.Open)
                {
                    objConnection.Close();
                }
            }
        }
    }
}
