/*
 * Records staff remuneration payments in a MySQL table and exports that table as a CSV download.
 * Each request first requires a signed-in name in the session and opens the data connections. The
 * first load fills the staff list and resets the form. Saving rejects a second row for the same
 * staff member, month and year, and validates the amount and date. It then takes the next serial
 * number from the current maximum, pads it to ten digits and builds one INSERT statement. The
 * download link replaces the page with every row passed through ToCSV, and the logout link ends
 * the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Data.SqlClient;

using System.Text;
using System.Web.UI.HtmlControls;
using MySql.Data.MySqlClient;


namespace dorronia
{
    public partial class remuneration_details : System.Web.UI.Page
    {
        public string strGpId; public string strFileNm; public string strChildId;
        public string strChldCatg; public string strCategory; public string strChildNew;
        public string strCurVaccin = ""; public string strCurCode = ""; int intFlag = 0;
        /// <summary>
        /// A new instance is created with each page object, so once per request. Page_Load calls
        /// createDbConnections before LoadStaff or any click handler queries through it, since the
        /// Load stage runs before postback events.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with endResponse set to true stops the request here. The lines below
            // therefore run only when a name is in the session, which lblUser relies on.
            if (Session["name"] == null)
            {
                Response.Redirect("~/Account/Login.aspx", true);
            }

            objDataTransaction.createDbConnections();
            lblUser.Text = Session["name"].ToString();

            // This runs only on the first GET. Running LoadStaff and SetZero on a postback would
            // reset the user's selections before btnSave_Click reads them.
            if (!IsPostBack)
            {
                clsContant.intTempSlNo = 1;
                LoadStaff();
                SetZero();
            }
        }
        /// <summary>
        /// Used on first load and after a successful save. txtremunerationdt is not reset, so the
        /// last entered date stays in the box.
        /// </summary>
        void SetZero()
        {
            ddlNmstaff.SelectedIndex = 0;
            txtremuneration.Text = "0";
            ddlmonthamtpaid.SelectedIndex = 0;
            ddlyearamtpaid.SelectedIndex = 0;
            ddlmodeofpayment.SelectedIndex = 0;
            txttransactionno.Text = "";
        }
        /// <summary>
        /// Fills ddlNmstaff with one item per staff_details row, sorted by name, with Nmstaff as
        /// the shown text and slno as the value. btnSave_Click stores these as Nmstaff and
        /// id_Nmstaff. When no rows come back the existing items are left alone, and any exception
        /// is only logged.
        /// </summary>
        void LoadStaff()
        {
            try
            {
                DataTable dt;

                dt = objDataTransaction.SelectDataTable("select * from staff_details order by Nmstaff");
                
                List<ListItem> lstNm = new List<ListItem>();

                if (dt.Rows.Count > 0)
                {
                    ddlNmstaff.Items.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        lstNm.Add(new ListItem(dt.Rows[i]["Nmstaff"].ToString(), dt.Rows[i]["slno"].ToString()));
                    }
                    ddlNmstaff.Items.AddRange(lstNm.ToArray());
                    ddlNmstaff.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }
        /// <summary>
        /// Trims the text and parses it as a decimal with an optional leading sign and a dot
        /// separator, whatever the server culture. For example, "12.50" and "-3" pass, while
        /// "1,200", "1e3" and "" fail.
        /// </summary>
        static bool IsNumber(string text)
        {
            decimal value;
            return decimal.TryParse(text.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strqry;
                DataTable dt; DataTable dt_cnt;
                string strCounter;
                // The insert timestamp is converted from UTC to India Standard Time, so it does
                // not depend on the server's own zone.
                TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                DateTime indTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);

                string formattedDateTime = indTime.ToString("yyyy-MM-dd HH:mm:ss");

                // Looks for an existing row with the same staff id, name, month and year.
                // Apostrophes are stripped from the name the same way the insert stores it, so the
                // two compare equal. This runs before validation, so a duplicate is reported even
                // when fields are empty.
                strqry = "select * from remuneration_details where id_Nmstaff='" + MySqlHelper.EscapeString(ddlNmstaff.SelectedValue.Trim()) + "' and Nmstaff='" + MySqlHelper.EscapeString(ddlNmstaff.SelectedItem.Text.Trim().Replace("'", "")) + "' and monthamtpaid='" + MySqlHelper.EscapeString(ddlmonthamtpaid.SelectedItem.Text.Trim()) + "' and yearamtpaid='" + MySqlHelper.EscapeString(ddlyearamtpaid.SelectedItem.Text.Trim()) + "'";
                dt = objDataTransaction.SelectDataTable(strqry);
                if (dt.Rows.Count > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Service No. for this registration already exist')", true);
                    return;
                }
                // Rejects an empty or non-numeric amount, the exact text "0" and an empty date. A
                // value such as "0.00" still passes, because only the literal "0" is tested.
                if (txtremuneration.Text.Trim() == "0" || txtremuneration.Text.Trim() == "" || txtremunerationdt.Text.Trim() == ""
                    || !IsNumber(txtremuneration.Text))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Fields are mandetory')", true);
                    return;
                }
                strCounter = "";
                // MAX over slno cast to a number gives NULL on an empty table. Its ToString is the
                // empty string checked below and replaced by 0, so the first row gets serial 1.
                dt_cnt = objDataTransaction.SelectDataTable("SELECT MAX(CAST(slno AS UNSIGNED)) AS totrec FROM remuneration_details");
                // If the query returns null, strCounter stays empty and the row is inserted with
                // an empty slno.
                if (dt_cnt != null)
                {
                    if (dt_cnt.Rows[0]["totrec"].ToString() == "")
                    {
                        dt_cnt.Rows[0]["totrec"] = 0;
                    }
                    // For example, a current maximum of 41 becomes "42". A maximum that does not
                    // fit in an int makes int.Parse throw, which ends in the catch with "Record
                    // not saved".
                    strCounter = (int.Parse(dt_cnt.Rows[0]["totrec"].ToString()) + 1).ToString();
                    // Left-pads with zeros to ten characters, so "42" becomes "0000000042". The
                    // fixed width makes the text order of slno, used by the download's order by
                    // slno, match numeric order.
                    strCounter = "0000000000".Substring(0, "0000000000".Length - strCounter.Length) + strCounter;
                }


                // Values follow the column order listed here, so a new column needs a value step
                // in the same position below.
                strqry = "Insert into remuneration_details(slno,id_Nmstaff,Nmstaff,remuneration,remunerationdt,monthamtpaid,yearamtpaid,modeofpayment,transactionno,ins_dt) values(";
                strqry = strqry + "'" + strCounter.Trim() + "',";
                strqry = strqry + "'" + MySqlHelper.EscapeString(ddlNmstaff.SelectedValue.Trim()) + "',";
                strqry = strqry + "'" + MySqlHelper.EscapeString(ddlNmstaff.SelectedItem.ToString().Trim().Replace("'", "")) + "',";
                // The amount goes in unquoted as a numeric literal with apostrophes removed. The
                // validation above has already required it to parse as a decimal.
                strqry = strqry + (txtremuneration.Text.Equals("") ? "NULL," : txtremuneration.Text.Replace("'", "").Trim() + ",");
                // The date text is converted by clsContant.convDate_yyymmdd before escaping. The
                // empty checks in these steps test the untrimmed text.
                strqry = strqry + (txtremunerationdt.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtremunerationdt.Text)) + "',");
                strqry = strqry + (ddlmonthamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlmonthamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',");
                strqry = strqry + (ddlyearamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlyearamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',");
                strqry = strqry + (ddlmodeofpayment.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlmodeofpayment.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',");
                strqry = strqry + (txttransactionno.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(txttransactionno.Text.Replace("'", "").Trim()) + "',");
                // Closes the value list with the India Standard Time stamp, formatted above as
                // yyyy-MM-dd HH:mm:ss.
                strqry = strqry + "'" + formattedDateTime + "')";
                int int_retval = objDataTransaction.executeNonSelectSQL(strqry);
                // Only a count above zero counts as saved. Any other result returns early and
                // skips SetZero, so the entered values stay for another try.
                if (int_retval > 0)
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
            SetZero();
        }
        /// <summary>
        /// Clears forms authentication and the three session keys and abandons the session. The
        /// name check in Page_Load then sends any later request back to the login page.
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
        /// <summary>
        /// Every cell ends with a comma and data cells are quoted, with embedded quotes doubled,
        /// so a quote or line break stays inside its cell.
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            // A table with no columns gives an empty string. A table with columns but no rows
            // gives only the header line.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (dataTable.Columns.Count != 0)
            {
                foreach (DataColumn col in dataTable.Columns)
                {
                    sb.Append(col.ColumnName + ',');
                }
                sb.Append("\r\n");
                foreach (DataRow dr in dataTable.Rows)
                {
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        // For example, the value He said "hi" is written as "He said ""hi""", and
                        // each line ends with CRLF.
                        sb.Append("\"" + dr[column].ToString().Replace("\"", "\"\"") + "\",");
                    }
                    sb.Append("\r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sends the remuneration_details table as StaffRemuneration.csv. When the query returns
        /// null or no rows, nothing is written and the page renders as usual.
        /// </summary>
        protected void linkDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt;
                dt = objDataTransaction.SelectDataTable("select * from remuneration_details order by slno");

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Clearing the headers and any buffered output first leaves only the CSV
                        // text in the attachment.
                        Response.Clear();
                        Response.ClearHeaders();
                        Response.ClearContent();
                        Response.ContentType = "text/CSV";
                        Response.AddHeader("content-disposition", "attachment; filename=StaffRemuneration.csv");
                        Response.Write(ToCSV(dt));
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
}
}
