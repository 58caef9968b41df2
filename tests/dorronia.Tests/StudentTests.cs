/*
 * These xUnit tests drive the student registration, student edit and monthly fee pages through a
 * signed-in Site, then read the stored rows back with Db. Each test first empties both tables, so
 * registration numbers start again at 0000000001 and row counts are exact. Site.Save and Site.Post
 * take flat lists of alternating control names and values. Site.Post submits the page that is
 * currently loaded, so later posts act on the student the last Show loaded.
 */
using System;
using System.Data;
using Xunit;

namespace dorronia.Tests
{
    public class StudentTests
    {
        /// <summary>
        /// Alternating control name and value pairs. Dates are day/month/year: "05/04/2026" is
        /// stored as 5 April 2026. Ravi fills every field that the edit tests later check to see
        /// whether it round-trips.
        /// </summary>
        static readonly string[] Ravi = { "txtstdNm", "Ravi Das", "txtstdadd", "12 Hill Road", "txtvillage", "Barpeta",
            "txtgrmpnch", "Kalgachia", "txtcontnum", "9876500001", "txtapplidt", "05/04/2026", "ddlappliedfor", "Class 5",
            "txtadmissionfeespaid", "500", "ddlmonthamtpaid", "April", "ddlyearamtpaid", "2026", "txtdiscontdfrm", "10/11/2026" };
        /// <summary>
        /// Mina gives only a name, an address and a date, so class, month, year and discontinued
        /// date stay empty. The Show test relies on these blanks.
        /// </summary>
        static readonly string[] Mina = { "txtstdNm", "Mina Roy", "txtstdadd", "3 River Lane", "txtapplidt", "01/06/2026" };

        /// <summary>
        /// Fee rows are deleted along with students because they refer to students by registration
        /// number.
        /// </summary>
        static Site SignedInWithNoStudents()
        {
            Db.Run("delete from student_details");
            Db.Run("delete from monthly_fees");
            return Site.SignedIn();
        }

        [Fact]
        public void RegisterStudentNumbersTheRowsFromOne()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            Assert.True(site.Alerted("Record saved Successfully"));
            site.Save("student_details.aspx", Mina);
            Assert.True(site.Alerted("Record saved Successfully"));
            // Registration numbers are zero-padded to ten digits. The first save gets 0000000001
            // and the second gets 0000000002.
            DataRow ravi = Db.Row("student_details", "0000000001");
            Assert.Equal("Ravi Das", ravi["stdNm"]);
            Assert.Equal(new DateTime(2026, 4, 5), ravi["applidt"]);
            Assert.Equal("Class 5", ravi["appliedfor"]);
            Assert.Equal(500m, ravi["admissionfeespaid"]);
            Assert.Equal("2026", ravi["yearamtpaid"]);
            Assert.Equal("Mina Roy", Db.Row("student_details", "0000000002")["stdNm"]);
        }

        [Fact]
        public void RegisterStudentRefusesADuplicateAndEmptyNameOrDate()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            // Saving the same data a second time must be refused as a duplicate.
            site.Save("student_details.aspx", Ravi);
            Assert.True(site.Alerted("Registration No. already exist"));
            site.Save("student_details.aspx", "txtstdNm", "", "txtapplidt", "01/06/2026");
            Assert.True(site.Alerted("Fields are mandetory"));
            site.Save("student_details.aspx", "txtstdNm", "Mina Roy", "txtapplidt", "");
            Assert.True(site.Alerted("Fields are mandetory"));
            // The duplicate, the empty name and the empty date all left no row, so only the first
            // Ravi remains.
            Assert.Equal(1, Db.Select("select * from student_details").Rows.Count);
        }

        [Fact]
        public void EditStudentSavesTheChangesAndKeepsTheDates()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            // With one student on file, the edit page's dropdown preselects that student by
            // registration number.
            site.Get("student_detailsedit.aspx");
            Assert.Contains("<option selected=\"selected\" value=\"0000000001\">Ravi Das</option>", site.Html);
            site.Post("ddlstdNm", "0000000001", "btnShow", "Show");
            Assert.Equal("05/04/2026", site.Field("txtapplidt"));
            Assert.Equal("Class 5", site.Field("ddlappliedfor"));
            Assert.Contains("<option selected=\"selected\" value=\"Class 5\">Class 5</option>", site.Html);
            // Only the address changes. Every other field keeps the value Show loaded, so both
            // dates must pass through the form unchanged: 10/11/2026 reads back as 10 November.
            site.Post("txtstdadd", "7 New Road", "btnSave", "Save");
            Assert.True(site.Alerted("Record updated Successfully"));
            DataRow ravi = Db.Row("student_details", "0000000001");
            Assert.Equal("7 New Road", ravi["stdadd"]);
            Assert.Equal(new DateTime(2026, 4, 5), ravi["applidt"]);
            Assert.Equal(new DateTime(2026, 11, 10), ravi["discontdfrm"]);
            Assert.Equal("Class 5", ravi["appliedfor"]);
            Assert.NotEqual(DBNull.Value, ravi["upd_dt"]);
            // Each further save is preceded by Show, so the form holds Ravi's stored values again.
            site.Post("ddlstdNm", "0000000001", "btnShow", "Show");
            site.Post("txtstdadd", "", "btnSave", "Save");
            Assert.True(site.Alerted("Fields are mandetory"));
            site.Post("ddlstdNm", "0000000001", "btnShow", "Show");
            // 31/02/2026 is not a real date, so the update fails. The typed address stays in the
            // form rather than being reset.
            site.Post("txtstdadd", "9 Bad Date Road", "txtapplidt", "31/02/2026", "btnSave", "Save");
            Assert.True(site.Alerted("Record not updated"));
            Assert.Equal("9 Bad Date Road", site.Field("txtstdadd"));
        }

        [Fact]
        public void ShowAndSaveReachTheChosenOfTwoStudentsWithOneName()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            // The second student has the same name, so the dropdown lists "Ravi Das" twice and
            // only the value tells the two apart.
            site.Save("student_details.aspx", "txtstdNm", "Ravi Das", "txtstdadd", "8 Lake View", "txtapplidt", "02/06/2026");
            site.Get("student_detailsedit.aspx");
            // Choosing value 0000000002 must load the second row, not the first row with a
            // matching name.
            site.Post("ddlstdNm", "0000000002", "btnShow", "Show");
            Assert.Equal("8 Lake View", site.Field("txtstdadd"));
            // Saving with no changes must write row 2's own address and date back to row 2.
            site.Post("btnSave", "Save");
            Assert.Equal("8 Lake View", Db.Row("student_details", "0000000002")["stdadd"]);
            Assert.Equal(new DateTime(2026, 6, 2), Db.Row("student_details", "0000000002")["applidt"]);
        }

        [Fact]
        public void ShowNeverKeepsThePreviousStudentsValues()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            site.Save("student_details.aspx", Mina);
            site.Get("student_detailsedit.aspx");
            // Showing Ravi first fills every field. Showing Mina next must clear the fields Mina
            // never had.
            site.Post("ddlstdNm", "0000000001", "btnShow", "Show");
            site.Post("ddlstdNm", "0000000002", "btnShow", "Show");
            Assert.Equal("3 River Lane", site.Field("txtstdadd"));
            foreach (string field in new[] { "txtdiscontdfrm", "ddlappliedfor", "ddlmonthamtpaid", "ddlyearamtpaid" })
                Assert.Equal("", site.Field(field));
            // Saving Mina stores those blank fields as database nulls, not Ravi's values.
            site.Post("btnSave", "Save");
            Assert.True(site.Alerted("Record updated Successfully"));
            DataRow mina = Db.Row("student_details", "0000000002");
            foreach (string column in new[] { "discontdfrm", "appliedfor", "monthamtpaid", "yearamtpaid" })
                Assert.Equal(DBNull.Value, mina[column]);
        }

        [Fact]
        public void MonthlyFeeIsRecordedForTheStudent()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            // The fee form picks the student by registration number. A fractional amount such as
            // 1500.50 must be kept exactly as a decimal.
            site.Save("student_monthly_fees.aspx", "ddlStdNm", "0000000001", "txtmonthlyfeespaiddt", "07/05/2026",
                "ddlmonthamtpaid", "May", "ddlyearamtpaid", "2026", "txtmonthlypaidamt", "1500.50", "txtspecialcontripaidamt", "100");
            Assert.True(site.Alerted("Record saved Successfully"));
            DataRow fee = Db.Row("monthly_fees", "0000000001");
            // The fee row refers to its student by registration number. The name in the fee row
            // comes from the student record, since the form never sent it.
            Assert.Equal("0000000001", fee["slno_stdNm"]);
            Assert.Equal("Ravi Das", fee["stdNm"]);
            Assert.Equal(new DateTime(2026, 5, 7), fee["monthlyfeespaiddt"]);
            Assert.Equal("May", fee["monthamtpaid"]);
            Assert.Equal(1500.50m, fee["monthlypaidamt"]);
            Assert.Equal(100m, fee["specialcontripaidamt"]);
        }

        [Fact]
        public void MonthlyFeeRefusesADuplicateMonthAndBadAmountsOrDate()
        {
            Site site = SignedInWithNoStudents();
            site.Save("student_details.aspx", Ravi);
            string[] may = { "ddlStdNm", "0000000001", "txtmonthlyfeespaiddt", "07/05/2026", "ddlmonthamtpaid", "May",
                "ddlyearamtpaid", "2026", "txtmonthlypaidamt", "1500" };
            site.Save("student_monthly_fees.aspx", may);
            // A second fee for the same student, month and year is refused.
            site.Save("student_monthly_fees.aspx", may);
            Assert.True(site.Alerted("Service No. for this registration already exist"));
            // Each pair is an amount followed by a paid date. A zero, empty or non-numeric amount,
            // or an empty date, must each be refused. June is used so that a refusal cannot come
            // from the duplicate-month check.
            foreach (string[] bad in new[] { new[] { "0", "07/06/2026" }, new[] { "", "07/06/2026" },
                new[] { "abc", "07/06/2026" }, new[] { "1500", "" } })
            {
                site.Save("student_monthly_fees.aspx", "ddlStdNm", "0000000001", "ddlmonthamtpaid", "June",
                    "ddlyearamtpaid", "2026", "txtmonthlypaidamt", bad[0], "txtmonthlyfeespaiddt", bad[1]);
                Assert.True(site.Alerted("Fields are mandetory"));
            }
            // Only the first May fee row was stored.
            Assert.Equal(1, Db.Select("select * from monthly_fees").Rows.Count);
        }
    }
}
