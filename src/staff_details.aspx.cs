/*
 * Adds staff members to the staff_details table and exports the whole table as a CSV download,
 * behind a session-based login check. Page_Load runs first on every request: it sends users
 * without a session name to the login page, opens the database connections that the save and
 * download handlers use through objDataTransaction, and resets the form only on the first visit. A
 * save rejects a name and contact number pair that already exists and requires the name and
 * engagement date. It then computes the next zero-padded slno, stamps the row with India Standard
 * Time, and clears the form only when the insert reports a row. Logout ends the forms ticket and
 * the session.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace dorronia
{
    public partial class staff_details : System.Web.UI.Page
    {
        #region Global Declaration

        public string strGpId = null;
        public string strFileNm = null;
        public string strChildId = null;
        public string strChldCatg = null;
        public string strCategory = null;
        public string strChildNew = null;
        public string strCurVaccin = "";
        public string strCurCode = "";
        private int intFlag = 0;

        /// <summary>
        /// Page_Load calls createDbConnections on this before any click handler runs, because the
        /// Load stage comes before postback events.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with true ends the request by aborting the thread, so the Session["name"]
            // read below never runs when the name is missing.
            if (Session["name"] == null)
            {
                Response.Redirect("~/Account/Login.aspx", true);
            }
            //database connection establish function
            objDataTransaction.createDbConnections();
            //Login user name
            lblUser.Text = Session["name"].ToString();
            // Runs only on the first GET; on postbacks the controls keep the user's input through
            // view state, so the handlers can read it.
            if (!IsPostBack)
            {
                clsContant.intTempSlNo = 1;
                SetZero();
            }
        }
        /// <summary>
        /// Blanks the text boxes and selects the first item of both lists. txtengmntdt is not reset
        /// here, so the engagement date stays after a save.
        /// </summary>
        private void SetZero()
        {
            txtNmstaff.Text = "";
            txtaddress.Text = "";
            ddlstaffcategory.SelectedIndex = 0;
            txtjobdetails.Text = "";
            txtstaffcontctno.Text = "";
            ddlSubject.SelectedIndex = 0;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The duplicate check runs before the mandatory-field check and needs an exact
                // match on both the trimmed name and the trimmed contact number, so the same name
                // with a different number is accepted.
                string strSQL = "select * from staff_details where Nmstaff='" + MySqlHelper.EscapeString(txtNmstaff.Text.Trim()) + "' and staffcontctno='" + MySqlHelper.EscapeString(txtstaffcontctno.Text.Trim()) + "'";
                DataTable dt = objDataTransaction.SelectDataTable(strSQL);
                if (dt.Rows.Count > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Registration No. already exist')", true);
                    return;
                }
                // Because of Trim, a name or engagement date made only of spaces counts as empty
                // here.
                if (txtNmstaff.Text.Trim() == "" || txtengmntdt.Text.Trim() == "")
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Fields are mandetory')", true);
                    return;
                }
                // getting highest serial number from database

                DataTable dtstaffDetails;
                string strMaxSlno = "";
                // The next slno is the highest numeric slno plus one, padded to 10 digits: 41
                // gives "0000000042". On an empty table MAX returns NULL, read as "", which is
                // treated as 0 and gives "0000000001". A value longer than 10 digits makes
                // Substring throw, and the save is only logged. If the query returns null,
                // strMaxSlno stays "".
                dtstaffDetails = objDataTransaction.SelectDataTable("SELECT MAX(CAST(slno AS UNSIGNED)) AS totrec FROM staff_details");
                if (dtstaffDetails != null)
                {
                    if (dtstaffDetails.Rows[0]["totrec"].ToString() == "")
                    {
                        dtstaffDetails.Rows[0]["totrec"] = 0;
                    }
                    strMaxSlno = (int.Parse(dtstaffDetails.Rows[0]["totrec"].ToString()) + 1).ToString();
                    strMaxSlno = "0000000000".Substring(0, "0000000000".Length - strMaxSlno.Length) + strMaxSlno;
                }


                // getting indian current date 
                TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                // FindSystemTimeZoneById above throws when the host has no zone with this ID; the
                // catch below then logs the error and reports the record as not saved.
                var indTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);
                // Gives a datetime literal for ins_dt in 24-hour form; for example, 2:05 pm
                // becomes 14:05:00.
                var strDateTime = indTime.ToString("yyyy-MM-dd HH:mm:ss");

                // Each text value has its single quotes removed and is trimmed and escaped before
                // quoting. The empty test uses the untrimmed text, so a value of only spaces is
                // stored as '' rather than NULL. The lists supply their selected item's text, not
                // its value, and an empty text becomes NULL. The engagement date goes through
                // clsContant.convDate_yyymmdd before escaping.
                string strQry = "Insert into staff_details(slno,Nmstaff,staffcategory,engmntdt,jobdetails,address,staffcontctno,Subject,ins_dt) values("
                 + "'" + strMaxSlno.Trim() + "',"
                 + (txtNmstaff.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(txtNmstaff.Text.Replace("'", "").Trim()) + "',")
                 + (ddlstaffcategory.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlstaffcategory.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',")
                 + (txtengmntdt.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtengmntdt.Text)) + "',")
                 + (txtjobdetails.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(txtjobdetails.Text.Replace("'", "").Trim()) + "',")
                 + (txtaddress.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(txtaddress.Text.Replace("'", "").Trim()) + "',")
                 + (txtstaffcontctno.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(txtstaffcontctno.Text.Replace("'", "").Trim()) + "',")
                 + (ddlSubject.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlSubject.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',")
                 + "'" + strDateTime + "')";
                // A positive count from executeNonSelectSQL counts as success; any other count
                // shows 'Record not saved' and keeps the input.
                int rtnvalue = objDataTransaction.executeNonSelectSQL(strQry);

                if (rtnvalue > 0)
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
                // Any failure above is logged and shown as not saved, including the slno parse,
                // the time-zone lookup and a list with no selected item.
                clsLogWriter.writeEx(ex, this);
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record not saved')", true);
                return;
            }
            // Clears the form only after a save; the returns above leave the input for correction.
            SetZero();

        }

        protected void linkLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the forms-authentication ticket, then clears the three session keys and
                // abandons the session, so Page_Load's name check sends the next request to the
                // login page.
                FormsAuthentication.SignOut();

                Session["user_id"] = null;
                Session["name"] = null;
                Session["role"] = null;
                Session.Abandon();
                Response.Redirect("~/Account/Login.aspx", true);
            }
            catch (Exception ex)
            {
                // A failure here is only logged; no message is shown.
                clsLogWriter.writeEx(ex, this);
            }
        }

        /// <summary>
        /// Header names and values each end with a comma, so every line has a trailing comma.
        /// Values are quoted, with embedded quotes doubled, and DBNull becomes "".
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            StringBuilder sbData = new StringBuilder();

            // With no columns the result is empty, with not even a line break. With columns but no
            // rows, it is the header line alone.
            if (dataTable.Columns.Count == 0)
                return sbData.ToString();

            foreach (DataColumn col in dataTable.Columns)
            {
                // Column names are written as they are, without quotes or escaping.
                sbData.Append(col.ColumnName + ",");
            }

            // new line
            sbData.Append("\r\n");

            foreach (DataRow dr in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    // Example: the value 5" pipe is written as "5"" pipe", and a null value as "",
                    sbData.Append("\"" + dr[column].ToString().Replace("\"", "\"\"") + "\",");
                }

                // new line
                sbData.Append("\r\n");
            }

            return sbData.ToString();
        }

        protected void linkDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // slno is stored as 10-digit zero-padded text, so text order matches numeric
                // order: 0000000009 sorts before 0000000010.
                DataTable dt = objDataTransaction.SelectDataTable("select * from staff_details order by slno");
                // With a null table or no rows nothing is written, and the page renders as usual.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Clearing the headers and any buffered output makes the download hold
                        // only the CSV text.
                        HttpContext.Current.Response.Clear();
                        HttpContext.Current.Response.ClearHeaders();
                        HttpContext.Current.Response.ClearContent();
                        HttpContext.Current.Response.ContentType = "text/CSV";
                        HttpContext.Current.Response.AddHeader("content-disposition", "attachment; filename=StaffDetails.csv");
                        HttpContext.Current.Response.Write(ToCSV(dt)); //write the string to the response stream
                        // Mono sometimes loses the abort of End(), so the page markup is suppressed too.
                        HttpContext.Current.Response.Flush();
                        HttpContext.Current.Response.SuppressContent = true;
                        HttpContext.Current.Response.End();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; no alert is registered.
                clsLogWriter.writeEx(ex, this);
            }
        }
    }
}
