/*
 * Calls the static helpers of clsContant directly, without the site. It covers: date conversions
 * between day-first, year-first and month-first strings, the April-start financial year, the age
 * rule behind three drop-downs, enabling controls by a selected value, turning control values into
 * SQL literals, unique column values, parity, mail and image loading. List builds the DropDownList
 * that most control tests start from. The mail test checks both the returned text and the sent
 * message, which it finds through Site.Mail.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI.WebControls;
using Xunit;

namespace dorronia.Tests
{
    public class ContantTests
    {
        /// <summary>
        /// Items are added by text, and the selected index is set after they exist, so it must lie
        /// within the list.
        /// </summary>
        static DropDownList List(int selected, params string[] items)
        {
            var list = new DropDownList();
            foreach (string item in items) list.Items.Add(item);
            list.SelectedIndex = selected;
            return list;
        }

        [Fact]
        public void DatesConvertBetweenTheFormsThePagesUse()
        {
            // convDate_yyymmdd reads day/month/year, so "05/04/2023" becomes "2023-04-05". Input
            // without three parts, such as "2023", gives an empty string.
            Assert.Equal("2023-04-05", clsContant.convDate_yyymmdd("05/04/2023"));
            Assert.Equal("", clsContant.convDate_yyymmdd("2023"));
            Assert.Equal("2023-04-05", clsContant.convDate_yyymmdd2("05-04-2023"));
            Assert.Equal("2023-04-05", clsContant.convDate_yyymmdd2("05/04/2023"));
            // convertDate keeps a slash date day-first and pads it ("5/4/2023" to "05/04/2023"),
            // but swaps a dash date to month-first ("04/05/2023"). convertDate2 gives month-first
            // for both separators.
            Assert.Equal("05/04/2023", clsContant.convertDate("5/4/2023"));
            Assert.Equal("04/05/2023", clsContant.convertDate("5-4-2023"));
            Assert.Equal("04/05/2023", clsContant.convertDate2("5/4/2023"));
            Assert.Equal("04/05/2023", clsContant.convertDate2("5-4-2023"));
            Assert.Equal("2023-04-05", clsContant.convDateFrmDataTable_yyymmdd(new DateTime(2023, 4, 5)));
            Assert.Equal("05/04/2023", clsContant.convDate_dmy(new DateTime(2023, 4, 5)));
        }

        [Fact]
        public void FinancialYearRunsFromApril()
        {
            // 31 March 2023 still falls in 2022-2023, and 1 April 2023 starts 2023-2024.
            Assert.Equal("2022-2023", clsContant.getFinancialYr(new DateTime(2023, 3, 31)));
            Assert.Equal("2023-2024", clsContant.getFinancialYr(new DateTime(2023, 4, 1)));
        }

        [Fact]
        public void AgeIsThirteenThirtyDayMonthsAndNeverCarriesOver()
        {
            var birth = new DateTime(2023, 1, 1);
            // 390 days is 13 × 30. Exactly 390 days passes; 389 days and a date before birth both
            // fail.
            Assert.True(clsContant.ageCalculator(birth.AddDays(390), birth));
            Assert.False(clsContant.ageCalculator(birth.AddDays(-1), birth));
            Assert.False(clsContant.ageCalculator(birth.AddDays(389), birth));

            // All three lists start with "Yes" selected (index 1).
            DropDownList a = List(1, "", "Yes"), b = List(1, "", "Yes"), c = List(1, "", "Yes");
            // Dates are dd/MM/yyyy strings. 26 January 2024 is 365 + 25 = 390 days after 1 January
            // 2023, so all three lists are enabled.
            clsContant.setDdlEnblDsbl("26/01/2024", "01/01/2023", a, b, c);
            Assert.True(a.Enabled && b.Enabled && c.Enabled);
            // 1 June 2023 is 151 days after birth, so the lists are disabled and reset to the
            // blank item. The earlier "Yes" is not kept.
            clsContant.setDdlEnblDsbl("01/06/2023", "01/01/2023", a, b, c);
            Assert.False(a.Enabled || b.Enabled || c.Enabled);
            Assert.Equal(0, a.SelectedIndex + b.SelectedIndex + c.SelectedIndex);
        }

        [Fact]
        public void ControlsAreEnabledOnlyForTheirValue()
        {
            var box = new TextBox { Text = "note" };
            // The text box is enabled only while the list's selected text equals the given value.
            // Otherwise it is disabled and its text is cleared.
            clsContant.setDisableOnLoad(List(1, "", "Other"), "Other", box);
            Assert.True(box.Enabled);
            clsContant.setDisableOnLoad(List(0, "Other", "None"), "Other", box);
            Assert.False(box.Enabled);
            Assert.Equal("", box.Text);

            DropDownList target = List(0, "");
            // "A~B" separates several accepted values with a tilde. Selecting "B" (index 2)
            // enables the target, and "C" does not.
            clsContant.setDisableOnLoad(List(2, "", "A", "B"), "A~B", target);
            Assert.True(target.Enabled);
            clsContant.setDisableOnLoad(List(1, "", "C"), "A~B", target);
            Assert.False(target.Enabled);

            var checks = new CheckBoxList();
            checks.Items.Add("Other");
            box = new TextBox { Text = "note", Enabled = false };
            checks.Items[0].Selected = true;
            // The CheckBoxList version enables the box while the item with that text is checked.
            clsContant.setDisableOnLoad_chk(checks, "Other", box);
            Assert.True(box.Enabled);
            checks.Items[0].Selected = false;
            clsContant.setDisableOnLoad_chk(checks, "Other", box);
            Assert.False(box.Enabled);
            Assert.Equal("", box.Text);

            // The text "7" enables the target, while "8" and the non-number "x" disable it.
            clsContant.setDisbCntrlOnLoad(new TextBox { Text = "7" }, target);
            Assert.True(target.Enabled);
            clsContant.setDisbCntrlOnLoad(new TextBox { Text = "8" }, target);
            Assert.False(target.Enabled);
            clsContant.setDisbCntrlOnLoad(new TextBox { Text = "x" }, target);
            Assert.False(target.Enabled);
        }

        [Fact]
        public void ControlValuesBecomeSqlLiterals()
        {
            // A single quote is escaped with a backslash and the text is wrapped in quotes. Empty
            // text gives the bare word null, so the result can be joined straight into SQL.
            Assert.Equal("'O\\'Neil'", clsContant.getControlVal(new TextBox { Text = "O'Neil" }));
            Assert.Equal("null", clsContant.getControlVal(new TextBox()));
            Assert.Equal("'Ravi'", clsContant.getControlVal(new Label { Text = "Ravi" }));
            Assert.Equal("null", clsContant.getControlVal(new Label()));
            // Index 0 is the blank item and counts as no value.
            Assert.Equal("null", clsContant.getControlVal(List(0, "", "May")));
            Assert.Equal("'May'", clsContant.getControlVal(List(1, "", "May")));

            var checks = new CheckBoxList();
            checks.Items.Add(new ListItem("Red", "1"));
            checks.Items.Add(new ListItem("Blue", "2"));
            checks.Items.Add(new ListItem("Green", "3"));
            // getControlVal joins the texts of the checked items with "~", and getControlValChk
            // joins their values. With nothing checked, both give null.
            Assert.Equal("null", clsContant.getControlVal(checks));
            Assert.Equal("null", clsContant.getControlValChk(checks));
            checks.Items[0].Selected = checks.Items[2].Selected = true;
            Assert.Equal("'Red~Green'", clsContant.getControlVal(checks));
            Assert.Equal("'1~3'", clsContant.getControlValChk(checks));

            var radios = new RadioButtonList();
            radios.Items.Add("Yes");
            Assert.Equal("null", clsContant.getControlVal(radios));
            radios.SelectedIndex = 0;
            Assert.Equal("'Yes'", clsContant.getControlVal(radios));
            // A control type the helper does not handle gives an empty string, not "null".
            Assert.Equal("", clsContant.getControlVal(new Button()));
        }

        [Fact]
        public void UniqueValuesAndOddNumbers()
        {
            var table = new DataTable();
            table.Columns.Add("month");
            foreach (string month in new[] { "May", "June", "May" }) table.Rows.Add(month);
            // One row per distinct value: May, June, May gives 2 rows. An unknown column gives
            // null.
            DataTable unique = clsContant.GetUniqueValues(table, "month");
            Assert.Equal(2, unique.Rows.Count);
            Assert.Null(clsContant.GetUniqueValues(table, "year"));
            // -3 counts as odd, so negative numbers are handled.
            Assert.True(clsContant.IsOdd(-3));
            Assert.False(clsContant.IsOdd(4));
        }

        [Fact]
        public void MailGoesToTheConfiguredServer()
        {
            // The random subject lets the mail log search find this run's message.
            string subject = "Fees " + Guid.NewGuid().ToString("N");
            Assert.Equal("Mail send successfully.", clsContant.sendMail("office@school.example", "", "head@school.example",
                subject, "<b>Paid</b>"));
            // Substring(5) strips "Fees " so the file name carries only the random part.
            string attachment = Path.Combine(Path.GetTempPath(), "fees-" + subject.Substring(5) + ".csv");
            File.WriteAllText(attachment, "slno,\r\n");
            Assert.Equal("Mail send successfully.", clsContant.sendMailWithAttachment("office@school.example", "", "",
                subject + " attached", "<b>List</b>", attachment));
            // A missing attachment file makes the helper return text ending in "Problem occured."
            // instead of throwing.
            Assert.EndsWith("Problem occured.", clsContant.sendMailWithAttachment("office@school.example", "", "",
                subject, "body", attachment + ".missing"));
            File.Delete(attachment);

            // The trailing quote stops this search from matching the second mail, whose subject
            // goes on with " attached".
            string message = Site.Mail("Subject: " + subject + "'");
            Assert.Contains("To: office@school.example", message);
            Assert.Contains("Cc: head@school.example", message);
            Assert.Contains("text/html", message);
            Assert.Contains("<b>Paid</b>", message);
            Assert.Contains("filename=" + Path.GetFileName(attachment), Site.Mail("Subject: " + subject + " attached"));
        }

        [Fact]
        public void ImageIsReadIntoMemory()
        {
            string file = Path.Combine(Path.GetTempPath(), "picture-" + Guid.NewGuid().ToString("N") + ".png");
            // The file is deleted before the size is checked, so the returned image must not
            // depend on the file still existing.
            using (var bitmap = new Bitmap(3, 2)) bitmap.Save(file, ImageFormat.Png);
            System.Drawing.Image image = clsContant.getImageRotate(file);
            File.Delete(file);
            Assert.Equal(new Size(3, 2), image.Size);
        }
    }
}
