/*
 * Runs the data classes DataTransaction and DbTransactionUsingPooling against the test database,
 * using survey_details as the working table. Pictures empties that table and inserts one row per
 * code, with file_name set to "photo" plus the code. Db reads results back on its own connection.
 * The tests fix the return rules: counts on success, and null tables, -1 or 0 on failure, each
 * failure with a log line read back through Log.
 */
using System;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace dorronia.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The log only grows across tests, so every check against it is a containment check.
        /// </summary>
        static string Log()
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "log.txt"));
        }

        static void Pictures(params string[] codes)
        {
            Db.Run("delete from survey_details");
            foreach (string code in codes)
                Db.Run("insert into survey_details (obj_code, file_name) values (@p0, @p1)", code, "photo" + code);
        }

        [Fact]
        public void DataTransactionRunsStatementsOnItsConnection()
        {
            Pictures("7", "9");
            var data = new DataTransaction();
            MySqlConnection connection = data.CreateDbConnections();
            Assert.Equal(ConnectionState.Open, connection.State);
            Assert.Equal(2, data.SelectDataTable("select * from survey_details", connection).Rows.Count);
            // executeNonSelectSQL returns the number of affected rows, here both rows.
            Assert.Equal(2, data.executeNonSelectSQL("update survey_details set pic_code = file_name", connection));
            // Returns 1 for a two-row update, so this method gives a success flag, not a count.
            Assert.Equal(1, data.executeTableProcedureSQL("update survey_details set pic_code = null", connection));
            // The highest obj_code is 9, so the next id is 10. An empty table gives 1 and a
            // missing table gives -1.
            Assert.Equal(10, data.IncreaseTblUnqId("survey_details", "obj_code", connection));
            data.closeDBConnection(connection);
            Assert.Equal(ConnectionState.Closed, connection.State);
        }

        [Fact]
        public void DataTransactionFailuresGiveNullMinusOneOrZeroAndALogLine()
        {
            Pictures();
            var data = new DataTransaction();
            MySqlConnection connection = data.CreateDbConnections();
            Assert.Equal(1, data.IncreaseTblUnqId("survey_details", "obj_code", connection));
            Assert.Null(data.SelectDataTable("select * from missing_one", connection));
            Assert.Equal(-1, data.executeNonSelectSQL("delete from missing_two", connection));
            Assert.Equal(0, data.executeTableProcedureSQL("call missing_three()", connection));
            Assert.Equal(-1, data.IncreaseTblUnqId("missing_four", "slno", connection));
            string log = Log();
            Assert.Contains("dorronia.DataTransaction : MySql.Data.MySqlClient.MySqlException", log);
            foreach (string sql in new[] { "select * from missing_one", "delete from missing_two", "call missing_three()" })
                Assert.Contains("SQL: " + sql, log);
            // A null connection must be accepted without an exception.
            data.closeDBConnection(null);
            data.closeDBConnection(connection);
        }

        [Fact]
        public void StatementsInATransactionLastOnlyWhenCommitted()
        {
            Pictures("1");
            var data = new DataTransaction();
            MySqlConnection connection = data.CreateDbConnections();
            MySqlTransaction transaction = connection.BeginTransaction();
            // This overload runs inside the given transaction. After the rollback, Db's separate
            // connection still sees the row.
            Assert.Equal(1, data.executeNonSelectSQL("delete from survey_details", connection, transaction));
            transaction.Rollback();
            Assert.Equal(1, Db.Select("select * from survey_details").Rows.Count);
            transaction = connection.BeginTransaction();
            // A failing statement returns -1 but does not end the transaction, so the later delete
            // still commits.
            Assert.Equal(-1, data.executeNonSelectSQL("delete from missing_five", connection, transaction));
            Assert.Equal(1, data.executeNonSelectSQL("delete from survey_details", connection, transaction));
            transaction.Commit();
            Assert.Equal(0, Db.Select("select * from survey_details").Rows.Count);
            data.closeDBConnection(connection);
        }

        [Fact]
        public void PictureNameFollowsTheChildsNamedPictures()
        {
            Pictures("7");
            // A second row for child 7 already holds pic_code 7_1, so the next name given to
            // photo7 is 7_2.
            Db.Run("insert into survey_details (obj_code, pic_code, file_name) values ('7', '7_1', 'older')");
            clsContant.setPicName("photo7", "7");
            Assert.Equal("7_2", Db.Select("select pic_code from survey_details where file_name = 'photo7'").Rows[0][0]);
        }

        [Fact]
        public void PooledCallsReadAndRunStatements()
        {
            Pictures("1", "2");
            var data = new DbTransactionUsingPooling();
            data.createDbConnections();
            Assert.Equal(2, data.SelectDataTableRegistration("select * from survey_details").Rows.Count);
            Assert.Equal(2, data.SelectDataTableLong("select * from survey_details").Rows.Count);
            // The pooled executeTableProcedureSQL also gives 1 on success and 0 on failure.
            Assert.Equal(1, data.executeTableProcedureSQL("update survey_details set pic_code = obj_code"));
            Assert.Equal(0, data.executeTableProcedureSQL("update missing_six set a = b"));
            Assert.Null(data.SelectDataTableRegistration("select * from missing_seven"));
            Assert.Null(data.SelectDataTableLong("select * from missing_eight"));
            Assert.Contains("SQL: update missing_six set a = b", Log());
            data.closeDbConnections();
        }

        [Fact]
        public void BulkCopyInsertsTheRowsByColumnName()
        {
            Pictures();
            var rows = new DataTable();
            // The columns are added in a different order from the table's, and the copy must still
            // match them by name.
            rows.Columns.Add("file_name");
            rows.Columns.Add("obj_code");
            rows.Rows.Add("photoA", "A");
            rows.Rows.Add("photoB", "B");
            rows.AcceptChanges();
            var data = new DbTransactionUsingPooling();
            data.createDbConnections();
            Assert.Equal(1, data.BulkCopy("survey_details", rows));
            DataTable copied = Db.Select("select obj_code, file_name, pic_code from survey_details order by obj_code");
            Assert.Equal(2, copied.Rows.Count);
            Assert.Equal("photoB", copied.Rows[1]["file_name"]);
            // A column missing from the source table is stored as null. A failed copy returns 0
            // and logs the table name.
            Assert.Equal(DBNull.Value, copied.Rows[1]["pic_code"]);
            Assert.Equal(0, data.BulkCopy("missing_nine", rows));
            Assert.Contains("missing_nine", Log());
        }
    }
}
