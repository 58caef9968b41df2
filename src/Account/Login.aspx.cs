/*
 * Signs users in against the user_master table and can mail a stored password from users_info to
 * the address on file. Each request first has the shared data helper create its connection object,
 * and a first visit from a session that already holds a user_id is sent on to the default page. On
 * a login click, the field checks run first, then the attempt is logged with browser and IP.
 * ValidateUser then loads the user's row into dtUserInfo, and cmdLogin_Click reads that same row
 * to fill the session, so validation must run before those reads. LinkButtonCantLogIn_Click looks
 * the name up separately and sends mail through sendMail.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Diagnostics;
using MySql.Data.MySqlClient;
using System.Configuration.Provider;
using System.Web.Configuration;
using System.Web.Mail;

namespace dorronia.Account
{
    public partial class Login : System.Web.UI.Page
    {
        /// <summary>
        /// One helper per page instance; createDbConnections must run before any query, because it
        /// creates the connection object that the query methods open and close.
        /// </summary>
        DbTransactionUsingPooling objDataTransaction =
                                    new DbTransactionUsingPooling();
        /// <summary>
        /// Written by ValidateUser and by the forgotten-password lookup. cmdLogin_Click reads row 0
        /// right after a successful ValidateUser in the same request.
        /// </summary>
        DataTable dtUserInfo;
        int intVisitor;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on every request, postbacks included, so the helper holds a connection
                // object before any click handler queries.
                objDataTransaction.createDbConnections();
                if (!IsPostBack)
                {
                    txtUserName.Focus();
                    // Passing true to Redirect ends the response, so an already signed-in user
                    // never sees the form.
                    if (Session["user_id"] != null)
                    {
                        Response.Redirect("~/default.aspx", true);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }

        /// <summary>
        /// Returns true only when a stored password was found and matches the given one exactly,
        /// case included. Any exception during the lookup is logged and leaves the stored password
        /// unset, which yields false.
        /// </summary>
        private bool ValidateUser(string userName, string passWord)
        {
            string lookupPassword = null;
            try
            {
                // EscapeString escapes quotes and backslashes so the name stays inside the quoted
                // literal.
                dtUserInfo = objDataTransaction.SelectDataTable("select * from user_master where user_id='" + MySqlHelper.EscapeString(userName) + "'");
                if (!dtUserInfo.Equals(null))
                {
                    lookupPassword = dtUserInfo.Rows[0]["password"].ToString();
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[ValidateUser] Exception " + ex.Message);
                clsLogWriter.writeEx(ex, this);
            }
            // A null here covers every failed lookup, including a name with no row, so such users
            // are rejected.
            if (null == lookupPassword)
            {
                return false;
            }
            // The false argument makes the comparison case-sensitive; only a result of 0 counts as
            // a match.
            return (0 == string.Compare(lookupPassword, passWord, false));
        }


        /// <summary>
        /// The login sequence is: field checks, logging of the attempt, validation, then session
        /// setup and the authentication cookie.
        /// </summary>
        protected void cmdLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // These three checks cover each combination with an empty field; only when both
                // fields hold text does the code go on.
                if (txtUserName.Text.Equals("") && txtUserPass.Text.Equals(""))
                {
                    lblMsg.Text = "Please provide the username and password.";
                    return;
                }
                if (!txtUserName.Text.Equals("") && txtUserPass.Text.Equals(""))
                {
                    lblMsg.Text = "Please provide the password.";
                    return;
                }
                if (txtUserName.Text.Equals("") && !txtUserPass.Text.Equals(""))
                {
                    lblMsg.Text = "Please provide the username.";
                    return;
                }

                HttpBrowserCapabilities browser = Request.Browser;
                string sIpAddress = string.Empty;
                // A proxy-supplied X-Forwarded-For header wins over the socket address and is
                // logged as sent, which may be a comma-separated list. With neither available, the
                // address stays empty.
                if (HttpContext.Current.Request.ServerVariables
                                                 ["HTTP_X_FORWARDED_FOR"]
                                                             != null)
                    sIpAddress = HttpContext.Current.Request.ServerVariables
                                                 ["HTTP_X_FORWARDED_FOR"];
                else if (HttpContext.Current.Request.UserHostAddress.Length != 0)
                    sIpAddress = HttpContext.Current.Request.UserHostAddress;


                // Logged before validation, so failed attempts are recorded as well.
                clsLogWriter.writeExMsg("UserName : " + txtUserName.Text + " : Browser : " +
                    browser.Browser.ToString() + " : Version : " +
                    browser.Version.ToString() + " : IP : " + sIpAddress, this);

                if (ValidateUser(txtUserName.Text, txtUserPass.Text))
                {
                    // These keys are what other pages test; student_details, for example, sends
                    // sessions without "name" back here.
                    Session["user_id"] = dtUserInfo.Rows[0]["user_id"].ToString();
                    Session["name"] = dtUserInfo.Rows[0]["name"].ToString();
                    Session["role"] = dtUserInfo.Rows[0]["role"].ToString();
                    // Passing true issues a persistent authentication cookie for the typed user
                    // name.
                    System.Web.Security.FormsAuthentication
                                            .RedirectFromLoginPage
                                                (txtUserName.Text, true);
                    // Passing false avoids ending the request with an abort, so the catch below is
                    // not reached on success.
                    Response.Redirect("~/student_details.aspx", false);
                }
                else
                {
                    lblMsg.Text = "Your login attempt was not successful. " +
                                       "Please try again.";
                    clsLogWriter.writeExMsg("Login Failed", this);
                }

            }
            catch (Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
            }
        }

        /// <summary>
        /// Needs a user name. With a matching users_info row and a non-empty email it mails the
        /// stored password, and success is shown only when sendMail returns 1. No matching row
        /// gives "Unauthorized User".
        /// </summary>
        protected void LinkButtonCantLogIn_Click(object sender, EventArgs e)
        {
            // Hides any earlier message, so a path that sets nothing leaves the label hidden.
            lblMsg.Visible = false;
            try
            {
                if (txtUserName.Text == "")
                {
                    lblMsg.Text = "Please Enter User.";
                    lblMsg.Visible = true;
                    return;
                }

                string strMailTo = null;
                string strPassword = null;
                int retVal = 0;

                dtUserInfo = objDataTransaction.SelectDataTable
                    ("select a.user_id, a.disp_name,a.password, " +
                     "a.email_id from users_info AS a where a.user_id = '"
                     + MySqlHelper.EscapeString(txtUserName.Text) + "'");
                if (!dtUserInfo.Equals(null))
                {
                    if (dtUserInfo.Rows.Count > 0)
                    {
                        if (!dtUserInfo.Rows[0]["email_id"].Equals(null))
                        {
                            strMailTo = dtUserInfo.Rows[0]["email_id"].ToString();
                            // A database NULL comes back as DBNull, whose ToString is empty, so
                            // this check is what skips users without an address.
                            if (strMailTo != "")
                            {
                                strPassword = dtUserInfo.Rows[0]["password"].ToString();
                                retVal = sendMail(strMailTo, "Forgot Password", "Your Password is " + strPassword);
                                // On failure sendMail returns 0, and the label still shows the
                                // "Please wait" text it set.
                                if (retVal == 1)
                                {
                                    lblMsg.Text = "Password has been sent to your email address.";
                                    lblMsg.Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        lblMsg.Text = "Unauthorized User.";
                        lblMsg.Visible = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[ValidateUser] Exception " + ex.Message);
                clsLogWriter.writeEx(ex, this);
            }
        }


        /// <summary>
        /// Sends one plain message through System.Web.Mail, using the SMTP host from the SmtpServer
        /// app setting. Returns 1 after Send completes, or 0 after logging any exception.
        /// </summary>
        public int sendMail(string mailTo, string mailSub, string mailBody)
        {
            try
            {
                SmtpMail.SmtpServer = WebConfigurationManager.AppSettings["SmtpServer"];
                MailMessage msgMail = new MailMessage();
                msgMail.From = "portal@webstudio.example";
                msgMail.To = mailTo;
                msgMail.Subject = mailSub;
                msgMail.Body = mailBody;
                // The page renders only after this method returns, so the user sees this text only
                // if Send throws before it is hidden again.
                lblMsg.Text = "Please wait.....";
                lblMsg.Visible = true;
                SmtpMail.Send(msgMail);
                lblMsg.Visible = false;
                return 1;            
            }
            catch (System.Exception ex)
            {
                clsLogWriter.writeEx(ex, this);
                return 0;
            }
        }
    }
}
