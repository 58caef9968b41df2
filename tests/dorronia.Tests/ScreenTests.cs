/*
 * Runs the same checks on each of the six data screens. An anonymous request is redirected to
 * login, while a signed-in one shows the user's name. The download link returns the screen's table
 * as a CSV attachment. Sign-out sends the browser to login and keeps it out on the next request.
 */
using System.Linq;
using Xunit;

namespace dorronia.Tests
{
    /// <summary>What the six screens share: the sign-in guard, the CSV download and sign-out.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// Feeds both MemberData theories, one case per page.
        /// </summary>
        public static TheoryData<string> Screens = new TheoryData<string> { "student_details.aspx", "student_detailsedit.aspx",
            "student_monthly_fees.aspx", "staff_details.aspx", "staff_detailsedit.aspx", "remuneration_details.aspx" };

        [Theory]
        [MemberData(nameof(Screens))]
        public void ScreenNeedsSignInAndShowsTheUser(string page)
        {
            var site = new Site();
            site.Get(page);
            Assert.EndsWith("/Account/Login.aspx", site.Location);
            site = Site.SignedIn();
            site.Get(page);
            Assert.Contains("<span id=\"lblUser\">Test Clerk</span>", site.Html);
        }

        [Theory]
        [InlineData("student_details.aspx", "StudentDetails.csv", "student_details")]
        [InlineData("student_detailsedit.aspx", "StudentDetails.csv", "student_details")]
        [InlineData("student_monthly_fees.aspx", "MonthlyFees.csv", "monthly_fees")]
        [InlineData("staff_details.aspx", "StaffDetails.csv", "staff_details")]
        [InlineData("staff_detailsedit.aspx", "StaffDetails.csv", "staff_details")]
        [InlineData("remuneration_details.aspx", "StaffRemuneration.csv", "remuneration_details")]
        public void DownloadSendsTheTableAsCsv(string page, string file, string table)
        {
            // The table name is joined into the SQL text, and only the two slno values are passed
            // as parameters.
            Db.Run("delete from " + table);
            Db.Run("insert into " + table + " (slno) values (@p0), (@p1)", "0000000001", "0000000002");
            Site site = Site.SignedIn();
            site.Get(page);
            // Triggers the download link's postback. The CSV body lands in Html.
            site.Post("__EVENTTARGET", "Linkdownload");
            Assert.Equal("attachment; filename=" + file, site.Response.Content.Headers.GetValues("content-disposition").Single());
            // A header line plus two rows gives 3 lines. RemoveEmptyEntries drops the empty entry
            // after the final CRLF. The second row's slno is written quoted.
            string[] lines = site.Html.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("slno,", lines[0]);
            Assert.StartsWith("\"0000000002\",", lines[2]);
        }

        [Theory]
        [MemberData(nameof(Screens))]
        public void SignOutEndsTheSession(string page)
        {
            Site site = Site.SignedIn();
            site.Get(page);
            site.Post("__EVENTTARGET", "linkLogout");
            Assert.EndsWith("/Account/Login.aspx", site.Location);
            // A second request shows the session itself is gone, not just that one redirect
            // happened.
            site.Get(page);
            Assert.EndsWith("/Account/Login.aspx", site.Location);
        }
    }
}
