/*
 * Data-entry page for student admission records, open only to sessions that carry a "name". Saving
 * checks for a matching existing record and then requires an application date and a name. It then
 * takes the next serial number as the stored maximum plus one, padded to ten digits, and inserts
 * one row stamped with India Standard Time. A successful save clears the form. The download link
 * streams the whole table as CSV through ToCSV, and logout clears the authentication cookie and
 * session before going back to the login page. The remaining helpers reorder slash-separated date
 * strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace dorronia
{
    public partial class student_details : System.Web.UI.Page
    {
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();
        public string strGpId;
        public string strFileNm;

        public string strChildId;
        public string strChldCatg;
        public string strCurVaccin = "";
        public string strCurCode = "";

        public string strCategory;

        public string strChildNew;


        int intFlag = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["name"] == null)
            {
                // Passing true ends the request here, so the code below runs only with a name in
                // the session.
                Response.Redirect("~/Account/Login.aspx", true);
            }
            // Must run before any handler queries, because it creates the connection object those
            // queries open.
            objDataTransaction.createDbConnections();
            lblUser.Text = Session["name"].ToString();
            if (!IsPostBack)
            {
                clsContant.intTempSlNo = 1;
                SetZero();
            }
        }


        /// <summary>
        /// Blanks the text boxes, sets the three amount fields to "0" and selects the first entry
        /// of each list. The two date boxes are left unchanged.
        /// </summary>
        private void SetZero()
        {
            txtstdNm.Text = "";
            txtstdadd.Text = "";
            txtvillage.Text = "";
            txtgrmpnch.Text = "";
            txtcontnum.Text = "";
            ddlappliedfor.SelectedIndex = 0;
            txtadmissionfeespaid.Text = "0";
            ddlmonthamtpaid.SelectedIndex = 0;
            ddlyearamtpaid.SelectedIndex = 0;
            txtmonthlypaidamt.Text = "0";
            txtspecialcontripaidmt.Text = "0";

        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A record counts as already present only when all four trimmed values match a
                // stored row: name, address, village and contact number.
                string strSQL = "select * from student_details where stdNm='" + MySqlHelper.EscapeString(txtstdNm.Text.Trim()) + "' and stdadd='" + MySqlHelper.EscapeString(txtstdadd.Text.Trim()) + "' and village='" + MySqlHelper.EscapeString(txtvillage.Text.Trim()) + "' and contnum='" + MySqlHelper.EscapeString(txtcontnum.Text.Trim()) + "'";
                DataTable dt = objDataTransaction.SelectDataTable(strSQL);
                if (dt.Rows.Count > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Registration No. already exist')", true);
                    return;
                }
                // The duplicate check above runs first, so an existing record is reported even
                // when mandatory fields are empty.
                if (txtapplidt.Text.Trim() == "" || txtstdNm.Text.Trim() == "")
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Fields are mandetory')", true);
                    return;
                }

                DataTable dtt;
                string strMaxSlno = "";
                // The CAST takes the maximum numerically over the text serials. On an empty table
                // MAX is NULL, which comes back as an empty string and is set to 0 below.
                dtt = objDataTransaction.SelectDataTable("SELECT MAX(CAST(slno AS UNSIGNED)) AS totrec FROM student_details");
                if (dtt != null)
                {
                    if (dtt.Rows[0]["totrec"].ToString() == "")
                    {
                        dtt.Rows[0]["totrec"] = 0;
                    }
                    // Example: a stored maximum of 41 gives "42", which the next line pads to
                    // "0000000042".
                    strMaxSlno = (int.Parse(dtt.Rows[0]["totrec"].ToString()) + 1).ToString();
                    // Left-pads to ten characters. A number longer than ten digits makes the
                    // length negative and throws, so the save is reported as not saved. If the
                    // query failed, the serial stays empty.
                    strMaxSlno = "0000000000".Substring(0, "0000000000".Length - strMaxSlno.Length) + strMaxSlno;
                }


                // "India Standard Time" is a Windows zone ID; if the host does not know it, this
                // throws and the catch reports "Record not saved".
                TimeZoneInfo INDIAN_ZONE = System.TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                // The India wall-clock time is written as a MySQL DATETIME literal for ins_dt.
                string strDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE).ToString("yyyy-MM-dd HH:mm:ss");
                string strInsSQL = "";
                // The 15 columns listed here must stay in the same order as the 15 values appended
                // below.
                strInsSQL = "Insert into student_details(slno,stdNm," +
                "stdadd,village," +
                "grmpnch,contnum,applidt,appliedfor,admissionfeespaid,monthamtpaid,yearamtpaid,monthlypaidamt,specialcontripaidmt,discontdfrm,ins_dt) values(";
                strInsSQL = strInsSQL + "'" + strMaxSlno.Trim() + "',";

                // Empty input becomes SQL NULL. Otherwise apostrophes are removed, the value is
                // trimmed and then escaped. Only exactly empty text counts, so spaces alone give
                // an empty string.
                strInsSQL += (txtstdNm.Text.Equals("")) ? "NULL," : "'" + MySqlHelper.EscapeString(txtstdNm.Text.Replace("'", "").Trim()) + "',";
                strInsSQL += (txtstdadd.Text.Equals("")) ? "NULL," : "'" + MySqlHelper.EscapeString(txtstdadd.Text.Replace("'", "").Trim()) + "',";
                strInsSQL += (txtvillage.Text.Equals("")) ? "NULL," : "'" + MySqlHelper.EscapeString(txtvillage.Text.Replace("'", "").Trim()) + "',";
                strInsSQL += (txtgrmpnch.Text.Equals("")) ? "NULL," : "'" + MySqlHelper.EscapeString(txtgrmpnch.Text.Replace("'", "").Trim()) + "',";
                strInsSQL += (txtcontnum.Text.Equals("")) ? "NULL," : "'" + MySqlHelper.EscapeString(txtcontnum.Text.Replace("'", "").Trim()) + "',";
                strInsSQL += (txtapplidt.Text.Equals("")) ? "NULL," : "'" + clsContant.convDate_yyymmdd(txtapplidt.Text) + "',";
                strInsSQL += (ddlappliedfor.SelectedItem.ToString().Trim().Equals("")) ? "NULL," : "'" + ddlappliedfor.SelectedItem.ToString().Trim().Replace("'", "").Trim() + "',";
                strInsSQL += (txtadmissionfeespaid.Text.Equals("")) ? "NULL," : ("'" + MySqlHelper.EscapeString(txtadmissionfeespaid.Text.Replace("'", "").Trim()) + "',");
                strInsSQL += (ddlmonthamtpaid.SelectedItem.ToString().Trim().Equals("")) ? "NULL," : "'" + ddlmonthamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim() + "',";
                // This value is written without quotes, so the selected text goes in as a bare
                // literal.
                strInsSQL += (ddlyearamtpaid.SelectedItem.ToString().Trim().Equals("")) ? "NULL," : ddlyearamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim() + ",";
                strInsSQL += (txtmonthlypaidamt.Text.Equals("")) ? "NULL," : ("'" + MySqlHelper.EscapeString(txtmonthlypaidamt.Text.Replace("'", "").Trim()) + "',");
                strInsSQL += (txtspecialcontripaidmt.Text.Equals("")) ? "NULL," : ("'" + MySqlHelper.EscapeString(txtspecialcontripaidmt.Text.Replace("'", "").Trim()) + "',");
                strInsSQL += (txtdiscontdfrm.Text.Equals("")) ? "NULL," : "'" + clsContant.convDate_yyymmdd(txtdiscontdfrm.Text) + "',";

                strInsSQL = strInsSQL + "'" + strDateTime + "')";

                int count = objDataTransaction.executeNonSelectSQL(strInsSQL);

                // executeNonSelectSQL returns -1 on failure and 0 when nothing was inserted; both
                // take the "not saved" branch.
                if (count > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record saved Successfully')", true);

                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record not saved')", true);
                    return;
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record not saved')", true);
                return;
            }
            // Reached only after a successful insert, because every other path returns first.
            SetZero();
        }


        /// <summary>
        /// Removes the authentication cookie, nulls the three session keys, then abandons the
        /// session before returning to login.
        /// </summary>
        protected void linkLogout_Click(object sender, EventArgs e)
        {
            try
            {
                System.Web.Security.FormsAuthentication.SignOut();
                Session["user_id"] = null;
                Session["name"] = null;
                Session["role"] = null;
                Session.Abandon();
                Response.Redirect("~/Account/Login.aspx", true);


            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }

        protected void linkDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports every row ordered by serial. An empty or failed result sends nothing and
                // the page renders normally.
                DataTable dtPresent = objDataTransaction.SelectDataTable("select * from student_details " +
                        "order by slno");
                if (dtPresent != null)
                {
                    if (dtPresent.Rows.Count > 0)
                    {
                        // Drops any buffered output and headers, so the response holds only the
                        // CSV file.
                        Response.Clear();
                        Response.ClearHeaders();
                        Response.ClearContent();
                        Response.ContentType = "text/CSV";
                        Response.AddHeader("content-disposition", "attachment; filename=StudentDetails.csv");
                        Response.Write(ToCSV(dtPresent));
                        // Mono sometimes loses the abort of End(), so the page markup is suppressed too.
                        Response.Flush();
                        Response.SuppressContent = true;
                        Response.End();
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }


        /// <summary>
        /// Expects day, month and year at fixed positions, as in DD/MM/YYYY, and returns
        /// YYYY/MM/DD. Shorter input throws inside the try, is logged, and is returned unchanged.
        /// </summary>
        public string ConvertDateValue_YYYY_MM_DD(string strValue)
        {
            try
            {
                strValue = strValue.Substring(6, 4) + "/" + strValue.Substring(3, 2) + "/" + strValue.Substring(0, 2);
                return strValue;
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
                return strValue;
            }
        }
        /// <summary>
        /// Splits on '/', pads the first two parts to two digits, keeps four characters of the
        /// third to drop any time part, then swaps the first two. So "A/B/YYYY hh:mm" becomes
        /// "0B/0A/YYYY". Fewer than three parts returns the input text, while a null argument
        /// throws before the try.
        /// </summary>
        protected string LocalDateTime(object strDateTime)
        {
            string strTmp = strDateTime.ToString();
            string[] val;

            try
            {
                val = strDateTime.ToString().Split('/');
                if (val[0].Length == 1)
                {
                    val[0] = "0" + val[0];
                }
                if (val[1].Length == 1)
                {
                    val[1] = "0" + val[1];
                }
                val[2] = val[2].Substring(0, 4);
                strTmp = val[1] + "/" + val[0] + "/" + val[2];
                return strTmp;
            }
            catch (System.Exception)
            {

                return strTmp;
            }
        }

        /// <summary>
        /// Same parsing as LocalDateTime, but the output reads year-first with dashes: "A/B/YYYY
        /// hh:mm" becomes "YYYY-0A-0B".
        /// </summary>
        protected string DatabaseDateTime(object strDateTime)
        {
            string strTmp = strDateTime.ToString();
            string[] val;

            try
            {
                val = strDateTime.ToString().Split('/');
                if (val[0].Length == 1)
                {
                    val[0] = "0" + val[0];
                }
                if (val[1].Length == 1)
                {
                    val[1] = "0" + val[1];
                }
                val[2] = val[2].Substring(0, 4);
                strTmp = val[2] + "-" + val[0] + "-" + val[1];
                return strTmp;
            }
            catch (System.Exception)
            {

                return strTmp;
            }
        }

        /// <summary>
        /// The header row lists column names unquoted, each followed by a comma, then CRLF. Each
        /// value is quoted with inner quotes doubled and also followed by a comma, so a value "x"
        /// becomes """x""",. A table with no columns gives an empty string.
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            StringBuilder sb = new StringBuilder();
            if (dataTable.Columns.Count != 0)
            {
                foreach (DataColumn col in dataTable.Columns)
                {
                    sb.Append(col.ColumnName + ',');
                }
                sb.Append("\r\n");
                foreach (DataRow row in dataTable.Rows)
                {
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        sb.Append("\"" + row[column].ToString().Replace("\"", "\"\"") + "\",");
                    }
                    sb.Append("\r\n");
                }
            }
            return sb.ToString();
        }
    }
}
