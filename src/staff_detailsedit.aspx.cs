/*
 * Lets a logged-in user pick a staff member, load that person's row from the staff_details table
 * into the edit form, save the edited fields back, and download the whole table as a CSV file.
 * Page_Load runs on every request before any button handler, so it checks the session and opens
 * the database connections that btnShow_Click, btnSave_Click and linkDownload_Click rely on. The
 * staff drop-down uses the row's slno as each item's value, and both the load and the save look
 * the row up by that value. SetZero clears the form on first load, before each load and after a
 * successful save.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



namespace dorronia
{
    public partial class staff_detailsedit : System.Web.UI.Page
    {
        public string strCurVaccin = "";
        public string strCurCode = "";

        public string strGpId;
        public string strFileNm;
        public string strChildId;
        public string strChldCatg;
        public string strCategory;
        public string strChildNew;
        private int intFlag = 0;

        /// <summary>
        /// A new page instance, and so a new helper, is created for each request, so its
        /// connections must be opened in Page_Load before any handler queries through it.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction = new DbTransactionUsingPooling();

        /// <summary>
        /// Filled only by btnShow_Click and lost when the request ends, so btnSave_Click reads the
        /// edited values from the form controls, not from this table.
        /// </summary>
        private DataTable dtstaffdtl;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Without a logged-in name the user is sent to the login page before the label below
            // reads Session["name"].
            if (Session["name"] == null)
            {
                Response.Redirect("~/Account/Login.aspx");
            }
            objDataTransaction.createDbConnections();

            lblUser.Text = Session["name"].ToString();

            // The staff list is filled only on the first request; on postbacks the drop-down keeps
            // its items and the user's selection from view state.
            if (!IsPostBack)
            {
                LoadStaffName();
                clsContant.intTempSlNo = 1;

                SetZero();
            }
          
        }

        /// <summary>
        /// Index 0 selects the first item of each drop-down, whatever its text.
        /// </summary>
        private void SetZero()
        {
            txtaddress.Text = "";
            txtengmntdt.Text = "";
            ddlstaffcategory.SelectedIndex = 0;
            txtjobdetails.Text = "";
            txtstaffcontctno.Text = "";
            ddlSubject.SelectedIndex = 0;
        }

        protected void btnShow_Click(object sender, EventArgs e)
        {
            
             // The selected value is the row's slno, set in LoadStaffName, so at most the matching
             // row is expected here.
             dtstaffdtl = objDataTransaction.SelectDataTable("select * from staff_details where slno='" + MySqlHelper.EscapeString(ddlNmstaff.SelectedValue.Trim()) + "'");

             // When no row matches, the form, the edit panel and the save button are left as they
             // were.
             if (dtstaffdtl.Rows.Count > 0)
             {
                 SetZero();
                 if (dtstaffdtl.Rows[0]["address"] != System.DBNull.Value)
                 { txtaddress.Text =    dtstaffdtl.Rows[0]["address"].ToString(); }

                 if (dtstaffdtl.Rows[0]["engmntdt"] != System.DBNull.Value)
                 { txtengmntdt.Text = LocalDateTime(dtstaffdtl.Rows[0]["engmntdt"]); }
            
                 // The drop-down is matched on the stored text; when no item has that text,
                 // FindByText gives null, IndexOf returns -1, and setting -1 clears the selection.
                 if (dtstaffdtl.Rows[0]["staffcategory"] != System.DBNull.Value)
                 { ddlstaffcategory.SelectedIndex = ddlstaffcategory.Items.IndexOf(ddlstaffcategory.Items.FindByText(dtstaffdtl.Rows[0]["staffcategory"].ToString())); }

                 if (dtstaffdtl.Rows[0]["jobdetails"] != System.DBNull.Value)
                 { txtjobdetails.Text = dtstaffdtl.Rows[0]["jobdetails"].ToString(); }

                 if (dtstaffdtl.Rows[0]["staffcontctno"] != System.DBNull.Value)
                 { txtstaffcontctno.Text = dtstaffdtl.Rows[0]["staffcontctno"].ToString(); }
                 
                 if (dtstaffdtl.Rows[0]["Subject"] != System.DBNull.Value)
                 { ddlSubject.SelectedIndex = ddlSubject.Items.IndexOf(ddlSubject.Items.FindByText(dtstaffdtl.Rows[0]["Subject"].ToString())); }

                 divConsvData.Visible = true;
                 btnSave.Visible = true;
             }

        }


       
        /// <summary>
        /// Each item shows Nmstaff and carries slno as its value, sorted by name, with the first
        /// one selected. An empty result leaves the existing items untouched, and errors are only
        /// logged.
        /// </summary>
        private void LoadStaffName()
        {
            try
            {
                DataTable dtNm = objDataTransaction.SelectDataTable("select * from staff_details order by Nmstaff");
                List<ListItem> lstNm = new List<ListItem>();

                if (dtNm.Rows.Count > 0)
                {
                    ddlNmstaff.Items.Clear();

                    for (int i = 0; i < dtNm.Rows.Count; i++)
                    {
                        lstNm.Add(new ListItem(dtNm.Rows[i]["Nmstaff"].ToString(), dtNm.Rows[i]["slno"].ToString()));

                    }
                    ddlNmstaff.Items.AddRange(lstNm.ToArray());
                    ddlNmstaff.SelectedIndex = 0;
                }
            }
            catch (Exception er)
            {

                clsLogWriter.writeEx(er, this);
            }


        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
               

                // upd_dt is stamped with the current time in India Standard Time, for example
                // "2021-07-03 14:05:09", and not with the server's own clock.
                TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                String indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE).ToString("yyyy-MM-dd HH:mm:ss");

                
               // Each field becomes NULL when it is empty, otherwise it is quoted after its
               // apostrophes are removed and the rest is escaped. The engagement date is also NULL
               // when it still holds the "dd/mm/yyyy" placeholder, and a date is converted by
               // convDate_yyymmdd before it is stored.
               string strQry = "update staff_details set staffcategory=" + (ddlstaffcategory.SelectedItem.ToString().Trim().Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(ddlstaffcategory.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "'")
 + ",engmntdt=" + (!txtengmntdt.Text.Equals("") && txtengmntdt.Text != "dd/mm/yyyy" ? "'" + MySqlHelper.EscapeString(clsContant.convDate_yyymmdd(txtengmntdt.Text)) + "'" : "NULL")

 + ",jobdetails=" + (txtjobdetails.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtjobdetails.Text.Replace("'", "").Trim()) + "'")
 
 + ",address=" + (txtaddress.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtaddress.Text.Replace("'", "").Trim()) + "'")
 + ",staffcontctno=" + (txtstaffcontctno.Text.Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(txtstaffcontctno.Text.Replace("'", "").Trim()) + "'")
 + ",Subject=" + (ddlSubject.SelectedItem.ToString().Trim().Equals("") ? "NULL" : "'" + MySqlHelper.EscapeString(ddlSubject.SelectedItem.ToString().Trim().Replace("'", "").Trim()) + "'")

 + ",upd_dt='" + indianTime  

 + "' where slno='" + MySqlHelper.EscapeString(ddlNmstaff.SelectedValue.Trim()) + "'";


               int intResult = objDataTransaction.executeNonSelectSQL(strQry);
               // A count of zero means no row had that slno. The method then returns without
               // calling SetZero, so the entered values stay on screen.
               if (intResult > 0)
               {
                   ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Record updated Successfully')", true);

               }
               else
               {
                   ScriptManager.RegisterClientScriptBlock(this, GetType(), "alertMessage", "alert('Record not updated')", true);
                   return;
               }

            }
            catch (Exception exp)
            {
                clsLogWriter.writeEx(exp, this);
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "alertMessage", "alert('Record not updated')", true);
                return;
            }

            SetZero();

        }

        protected void linkLogout_Click(object sender, EventArgs e)
        {
            try
            {
                FormsAuthentication.SignOut();
                Session["user_id"] = null;
                Session["name"] = null;
                Session["role"] = null;
                Session.Abandon();


                Response.Redirect("~/Account/Login.aspx");

            }
            catch (Exception er)
            {
                clsLogWriter.writeEx(er, this);
            }

        }





        /// <summary>
        /// The response is cleared and replaced by the CSV, so the browser receives a file named
        /// StaffDetails.csv instead of the page. When the table has no rows, nothing is sent and
        /// the page renders as usual.
        /// </summary>
        protected void linkDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = objDataTransaction.SelectDataTable("select * from staff_details order by slno");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {


                        Response.Clear();
                        Response.ClearHeaders();
                        Response.ClearContent();

                        Response.ContentType = "text/CSV";
                        Response.AddHeader("content-disposition", "attachment; filename=StaffDetails.csv");
                        Response.Write(ToCSV(dt));
                        // Mono sometimes loses the abort of End(), so the page markup is suppressed too.
                        Response.Flush();
                        Response.SuppressContent = true;
                        Response.End();


                    }

                }

            }

            catch (Exception er)
            {

                clsLogWriter.writeEx(er, this);
            }


        }


        /// <summary>
        /// The input is expected as dd/mm/yyyy and is reordered by fixed positions, for example
        /// "25/12/2021" becomes "2021/12/25". A string that is too short makes Substring throw, and
        /// then the input is logged and returned unchanged.
        /// </summary>
        public string ConvertDateValue_YYYY_MM_DD(string strValue)
        {
            try
            {
                strValue = strValue.Substring(6, 4) + "/" + strValue.Substring(3, 2) + "/" + strValue.Substring(0, 2);
                return strValue;
            }
            catch (Exception er)
            {

                clsLogWriter.writeEx(er, this);
                return strValue;
            }
        }

        /// <summary>
        /// The value's text is split on '/', the first two parts are zero-padded, and only the
        /// first four characters of the third part are kept, which drops any time. The first two
        /// parts are then swapped, for example "3/7/2021 00:00:00" becomes "07/03/2021". Text with
        /// fewer than three parts is returned as it is.
        /// </summary>
        protected string LocalDateTime(object strDateTime)
        {
            string strValue = strDateTime.ToString();
            try
            {
                string[] parts = strValue.Split('/');


                if (parts[0].Length == 1) { parts[0] = "0" + parts[0]; }
                if (parts[1].Length == 1) { parts[1] = "0" + parts[1]; }
                parts[2] = parts[2].Substring(0, 4);

                strValue = parts[1] + "/" + parts[0] + "/" + parts[2] + "";

                return strValue;
            }
            catch (Exception)
            {
                return strValue;
            }
        }

        /// <summary>
        /// Uses the same padding and trimming as LocalDateTime but returns year-first with dashes,
        /// for example "3/7/2021 00:00:00" becomes "2021-03-07".
        /// </summary>
        protected string DatabaseDateTime(object strDateTime)
        {
            string strValue = strDateTime.ToString();
            try
            {
                string[] parts = strValue.Split('/');


                if (parts[0].Length == 1) { parts[0] = "0" + parts[0]; }
                if (parts[1].Length == 1) { parts[1] = "0" + parts[1]; }
                parts[2] = parts[2].Substring(0, 4);
                
                strValue = parts[2] + "-" + parts[0] + "-" + parts[1] + "";

                return strValue;
            }
            catch (Exception)
            {
                return strValue;
            }
        }



        /// <summary>
        /// The header row lists the column names unquoted, each followed by a comma. Each data cell
        /// is wrapped in double quotes, with any inner quote doubled, for example He said "hi"
        /// becomes "He said ""hi""",. Every line ends with a comma before CRLF, and a table with no
        /// columns gives an empty string.
        /// </summary>
        public static string ToCSV(DataTable dataTable)
        {
            StringBuilder sb = new StringBuilder();

            if (dataTable.Columns.Count != 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    sb.Append(column.ColumnName + ',');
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
