/*
 * Lets a logged-in user pick a student, load that student's record into the form, edit it and
 * write it back to student_details, and exports the whole table as CSV. Page_Load checks the
 * session name and opens the database connections. On the first visit it fills the name list,
 * whose item values are slno keys, and then resets the form. btnShow_Click copies the selected row
 * into the controls, turning stored dates into display text with LocalDateTime, and shows the edit
 * panel and save button. btnSave_Click updates the row whose slno is the list's current selection,
 * converts dates back through clsContant.convDate_yyymmdd and stamps upd_dt in India Standard
 * Time.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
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
    public partial class student_detailsedit : System.Web.UI.Page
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
        /// Holds the row read by btnShow_Click for that request only. A new page object is built
        /// for each request, so btnSave_Click reads the controls instead.
        /// </summary>
        private DataTable dtstuddtl;

        /// <summary>
        /// Page_Load calls createDbConnections on this before the click handlers run, because Load
        /// comes before postback events.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["name"] == null)
            {
                // Redirect with true aborts the request, so the Session["name"] read below never
                // runs without a logged-in name.
                Response.Redirect("~/Account/Login.aspx", true);
            }
            //database connection establish function
            objDataTransaction.createDbConnections();
            //Login user name
            lblUser.Text = Session["name"].ToString();
            // Runs only on the first GET, with LoadStudentName before SetZero. After that the list
            // keeps its items and selection through view state, and both click handlers read slno
            // from it.
            if (!IsPostBack)
            {
                LoadStudentName();

                clsContant.intTempSlNo = 1;
                SetZero();
            }
        }

        /// <summary>
        /// Blanks the text and date fields, sets the amounts to "0" and selects the empty first
        /// item of each list.
        /// </summary>
        private void SetZero()
        {
            txtstdadd.Text = "";
            txtvillage.Text = "";
            txtgrmpnch.Text = "";
            txtcontnum.Text = "";
            txtapplidt.Text = "";
            txtdiscontdfrm.Text = "";
            ddlappliedfor.SelectedIndex = 0;
            // The amounts reset to "0", not "", so saving after a reset stores '0' rather than
            // NULL.
            txtadmissionfeespaid.Text = "0";
            ddlmonthamtpaid.SelectedIndex = 0;
            ddlyearamtpaid.SelectedIndex = 0;
            txtmonthlypaidamt.Text = "0";
            txtspecialcontripaidmt.Text = "0";
        }

        /// <summary>
        /// Looks the student up by the selected slno, the key the update uses too. If no row
        /// matches, the form is left as it was and the edit panel stays hidden.
        /// </summary>
        protected void btnShow_Click(object sender, EventArgs e)
        {
            // SelectedValue is the slno that LoadStudentName stored as the item value. With an
            // empty list it is "", so the query looks for slno=''.
            dtstuddtl = objDataTransaction.SelectDataTable("select * from student_details where slno='" + MySqlHelper.EscapeString(ddlstdNm.SelectedValue.Trim()) + "'");
            if (dtstuddtl.Rows.Count > 0)
            {
                // Resetting first makes a column stored as NULL show the blank or "0" default, not
                // the previous student's value.
                SetZero();

                if (dtstuddtl.Rows[0]["stdadd"] != System.DBNull.Value)
                {
                    txtstdadd.Text = dtstuddtl.Rows[0]["stdadd"].ToString();
                }
                if (dtstuddtl.Rows[0]["village"] != System.DBNull.Value)
                {
                    txtvillage.Text = dtstuddtl.Rows[0]["village"].ToString();
                }
                if (dtstuddtl.Rows[0]["grmpnch"] != System.DBNull.Value)
                {
                    txtgrmpnch.Text = dtstuddtl.Rows[0]["grmpnch"].ToString();
                }
                if (dtstuddtl.Rows[0]["contnum"] != System.DBNull.Value)
                {
                    txtcontnum.Text = dtstuddtl.Rows[0]["contnum"].ToString();
                }
                if (dtstuddtl.Rows[0]["applidt"] != System.DBNull.Value)
                {
                    // If the stored value's text is 3/7/2021 12:00:00 AM, the field shows
                    // 07/03/2021.
                    txtapplidt.Text = LocalDateTime(dtstuddtl.Rows[0]["applidt"]);
                }
                if (dtstuddtl.Rows[0]["appliedfor"] != System.DBNull.Value)
                {
                    // Selects the item whose text is the stored value; the same applies to the
                    // month and year lists below.
                    ddlappliedfor.SelectedIndex = ddlappliedfor.Items.IndexOf(ddlappliedfor.Items.FindByText(dtstuddtl.Rows[0]["appliedfor"].ToString()));
                }
                if (dtstuddtl.Rows[0]["admissionfeespaid"] != System.DBNull.Value)
                {
                    txtadmissionfeespaid.Text = dtstuddtl.Rows[0]["admissionfeespaid"].ToString();
                }
                if (dtstuddtl.Rows[0]["monthamtpaid"] != System.DBNull.Value)
                {
                    // FindByText returns null when no item has the stored text; IndexOf then
                    // returns -1, and setting that index clears the list's selection.
                    ddlmonthamtpaid.SelectedIndex = ddlmonthamtpaid.Items.IndexOf(ddlmonthamtpaid.Items.FindByText(dtstuddtl.Rows[0]["monthamtpaid"].ToString()));
                }
                if (dtstuddtl.Rows[0]["yearamtpaid"] != System.DBNull.Value)
                {
                    ddlyearamtpaid.SelectedIndex = ddlyearamtpaid.Items.IndexOf(ddlyearamtpaid.Items.FindByText(dtstuddtl.Rows[0]["yearamtpaid"].ToString()));
                }
                if (dtstuddtl.Rows[0]["monthlypaidamt"] != System.DBNull.Value)
                {
                    txtmonthlypaidamt.Text = dtstuddtl.Rows[0]["monthlypaidamt"].ToString();
                }
                if (dtstuddtl.Rows[0]["specialcontripaidmt"] != System.DBNull.Value)
                {
                    txtspecialcontripaidmt.Text = dtstuddtl.Rows[0]["specialcontripaidmt"].ToString();
                }
                if (dtstuddtl.Rows[0]["discontdfrm"] != System.DBNull.Value)
                {
                    txtdiscontdfrm.Text = LocalDateTime(dtstuddtl.Rows[0]["discontdfrm"]);
                }

                // These are shown only when a row was found; a lookup that finds nothing leaves
                // them as they were.
                divConsvData.Visible = true;
                btnSave.Visible = true;
            }
        }

        /// <summary>
        /// Fills the picker with every student ordered by name, showing stdNm and carrying slno as
        /// the value, so two students with the same name still point to different rows. With no
        /// rows, the existing items are left as they are; a query failure is only logged.
        /// </summary>
        private void LoadStudentName()
        {
            try
            {
                DataTable dtNm = objDataTransaction.SelectDataTable("select * from student_details order by stdNm");
                var lstNm = new List<ListItem>();
                if (dtNm.Rows.Count > 0)
                {
                    ddlstdNm.Items.Clear();
                    for (int i = 0; i < dtNm.Rows.Count; i++)
                    {
                        lstNm.Add(new ListItem(dtNm.Rows[i]["stdNm"].ToString(), dtNm.Rows[i]["slno"].ToString()));
                    }
                    ddlstdNm.Items.AddRange(lstNm.ToArray());
                    // Selects the first name, which btnShow_Click reads if the user changes
                    // nothing.
                    ddlstdNm.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                clsLogWriter.writeEx(e, this);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the application date and the address are required; text made only of spaces
                // counts as empty.
                if (txtapplidt.Text.Trim() == "" || txtstdadd.Text.Trim() == "")
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Fields are mandetory')", true);
                    return;
                }


                // getting indian current date 
                TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                var indTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);
                var strDateTime = indTime.ToString("yyyy-MM-dd HH:mm:ss");

                 // Dates left empty or still holding the dd/mm/yyyy placeholder become NULL. Other
                 // text values have their quotes removed and are trimmed and escaped, and the
                 // empty test uses the raw text, so spaces alone are stored as ''. List columns
                 // take the selected item's text. The row is picked by ddlstdNm's current value,
                 // so picking another name after Show and then saving without pressing Show again
                 // writes the edits to the newly picked student.
                 string strQry = "update student_details set stdadd="
                 + (txtstdadd.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtstdadd.Text.Replace("'", "").Trim()) + "'") + ",village="
                 + (txtvillage.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtvillage.Text.Replace("'", "").Trim()) + "'") + ",grmpnch="
                 + (txtgrmpnch.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtgrmpnch.Text.Replace("'", "").Trim()) + "'") + ",contnum="
                 + (txtcontnum.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtcontnum.Text.Replace("'", "").Trim()) + "'") + ",applidt="
                 + ((txtapplidt.Text.Equals("") || txtapplidt.Text == "dd/mm/yyyy") ? "NULL" : "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtapplidt.Text)) + "'") + ",appliedfor="
                 + (ddlappliedfor.SelectedItem.ToString().Trim().Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(ddlappliedfor.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "'") + ",admissionfeespaid="
                 + (txtadmissionfeespaid.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtadmissionfeespaid.Text.Replace("'", "").Trim()) + "'") + ",monthamtpaid="
                 + (ddlmonthamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(ddlmonthamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "'") + ",yearamtpaid="
                 + (ddlyearamtpaid.SelectedItem.ToString().Trim().Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(ddlyearamtpaid.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "'") + ",monthlypaidamt="
                 + (txtmonthlypaidamt.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtmonthlypaidamt.Text.Replace("'", "").Trim()) + "'") + ",specialcontripaidmt="
                 + (txtspecialcontripaidmt.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtspecialcontripaidmt.Text.Replace("'", "").Trim()) + "'") + ",discontdfrm="
                 + ((txtdiscontdfrm.Text.Equals("") || txtdiscontdfrm.Text == "dd/mm/yyyy") ? "NULL" : "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtdiscontdfrm.Text)) + "'") + ",upd_dt='"
                 + strDateTime + "' where slno='" + MySqlHelper.EscapeString(ddlstdNm.SelectedValue.Trim()) + "'";
                // A positive count is taken as success; any other count shows 'Record not updated'
                // and keeps the input.
                int rtnvalue = objDataTransaction.executeNonSelectSQL(strQry);

                if (rtnvalue > 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record updated Successfully')", true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record not updated')", true);
                    return;
                }
            }
            catch (Exception ex)
            {
                 // Failures such as the time-zone lookup or a list with no selected item are
                 // logged and reported as not updated.
                 clsLogWriter.writeEx(ex, this);       
                 ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record not updated')", true);
                 return;
            }
            // Runs only after a successful update; a failed one leaves the input for correction.
            SetZero();

        }

        protected void linkLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the forms ticket, then clears the session keys and abandons the session,
                // so the next request is sent to the login page.
                FormsAuthentication.SignOut();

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
                DataTable dt = objDataTransaction.SelectDataTable("select * from student_details order by slno");
                // With a null table or no rows, no file is sent and the page renders normally.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Clearing headers and buffered output makes the file contain only the CSV
                        // text.
                        HttpContext.Current.Response.Clear();
                        HttpContext.Current.Response.ClearHeaders();
                        HttpContext.Current.Response.ClearContent();
                        HttpContext.Current.Response.ContentType = "text/CSV";
                        HttpContext.Current.Response.AddHeader("content-disposition", "attachment; filename=StudentDetails.csv");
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
                 clsLogWriter.writeEx(ex, this);        
            }
        }

        /// <summary>
        /// Reorders dd/mm/yyyy text by fixed character positions, so 25/12/2021 becomes 2021/12/25;
        /// the separators themselves are not checked. Input shorter than 10 characters makes
        /// Substring throw, and then the error is logged and the input is returned unchanged.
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
        /// Zero-pads the first two slash-separated parts, swaps them, and keeps only the first four
        /// characters after the second slash, which drops any time part. Example: 3/7/2021 12:00:00
        /// AM gives 07/03/2021. Text with fewer than two slashes, or a last part shorter than four
        /// characters, is returned unchanged.
        /// </summary>
        protected string LocalDateTime(object strDateTime)
        {
            string strCompletedDt = strDateTime.ToString();
            try
            {
                string[] parts = strCompletedDt.Split('/');
                if (parts[0].Length == 1)
                {
                    parts[0] = ("0" + parts[0]);
                }
                if (parts[1].Length == 1)
                {
                    parts[1] = ("0" + parts[1]);
                }
                parts[2] = parts[2].Substring(0, 4);
                strCompletedDt = parts[1] + "/" + parts[0] + "/" + parts[2];
                return strCompletedDt;
            }
            catch (Exception ex)
            {
                return strCompletedDt;
            }
        }

        /// <summary>
        /// Splits and pads the same way as LocalDateTime but rebuilds the parts as
        /// year-first-second with dashes and no swap: 3/7/2021 12:00:00 AM gives 2021-03-07. Text
        /// that cannot be split this way is returned unchanged.
        /// </summary>
        protected string DatabaseDateTime(object strDateTime)
        {
            string strCompletedDt = strDateTime.ToString();
            try
            {
                string[] parts = strCompletedDt.Split('/');
                if (parts[0].Length == 1)
                {
                    parts[0] = ("0" + parts[0]);
                }
                if (parts[1].Length == 1)
                {
                    parts[1] = ("0" + parts[1]);
                }
                parts[2] = parts[2].Substring(0, 4);
                strCompletedDt = parts[2] + "-" + parts[0] + "-" + parts[1];
                return strCompletedDt;
            }
            catch (Exception ex)
            {
                return strCompletedDt;
            }
        }

        /// <summary>
        /// Every header and every value is followed by a comma, so each line ends with a trailing
        /// comma. Values are wrapped in quotes, with embedded quotes doubled, and DBNull becomes
        /// "". A table with no columns gives an empty string.
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            StringBuilder sbData = new StringBuilder();

            if (dataTable.Columns.Count == 0)
                return sbData.ToString();

            foreach (DataColumn col in dataTable.Columns)
            {
                sbData.Append(col.ColumnName + ",");
            }

            // new line
            sbData.Append("\r\n");

            // Rows are written in the table's own order, which the download query sets by slno.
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
    }
}
