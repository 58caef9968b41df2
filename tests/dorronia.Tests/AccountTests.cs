/*
 * Tests the login and home pages over HTTP through Site. They cover a successful sign-in and its
 * redirect, the messages for wrong or empty credentials, the forgotten-password mail, the redirect
 * of a user who is already signed in, and the log line from a failed SQL statement. Each test
 * creates its own Site, so no cookies carry over between tests. Site.SignedIn also rewrites the
 * clerk's user_master row, so some tests call it only for that effect.
 */
using System;
using System.IO;
using Xunit;

namespace dorronia.Tests
{
    public class AccountTests
    {
        [Fact]
        public void SignInRedirectsToStudentDetailsWithTheSession()
        {
            Site site = Site.SignedIn();
            // Location is the raw Location header, so an exact match means the redirect is the
            // relative path.
            Assert.Equal("/student_details.aspx", site.Location);
            // This second request reuses the same cookie container, so the clerk's name shown here
            // comes from the session created at sign-in.
            site.Get("student_details.aspx");
            Assert.Contains("<span id=\"lblUser\">Test Clerk</span>", site.Html);
        }

        [Fact]
        public void SignInRefusesWrongPasswordAndEmptyFields()
        {
            // Called only so that the clerk row exists with the default password. Its browser is
            // thrown away and a signed-out Site is used instead.
            Site.SignedIn();
            var site = new Site();
            site.Get("Account/Login.aspx");
            site.Post("txtUserName", "clerk", "txtUserPass", "wrong", "cmdLogin", "Sign in");
            Assert.Contains("Your login attempt was not successful. Please try again.", site.Html);
            // Each Post resends the hidden fields scraped from the previous response. The three
            // attempts are: both fields empty, only the password empty, and only the username
            // empty.
            site.Post("txtUserName", "", "txtUserPass", "", "cmdLogin", "Sign in");
            Assert.Contains("Please provide the username and password.", site.Html);
            site.Post("txtUserName", "clerk", "txtUserPass", "", "cmdLogin", "Sign in");
            Assert.Contains("Please provide the password.", site.Html);
            site.Post("txtUserName", "", "txtUserPass", "x", "cmdLogin", "Sign in");
            Assert.Contains("Please provide the username.", site.Html);
        }

        [Fact]
        public void FailedStatementLeavesItsSqlInTheLog()
        {
            var data = new DbTransactionUsingPooling();
            data.createDbConnections();
            // The class runs inside the test process, so its log goes to the test's own base
            // directory. Failure is expected as a null table, not an exception.
            Assert.Null(data.SelectDataTable("select * from no_such_table"));
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "log.txt"));
            Assert.Contains("dorronia.DbTransactionUsingPooling", log);
            Assert.Contains("SQL: select * from no_such_table", log);
        }

        [Fact]
        public void LoginPageSendsASignedInUserHome()
        {
            var signedOut = new Site();
            signedOut.Get("Account/Login.aspx");
            Assert.Contains("name=\"txtUserName\"", signedOut.Html);
            Site site = Site.SignedIn();
            site.Get("Account/Login.aspx");
            // EndsWith is used because the Location header may be absolute or relative.
            Assert.EndsWith("/default.aspx", site.Location);
        }

        [Fact]
        public void ForgotPasswordMailsThePassword()
        {
            // A random password makes the mail unique, because Site.Mail returns the latest
            // message that contains this text.
            string password = "pw" + Guid.NewGuid().ToString("N");
            Site.SignedIn(password);
            var site = new Site();
            site.Get("Account/Login.aspx");
            // Posting __EVENTTARGET fires the link button's postback, the same way the browser's
            // script would.
            site.Post("txtUserName", "clerk", "__EVENTTARGET", "LinkButtonCantLogIn");
            Assert.Contains("Password has been sent to your email address.", site.Html);
            string message = Site.Mail("Your Password is " + password);
            Assert.Contains("To: <clerk@school.example>", message);
            Assert.Contains("Subject: Forgot Password", message);
        }

        [Fact]
        public void ForgotPasswordRefusesUnknownAndEmptyUser()
        {
            var site = new Site();
            site.Get("Account/Login.aspx");
            site.Post("txtUserName", "nobody", "__EVENTTARGET", "LinkButtonCantLogIn");
            Assert.Contains("Unauthorized User.", site.Html);
            site.Post("txtUserName", "", "__EVENTTARGET", "LinkButtonCantLogIn");
            Assert.Contains("Please Enter User.", site.Html);
        }

        [Fact]
        public void HomePageLinksToTheScreensAndTheLoginPage()
        {
            var site = new Site();
            site.Get("default.aspx");
            // Each link must appear as a relative href written exactly this way.
            foreach (string page in new[] { "student_details", "student_detailsedit", "student_monthly_fees",
                "staff_details", "staff_detailsedit", "remuneration_details", "Account/Login" })
                Assert.Contains("href=\"" + page + ".aspx\"", site.Html);
        }

        [Theory]
        [InlineData("Account/ChangePasswordSuccess.aspx", "Your password has been changed")]
        [InlineData("Account/WebForm1.aspx", "id=\"form1\"")]
        [InlineData("Account/startup.aspx", "id=\"form1\"")]
        public void StaticPagesOpen(string page, string content)
        {
            var site = new Site();
            site.Get(page);
            // The client does not follow redirects, so a page that sent the user to login would
            // show up here as a 302, not 200.
            Assert.Equal(200, (int)site.Response.StatusCode);
            Assert.Contains(content, site.Html);
        }
    }
}
