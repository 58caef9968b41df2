/*
 * Records monthly fee payments per student in a MySQL table and exports that table as a CSV
 * download. Every request needs a signed-in name in the session and opens the data connections.
 * The first load lists the students and resets the amount fields. Saving refuses a second row for
 * the same student, month and year, and checks the paid date and both amounts. It then takes the
 * next serial number from the current maximum, pads it to ten digits and inserts one row. The
 * download link writes the whole table through ToCSV in place of the page, and the logout link
 * ends the session.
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
    public partial class student_monthly_fees : System.Web.UI.Page
    {
        public string strGpId; public string strFileNm; public string strChildId;
        public string strChldCatg; public string strCategory; public string strChildNew;
        public string strCurVaccin = ""; public string strCurCode = ""; int intFlag = 0;
        /// <summary>
        /// Created per page object. Page_Load opens its connections before LoadStudent or any click
        /// handler runs a query, since events fire after Load.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();
        protected void Page_Load(object sender, EventArgs e)
        {
            // endResponse true halts the request at the redirect. This guarantees Session["name"]
            // is set on the next line.
            if (Session["name"] == null)
            {
                Response.Redirect("~/Account/Login.aspx", true);
            }

            objDataTransaction.createDbConnections();
            lblUser.Text = Session["name"].ToString();

            // Limited to the first GET. Reloading the list or zeroing the fields on a postback
            // would erase the selections before btnSave_Click reads them.
            if (!IsPostBack)
            {
                clsContant.intTempSlNo = 1;
                LoadStudent();
                SetZero();
            }
        }
        /// <summary>
        /// The student dropdown and the paid date are not reset. Only the month, year and the two
        /// amounts return to their defaults.
        /// </summary>
        void SetZero()
        {
            ddlmonthamtpaid.SelectedIndex = 0;
            ddlyearamtpaid.SelectedIndex = 0;
            txtmonthlypaidamt.Text = "0";
            txtspecialcontripaidamt.Text = "0";
        }
        /// <summary>
        /// Builds ddlStdNm from student_details sorted by stdNm, with the student name as the text
        /// and slno as the value. Both are later saved as stdNm and slno_stdNm. An empty result
        /// keeps the current items, and errors are logged and swallowed.
        /// </summary>
        void LoadStudent()
        {
            try
            {
                DataTable dt;

                dt = objDataTransaction.SelectDataTable("select * from student_details order by stdNm");

                List<ListItem> lstNm = new List<ListItem>();

                if (dt.Rows.Count > 0)
                {
                    ddlStdNm.Items.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        lstNm.Add(new ListItem(dt.Rows[i]["stdNm"].ToString(), dt.Rows[i]["slno"].ToString()));
                    }
                    ddlStdNm.Items.AddRange(lstNm.ToArray());
                    ddlStdNm.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }
        /// <summary>
        /// Accepts an optional sign and a dot decimal point after trimming, using the invariant
        /// culture. For example, "250.75" passes, while "250,75", "1e2" and whitespace-only text
        /// fail.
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
                // ins_dt uses the current UTC time converted to India Standard Time, independent
                // of the server's zone.
                TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                DateTime indTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);

                string formattedDateTime = indTime.ToString("yyyy-MM-dd HH:mm:ss");

                // Checks for a prior row by student id, name, month and year. The name loses its
                // apostrophes exactly as in the insert, so a stored name still matches. This runs
                // before field validation.
                strqry = "select * from monthly_fees where slno_stdNm='" + MySqlHelper.EscapeString(ddlStdNm.SelectedValue.Trim()) + "' and stdNm='" + MySqlHelper.EscapeString(ddlStdNm.SelectedItem.Text.Trim().Replace("'", "")) + "' and monthamtpaid='" + MySqlHelper.EscapeString(ddlmonthamtpaid.SelectedItem.Text.Trim()) + "' and yearamtpaid='" + MySqlHelper.EscapeString(ddlyearamtpaid.SelectedItem.Text.Trim()) + "'";
                dt = objDataTransaction.SelectDataTable(strqry);
                if (dt.Rows.Count > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Service No. for this registration already exist')", true);
                    return;
                }
                // Requires a paid date and a monthly amount other than empty, the exact text "0"
                // or non-numeric text. The special contribution may be left empty, but any other
                // text must be numeric. Whitespace alone is not equal to "" and fails IsNumber, so
                // it is rejected.
                if (txtmonthlyfeespaiddt.Text.Trim() == "" || txtmonthlypaidamt.Text.Trim() == "0" || txtmonthlypaidamt.Text.Trim() == ""
                    || !IsNumber(txtmonthlypaidamt.Text) || (!txtspecialcontripaidamt.Text.Equals("") && !IsNumber(txtspecialcontripaidamt.Text)))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Fields are mandetory')", true);
                    return;
                }
                strCounter = "";
                // On an empty table MAX returns NULL. It reads back as an empty string, is
                // replaced by 0 and yields serial 1. A null result leaves strCounter empty.
                dt_cnt = objDataTransaction.SelectDataTable("SELECT MAX(CAST(slno AS UNSIGNED)) AS totrec FROM monthly_fees");
                if (dt_cnt != null)
                {
                    if (dt_cnt.Rows[0]["totrec"].ToString() == "")
                    {
                        dt_cnt.Rows[0]["totrec"] = 0;
                    }
                    // For example, a maximum of 7 gives "8", padded below to "0000000008". A
                    // maximum too large for an int makes int.Parse throw, which leads to "Record
                    // not saved".
                    strCounter = (int.Parse(dt_cnt.Rows[0]["totrec"].ToString()) + 1).ToString();
                    // Zero-padding to a fixed width of ten keeps the download's order by slno in
                    // numeric order.
                    strCounter = "0000000000".Substring(0, "0000000000".Length - strCounter.Length) + strCounter;
                }


                // Columns and values correspond by position, so both lists must change together.
                strqry = "Insert into monthly_fees(slno,slno_stdNm,stdNm,monthlyfeespaiddt,monthamtpaid,yearamtpaid,monthlypaidamt,specialcontripaidamt,ins_dt) values(";
                strqry = strqry + "'" + strCounter.Trim() + "',";
                strqry = strqry + "'" + MySqlHelper.EscapeString(ddlStdNm.SelectedValue.Trim()) + "',";
                strqry = strqry + "'" + MySqlHelper.EscapeString(ddlStdNm.SelectedItem.ToString().Trim().Replace("'", "")) + "',";
                // The date passes through clsContant.convDate_yyymmdd and is escaped and quoted.
                // An empty box becomes NULL, though validation has already required a date.
                strqry = strqry + (txtmonthlyfeespaiddt.Text.Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtmonthlyfeespaiddt.Text)) + "',");
                strqry = strqry + (ddlmonthamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlmonthamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',");
                strqry = strqry + (ddlyearamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL," : "'" + MySqlHelper.EscapeString(ddlyearamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "',");
                // Both amounts are inserted unquoted as numeric literals, with apostrophes
                // stripped, after passing IsNumber.
                strqry = strqry + (txtmonthlypaidamt.Text.Equals("") ? "NULL," : txtmonthlypaidamt.Text.Replace("'", "").Trim() + ",");
                // An empty special contribution is stored as NULL. SetZero fills it with "0", so
                // it is empty only when the user clears it.
                strqry = strqry + (txtspecialcontripaidamt.Text.Equals("") ? "NULL," : txtspecialcontripaidamt.Text.Replace("'", "").Trim() + ",");
                strqry = strqry + "'" + formattedDateTime + "')";
                int int_retval = objDataTransaction.executeNonSelectSQL(strqry);
                // A returned count above zero is treated as saved. Any other result returns early,
                // before SetZero.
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
            // Runs only after a save; the returns above leave the entered values in place.
            SetZero();
        }
        /// <summary>
        /// After sign-out and session abandonment, the session name check in Page_Load redirects
        /// any further request to the login page.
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
        /// Header cells are bare names and data cells are wrapped in quotes; every cell, the last
        /// one included, ends with a comma. Quotes inside a value are doubled.
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            // Returns an empty string when the table has no columns, and only the header line when
            // it has no rows.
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
                        // For example, a note containing 5" ruler becomes "5"" ruler", so the
                        // quote stays within the cell.
                        sb.Append("\"" + dr[column].ToString().Replace("\"", "\"\"") + "\",");
                    }
                    sb.Append("\r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Exports monthly_fees as MonthlyFees.csv. With a null result or no rows the handler does
        /// nothing and the page is shown normally.
        /// </summary>
        protected void linkDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt;
                dt = objDataTransaction.SelectDataTable("select * from monthly_fees order by slno");

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Clearing the headers and content removes anything already buffered, so
                        // the attachment holds only the CSV.
                        Response.Clear();
                        Response.ClearHeaders();
                        Response.ClearContent();
                        Response.ContentType = "text/CSV";
                        Response.AddHeader("content-disposition", "attachment; filename=MonthlyFees.csv");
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
