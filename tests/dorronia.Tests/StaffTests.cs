/*
 * Drives the staff registration, staff edit and remuneration screens through a signed-in Site and
 * checks the saved rows with Db. SignedInWithNoStaff empties staff_details and
 * remuneration_details first, so slno values run from 0000000001 in the order rows are saved. The
 * tests cover numbering, required fields and duplicate refusal, editing through Show then Save,
 * and that Show replaces every field with the chosen record. They also check that remuneration
 * rows are linked to a staff member.
 */
using System;
using System.Data;
using Xunit;

namespace dorronia.Tests
{
    public class StaffTests
    {
        /// <summary>
        /// Name/value pairs for Site.Save. Anita fills every field and Bikash only the essentials.
        /// Dates are day-first, and drop-downs are given by option value.
        /// </summary>
        static readonly string[] Anita = { "txtNmstaff", "Anita Bora", "txtaddress", "4 College Road", "txtengmntdt", "05/04/2026",
            "ddlstaffcategory", "Teaching", "txtjobdetails", "Class teacher", "txtstaffcontctno", "9876500002", "ddlSubject", "Science" };
        static readonly string[] Bikash = { "txtNmstaff", "Bikash Kalita", "txtaddress", "9 Market Street", "txtengmntdt", "01/06/2026" };

        static Site SignedInWithNoStaff()
        {
            Db.Run("delete from staff_details");
            Db.Run("delete from remuneration_details");
            return Site.SignedIn();
        }

        [Fact]
        public void RegisterStaffNumbersTheRowsFromOne()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            Assert.True(site.Alerted("Record saved Successfully"));
            site.Save("staff_details.aspx", Bikash);
            Assert.True(site.Alerted("Record saved Successfully"));
            DataRow anita = Db.Row("staff_details", "0000000001");
            Assert.Equal("Anita Bora", anita["Nmstaff"]);
            // "05/04/2026" is stored as 5 April 2026, so the date is read day-first.
            Assert.Equal(new DateTime(2026, 4, 5), anita["engmntdt"]);
            Assert.Equal("Teaching", anita["staffcategory"]);
            Assert.Equal("Science", anita["Subject"]);
            Assert.Equal("9876500002", anita["staffcontctno"]);
            Assert.Equal("Bikash Kalita", Db.Row("staff_details", "0000000002")["Nmstaff"]);
        }

        [Fact]
        public void RegisterStaffRefusesADuplicateAndEmptyNameOrDate()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            // Saving identical details a second time is refused. Together with the two
            // missing-field attempts, the table ends with one row.
            site.Save("staff_details.aspx", Anita);
            Assert.True(site.Alerted("Registration No. already exist"));
            site.Save("staff_details.aspx", "txtNmstaff", "", "txtengmntdt", "01/06/2026");
            Assert.True(site.Alerted("Fields are mandetory"));
            site.Save("staff_details.aspx", "txtNmstaff", "Bikash Kalita", "txtengmntdt", "");
            Assert.True(site.Alerted("Fields are mandetory"));
            Assert.Equal(1, Db.Select("select * from staff_details").Rows.Count);
        }

        [Fact]
        public void EditStaffSavesTheChangesAndKeepsTheDate()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            site.Get("staff_detailsedit.aspx");
            // The edit screen's staff list uses slno as the value and the name as the text, and
            // the first entry is selected.
            Assert.Contains("<option selected=\"selected\" value=\"0000000001\">Anita Bora</option>", site.Html);
            site.Post("ddlNmstaff", "0000000001", "btnShow", "Show");
            Assert.Equal("05/04/2026", site.Field("txtengmntdt"));
            Assert.Equal("Science", site.Field("ddlSubject"));
            Assert.Contains("<option selected=\"selected\" value=\"Teaching\">Teaching</option>", site.Html);
            Assert.Contains("<option selected=\"selected\" value=\"Science\">Science</option>", site.Html);
            // Post resends the fields loaded by Show, changing only jobdetails. That is why the
            // date and category must come back unchanged and upd_dt gets set.
            site.Post("txtjobdetails", "Head teacher", "btnSave", "Save");
            Assert.True(site.Alerted("Record updated Successfully"));
            DataRow anita = Db.Row("staff_details", "0000000001");
            Assert.Equal("Head teacher", anita["jobdetails"]);
            Assert.Equal(new DateTime(2026, 4, 5), anita["engmntdt"]);
            Assert.Equal("Teaching", anita["staffcategory"]);
            Assert.NotEqual(DBNull.Value, anita["upd_dt"]);
        }

        [Fact]
        public void ShowNeverKeepsThePreviousStaffMembersValues()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            site.Save("staff_details.aspx", Bikash);
            site.Get("staff_detailsedit.aspx");
            site.Post("ddlNmstaff", "0000000001", "btnShow", "Show");
            // Bikash has no contact number, category or subject, so Show must clear Anita's values
            // instead of keeping them.
            site.Post("ddlNmstaff", "0000000002", "btnShow", "Show");
            Assert.Equal("9 Market Street", site.Field("txtaddress"));
            foreach (string field in new[] { "txtstaffcontctno", "ddlstaffcategory", "ddlSubject" })
                Assert.Equal("", site.Field(field));
            // Saving those blank fields must store nulls, not empty strings.
            site.Post("btnSave", "Save");
            Assert.True(site.Alerted("Record updated Successfully"));
            DataRow bikash = Db.Row("staff_details", "0000000002");
            foreach (string column in new[] { "staffcontctno", "staffcategory", "Subject" })
                Assert.Equal(DBNull.Value, bikash[column]);
        }

        [Fact]
        public void ShowReachesTheChosenOfTwoStaffWithOneName()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            // A second staff member with the same name gets slno 0000000002, so Show must pick the
            // record by slno, not by name.
            site.Save("staff_details.aspx", "txtNmstaff", "Anita Bora", "txtaddress", "2 Temple Road", "txtengmntdt", "01/06/2026",
                "txtstaffcontctno", "9876500003");
            site.Get("staff_detailsedit.aspx");
            site.Post("ddlNmstaff", "0000000002", "btnShow", "Show");
            Assert.Equal("2 Temple Road", site.Field("txtaddress"));
            Assert.Equal("9876500003", site.Field("txtstaffcontctno"));
        }

        [Fact]
        public void RemunerationIsRecordedForTheStaffMember()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            // ddlNmstaff carries the slno. The saved row must hold both that id and the staff
            // member's name.
            site.Save("remuneration_details.aspx", "ddlNmstaff", "0000000001", "txtremuneration", "25000", "txtremunerationdt", "30/04/2026",
                "ddlmonthamtpaid", "April", "ddlyearamtpaid", "2026", "ddlmodeofpayment", "Bank Transfer", "txttransactionno", "TXN123");
            Assert.True(site.Alerted("Record saved Successfully"));
            DataRow pay = Db.Row("remuneration_details", "0000000001");
            Assert.Equal("0000000001", pay["id_Nmstaff"]);
            Assert.Equal("Anita Bora", pay["Nmstaff"]);
            Assert.Equal(25000m, pay["remuneration"]);
            Assert.Equal(new DateTime(2026, 4, 30), pay["remunerationdt"]);
            Assert.Equal("April", pay["monthamtpaid"]);
            Assert.Equal("2026", pay["yearamtpaid"]);
            Assert.Equal("Bank Transfer", pay["modeofpayment"]);
            Assert.Equal("TXN123", pay["transactionno"]);
        }

        [Fact]
        public void RemunerationRefusesADuplicateMonthAndBadAmountsOrDate()
        {
            Site site = SignedInWithNoStaff();
            site.Save("staff_details.aspx", Anita);
            string[] april = { "ddlNmstaff", "0000000001", "txtremuneration", "25000", "txtremunerationdt", "30/04/2026",
                "ddlmonthamtpaid", "April", "ddlyearamtpaid", "2026" };
            site.Save("remuneration_details.aspx", april);
            site.Save("remuneration_details.aspx", april);
            // A second payment for the same staff member, month and year is refused.
            Assert.True(site.Alerted("Service No. for this registration already exist"));
            // Each pair is an amount and a date: zero, empty, non-numeric, then an empty date. May
            // is used so that only the bad value, not a duplicate month, causes the refusal.
            foreach (string[] bad in new[] { new[] { "0", "31/05/2026" }, new[] { "", "31/05/2026" },
                new[] { "abc", "31/05/2026" }, new[] { "25000", "" } })
            {
                site.Save("remuneration_details.aspx", "ddlNmstaff", "0000000001", "ddlmonthamtpaid", "May",
                    "ddlyearamtpaid", "2026", "txtremuneration", bad[0], "txtremunerationdt", bad[1]);
                Assert.True(site.Alerted("Fields are mandetory"));
            }
            // Only the first April payment remains.
            Assert.Equal(1, Db.Select("select * from remuneration_details").Rows.Count);
        }
    }
}
