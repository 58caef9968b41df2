/*
 * Static helpers shared by the site's pages. They reformat date strings between d/m/y and y-m-d
 * forms and enable or disable Web Forms controls from the values of other controls. They also turn
 * controls into SQL literals, name and copy picture files under the uploadfile folder, and send
 * SMTP mail. State lives in public static fields, which every request in the application shares;
 * ageCalculator and getFinancialYr also write their results into booAge and strFinYear. Most
 * methods swallow exceptions and return an empty string or null, or leave controls as they were,
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Web;
using MySql.Data.MySqlClient;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.UI;

namespace dorronia
{
    static public class clsContant
    {
        /// <summary>
        /// Static, so one connection object is shared by all requests in the application.
        /// </summary>
        static public MySqlConnection objDBcon;

        static public DataTable dtTR;
        static public bool booAge = false;
        static public bool booDate = false;
        static public DataTable dtActionTaken;

        static public string strFinYear = "";
        /// <summary>
        /// Index 0 is January, so a DateTime month m maps to strMnthArr[m - 1].
        /// </summary>
        static public string[] strMnthArr = {
                                              "January","February","March","April","May",
                                              "June","July","August","September","October",
                                              "November","December"};

        static public DataTable dtMemberDetails;
        static public string shgname = "";
        static public string strAWCCODE = "";
        static public int intTempSlNo = 1;

        static public string strMAPID = "AD";

        /// <summary>
        /// Turns d/m/y into y-m-d without padding: "5/1/2023" gives "2023-1-5". Fewer than three
        /// parts or a null input is caught and returns "".
        /// </summary>
        static public string convDate_yyymmdd(string strDate)
        {
            string strConvDt = "";
            try
            {
                string[] strArr = strDate.Split('/');
                strConvDt = strArr[2] + "-" + strArr[1] + "-" + strArr[0];
            }
            catch (Exception)
            { }
            return strConvDt;
        }

        /// <summary>
        /// Tries a dash first, so "25-12-2023" gives "2023-12-25". A string with no dash splits
        /// into one part, and strArr[2] throws, which hands it to the slash attempt.
        /// </summary>
        static public string convDate_yyymmdd2(string strDate)
        {
            string strConvDt = "";
            try
            {
                string[] strArr = strDate.Split('-');
                strConvDt = strArr[2] + "-" + strArr[1] + "-" + strArr[0];
            }
            catch (Exception)
            {
                try
                {
                    string[] strArr = strDate.Split('/');
                    strConvDt = strArr[2] + "-" + strArr[1] + "-" + strArr[0];
                }
                catch (Exception)
                { }
            }
            return strConvDt;
        }

        /// <summary>
        /// With slashes, order is kept and day and month are padded: "5/3/2023" gives "05/03/2023".
        /// With no slash, strArr[1] throws and the dash branch pads and swaps the first two parts:
        /// "5-3-2023" gives "03/05/2023". An exception inside that branch is not caught and reaches
        /// the caller.
        /// </summary>
        static public string convertDate(string strDtValue)
        {
            string strReturnDate;
            try
            {
                string[] strArr = strDtValue.Split('/');
                if (strArr[0].Length == 1)
                {
                    strArr[0] = "0" + strArr[0];
                }
                if (strArr[1].Length == 1)
                {
                    strArr[1] = "0" + strArr[1];
                }
                strReturnDate = strArr[0] + "/" + strArr[1] + "/" + strArr[2];
                return strReturnDate;
            }
            catch (Exception ex)
            {
                string[] strArr = strDtValue.Split('-');
                if (strArr[0].Length == 1)
                {
                    strArr[0] = "0" + strArr[0];
                }
                if (strArr[1].Length == 1)
                {
                    strArr[1] = "0" + strArr[1];
                }
                strReturnDate = strArr[1] + "/" + strArr[0] + "/" + strArr[2];
                return strReturnDate;

            }
        }

        /// <summary>
        /// Same as convertDate, except the slash branch also swaps the first two parts: "5/3/2023"
        /// gives "03/05/2023".
        /// </summary>
        static public string convertDate2(string strDtValue)
        {
            string strReturnDate;
            try
            {
                string[] strArr = strDtValue.Split('/');
                if (strArr[0].Length == 1)
                {
                    strArr[0] = "0" + strArr[0];
                }
                if (strArr[1].Length == 1)
                {
                    strArr[1] = "0" + strArr[1];
                }
                strReturnDate = strArr[1] + "/" + strArr[0] + "/" + strArr[2];
                return strReturnDate;
            }
            catch (Exception ex)
            {
                string[] strArr = strDtValue.Split('-');
                if (strArr[0].Length == 1)
                {
                    strArr[0] = "0" + strArr[0];
                }
                if (strArr[1].Length == 1)
                {
                    strArr[1] = "0" + strArr[1];
                }
                strReturnDate = strArr[1] + "/" + strArr[0] + "/" + strArr[2];
                return strReturnDate;

            }
        }
        static public string convDateFrmDataTable_yyymmdd(DateTime dtDate)
        {
            string strConvDt = "";
            string strTblDt = "";
            // In a custom format '/' stands for the current culture's date separator, so this
            // string may contain a dash. The dash fallback below covers that case; any other
            // separator leaves the result "". 7 March 2023 gives "2023-03-07".
            strTblDt = dtDate.ToString("dd/MM/yyyy");
            try
            {
                string[] strArr = strTblDt.Split('/');
                strConvDt = strArr[2] + "-" + strArr[1] + "-" + strArr[0];
            }
            catch (Exception)
            {
                try
                {
                    string[] strArr = strTblDt.Split('-');
                    strConvDt = strArr[2] + "-" + strArr[1] + "-" + strArr[0];
                }
                catch (Exception)
                { }
            }
            return strConvDt;
        }

        /// <summary>
        /// Both dates are read as d/m/y. If the contact date is less than 390 days after birth, or
        /// not after it at all, the three lists are disabled and reset to their first item.
        /// Otherwise they are left as they are, so this method never enables them. A parse failure
        /// leaves all controls unchanged.
        /// </summary>
        static public void setDdlEnblDsbl(string strContDt, string strDOBDt, DropDownList ddlMVaccine, DropDownList ddlVitaA, DropDownList ddlDeworming)
        {
            try
            {
                string[] strArrContDt = strContDt.Split('/'); string[] strArrDOBDt = strDOBDt.Split('/');
                DateTime dtContDt = new DateTime(int.Parse(strArrContDt[2]), int.Parse(strArrContDt[1]), int.Parse(strArrContDt[0]));
                DateTime dtDOBDt = new DateTime(int.Parse(strArrDOBDt[2]), int.Parse(strArrDOBDt[1]), int.Parse(strArrDOBDt[0]));
                // Also overwrites the shared booAge with this result.
                if (!(ageCalculator(dtContDt, dtDOBDt)))
                {
                    ddlMVaccine.Enabled = false; ddlVitaA.Enabled = false; ddlDeworming.Enabled = false;
                    ddlMVaccine.SelectedIndex = 0; ddlVitaA.SelectedIndex = 0;
                    ddlDeworming.SelectedIndex = 0;

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// True when dtFrom is at least 13 thirty-day months (390 days) after dtTo; false when
        /// dtFrom is not later. The result is also copied to the shared static booAge, but the
        /// value returned is this call's own.
        /// </summary>
        static public bool ageCalculator(DateTime dtFrom, DateTime dtTo)
        {
            bool booResult = false;
            try
            {
                if (dtFrom > dtTo)
                {
                    double dblTotalDays = (dtFrom - dtTo).TotalDays;
                    // Worked example: 400 days gives 13.33 months and true; 389 days gives 12.97
                    // and false.
                    double dblMonths = dblTotalDays / 30;
                    if (dblMonths >= 13)
                    {
                        booResult = true;
                    }
                    else
                    {
                        booResult = false;
                    }
                }
            }
            catch (Exception)
            {
            }
            booAge = booResult;
            return booResult;
        }

        /// <summary>
        /// The text box is enabled only when the selected value equals strmsg and the selection is
        /// not the first item, so the first item acts as "nothing chosen" even if its value
        /// matches. Any other state disables the box and clears its text.
        /// </summary>
        static public void setDisableOnLoad(DropDownList drpSrc, string strmsg, TextBox objTxtBox)
        {
            try
            {
                if (!((drpSrc.SelectedValue == strmsg) && (drpSrc.SelectedIndex != 0)))
                {
                    objTxtBox.Enabled = false; objTxtBox.Text = "";
                }
                else
                {
                    objTxtBox.Enabled = true;
                }
            }
            catch (Exception)
            { }
        }

        static public void setDisableOnLoad_chk(CheckBoxList objCntrlSrcID, string strmsg, TextBox objTxtBox)
        {
            try
            {
                for (int intSlNo = 0; intSlNo < objCntrlSrcID.Items.Count; intSlNo++)
                {
                    // ListItem.ToString returns the item's Text, so the match is on display text.
                    // If no item matches, the text box is not touched; if several match, the last
                    // one decides.
                    if (objCntrlSrcID.Items[intSlNo].ToString() == strmsg)
                    {
                        if (objCntrlSrcID.Items[intSlNo].Selected == true)
                        {
                            objTxtBox.Enabled = true;
                        }
                        else
                        {
                            objTxtBox.Enabled = false; objTxtBox.Text = "";
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        static public void setDisableOnLoad(DropDownList drpSrc, string strmsg, DropDownList drpTar)
        {
            try
            {
                // strmsg holds several allowed values joined by '~'. With "A~B" and "B" selected,
                // pass 0 disables the target and pass 1 enables it and stops. In the end the
                // target is enabled only for a non-empty selection found in the list.
                string[] arry = strmsg.Split('~');
                for (int intArryLoop = 0; intArryLoop < arry.Length; intArryLoop++)
                {
                    if ((drpSrc.SelectedValue != arry[intArryLoop]) || (drpSrc.SelectedValue == ""))
                    {
                        drpTar.Enabled = false;
                    }
                    else if (drpSrc.SelectedValue == arry[intArryLoop])
                    {
                        drpTar.Enabled = true;
                        break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        static public void setDisbCntrlOnLoad(TextBox objTextBox, DropDownList objDrpDwnList)
        {
            try
            {
                // The && skips parsing when the text is empty, which disables the list. A number
                // up to 7, including a negative one, enables it. Non-numeric text throws in
                // int.Parse and leaves the list's state unchanged.
                if (!((objTextBox.Text != "") && (int.Parse(objTextBox.Text) <= 7)))
                {
                    objDrpDwnList.Enabled = false;
                }
                else
                {
                    objDrpDwnList.Enabled = true;
                }
            }
            catch (Exception)
            { }
        }

        static public string convDate_dmy(DateTime dtDate)
        {
            string strDate = "";
            string strDayIn2Digit = "00", strMonthIn2Digit = "00";

            try
            {
                // Pads by cutting "00" to 2 minus the digit count: day 5 takes "0" and gives "05",
                // day 25 takes "" and gives "25". 5 March 2023 becomes "05/03/2023".
                strDate = strDayIn2Digit.Substring(0, strDayIn2Digit.Length - dtDate.Day.ToString().Length)
                        + dtDate.Day.ToString() + "/" +

                        strMonthIn2Digit.Substring(0, strMonthIn2Digit.Length - dtDate.Month.ToString().Length)
                        + dtDate.Month.ToString() + "/" + dtDate.Year.ToString();
            }
            catch (Exception)
            { }
            return strDate;
        }

        /// <summary>
        /// Gives a picture a sequence name for its object code and copies the uploaded file under
        /// that name. If two rows for the code already have a pic_code, the new name is code_3. The
        /// update is not checked, so the copy runs even if no row matched. A null connection makes
        /// the select fail and return null, which ends the method early.
        /// </summary>
        static public void setPicName(string strPicFileNm, string strChldId)
        {
            MySqlConnection objConn = null;
            try
            {
                DataTransaction objDT;
                objDT = new DataTransaction();
                // A connection of this call's own: one connection cannot serve two requests at once.
                objConn = objDT.CreateDbConnections();
                DataTable dtPic = objDT.SelectDataTable("select obj_code, pic_code from survey_details where obj_code = '" + MySqlHelper.EscapeString(strChldId) + "' AND pic_code IS NOT NULL", objConn);
                if (dtPic == null) return;

                string strPicNm = "";
                if (dtPic.Rows.Count == 0)
                {
                    strPicNm = strChldId + "_1";
                }
                else
                {
                    strPicNm = strChldId + "_" + (dtPic.Rows.Count + 1).ToString();
                }

                objDT.executeNonSelectSQL("update survey_details set pic_code = '" + MySqlHelper.EscapeString(strPicNm) + "' where obj_code = '" + MySqlHelper.EscapeString(strChldId) + "' and file_name='" + MySqlHelper.EscapeString(strPicFileNm) + "'", objConn);

                if (File.Exists(HttpContext.Current.Server.MapPath("~") + "\\uploadfile\\" + strPicFileNm + ".jpg"))
                {
                    // Copy without overwrite throws if the target name already exists; the empty
                    // catch swallows it and finally still closes the connection.
                    File.Copy(HttpContext.Current.Server.MapPath("~") + "\\uploadfile\\" + strPicFileNm + ".jpg", HttpContext.Current.Server.MapPath("~") + "\\uploadfile\\" + strPicNm + ".jpg");
                }
            }
            catch (Exception)
            {}         
            finally
            {
                if (objConn != null) objConn.Close();
            }
        }
        /// <summary>
        /// Performs no rotation: it reads the whole file into memory, closes it, and builds the
        /// image from that byte copy. As a result the file is not held open by the returned image.
        /// The MemoryStream stays undisposed, since Image.FromStream needs its stream for the
        /// image's lifetime. A missing file throws to the caller, because nothing here catches it.
        /// </summary>
        static public System.Drawing.Image getImageRotate(string fileName)
        {
            System.Drawing.Image objCapImage = null;
             using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
                fs.Close();
                objCapImage = System.Drawing.Image.FromStream(new MemoryStream(data));
               data = null;
            }

            GC.Collect();

            return objCapImage;
        }

        /// <summary>
        /// Financial year runs April to March: March 2023 gives "2022-2023", April 2023 gives
        /// "2023-2024". The result is also copied to the shared static strFinYear.
        /// </summary>
        static public string getFinancialYr(DateTime dtDate)
        {
            string strYear = "";
            try
            {
                if (dtDate.Month < 4)
                {
                    strYear = (dtDate.Year - 1) + "-" + dtDate.Year;
                }
                else if (dtDate.Month >= 4)
                {
                    strYear = dtDate.Year + "-" + (dtDate.Year + 1);
                }
            }
            catch (Exception) { }
            strFinYear = strYear;
            return strYear;
        }

        /// <summary>
        /// DataView.ToTable(true, column) builds a new table with only that column and one row per
        /// distinct value. It takes rows through the default view, so any RowFilter or Sort already
        /// set on it applies. A null table or an unknown column name returns null.
        /// </summary>
        static public DataTable GetUniqueValues(DataTable dtSourceTbl, string strFilterField)
        {
            DataTable objDT;
            try
            {
                // table view 
                DataView objDV = dtSourceTbl.DefaultView;
                bool booDist = true;

                objDT = objDV.ToTable(booDist, strFilterField);
                // Now convert the dataview to a new datatable
            }
            catch (Exception)
            {
                objDT = null;

            }
            return objDT;

        }

        /// <summary>
        /// Sends an HTML message from a fixed sender address through the host named by the
        /// "SmtpServer" app setting on port 587. toList may hold several comma-separated addresses,
        /// and CC is added only when non-empty. The returned text is the only outcome signal: a
        /// success sentence, or the exception message followed directly by "Problem occured.", with
        /// no space between.
        /// </summary>
        public static string sendMail(string toList, string from, string ccList, string subject, string body)
        {

            System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
            System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient();
            string strMailMsg=string.Empty;
            try
            {
                System.Net.Mail.MailAddress fromAddress = new System.Net.Mail.MailAddress("notifications@mailhost.example");
               
                message.From = fromAddress;
                message.To.Add(toList);
                if (ccList != null && ccList != string.Empty)
                    message.CC.Add(ccList);
                message.Subject = subject;
                message.IsBodyHtml = true;
                message.Body = body; smtpClient.Host = System.Web.Configuration.WebConfigurationManager.AppSettings["SmtpServer"];  smtpClient.Port = 587;
                 smtpClient.Credentials = new System.Net.NetworkCredential("notifications@mailhost.example", "<SMTP_PASSWORD>");
                smtpClient.Send(message);
                strMailMsg = "Mail send successfully.";
            }

            catch (Exception ex)
            {
                // E.g. "Failure sending mail." becomes "Failure sending mail.Problem occured.".
                strMailMsg = ex.Message + "Problem occured.";
            }
            return strMailMsg;
        }

        /// <summary>
        /// Behaves like sendMail plus one file attachment. The message and client are disposed
        /// whether or not sending succeeds.
        /// </summary>
        public static string sendMailWithAttachment(string toList, string from, string ccList, string subject, string body, string PathToAttachment)
        {
            System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
            System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient();
            string strMailMsg = string.Empty;
            try
            {

                System.Net.Mail.MailAddress fromAddress = new System.Net.Mail.MailAddress("notifications@mailhost.example");

                message.From = fromAddress;
                message.To.Add(toList);
                if (ccList != null && ccList != string.Empty)
                    message.CC.Add(ccList);
                message.Subject = subject;
                message.IsBodyHtml = true;
                message.Body = body; smtpClient.Host = System.Web.Configuration.WebConfigurationManager.AppSettings["SmtpServer"];  smtpClient.Port = 587; 
                // The Attachment constructor opens the file at once, so a bad path is reported in
                // the returned text before any send is tried.
                message.Attachments.Add(new System.Net.Mail.Attachment(PathToAttachment));
                //PathToAttachment : the Location of attachment
                smtpClient.Credentials = new System.Net.NetworkCredential("notifications@mailhost.example", "<SMTP_PASSWORD>");

                smtpClient.Send(message);
                strMailMsg = "Mail send successfully.";
            }

            catch (Exception ex)
            {
                strMailMsg = ex.Message + "Problem occured.";
            }
            finally
            {
                // Disposing the message closes the attached file.
                message.Dispose(); smtpClient.Dispose();
            }
            return strMailMsg;
        }

        /// <summary>
        /// Turns a control's content into a SQL literal for building statements: escaped text in
        /// single quotes, or the unquoted word null when nothing is entered. Dispatch is on the
        /// exact runtime type name, so a subclass or any other control returns "", and a null
        /// control is caught and also gives "".
        /// </summary>
        static public string getControlVal(System.Web.UI.Control objCtrl)
        {
            string strCtrlTyp = "", strCtrlVal = "";
            try
            {
                strCtrlTyp = objCtrl.GetType().Name;
                if (strCtrlTyp == "TextBox")
                {


                    if (((TextBox)objCtrl).Text == "")
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        strCtrlVal = "'" + MySqlHelper.EscapeString(((TextBox)objCtrl).Text) + "'";
                    }
                }
                else if (strCtrlTyp == "Label")
                {
                    if ((((Label)objCtrl).Text == ""))
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        strCtrlVal = "'" + MySqlHelper.EscapeString(((Label)objCtrl).Text) + "'";
                    }
                }
                else if (strCtrlTyp == "DropDownList")
                {
                    // Index 0 counts as no selection, so it gives null even if that item has a
                    // value.
                    if ((((DropDownList)objCtrl).SelectedIndex == 0))
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        strCtrlVal = "'" + MySqlHelper.EscapeString(((DropDownList)objCtrl).SelectedValue.Trim()) + "'";
                    }
                }
                else if (strCtrlTyp == "CheckBoxList")
                {
                    if ((((CheckBoxList)objCtrl).SelectedValue == ""))
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        // Joins the Text of each selected item with '~'; "Fever" and "Cough" give
                        // 'Fever~Cough'. getControlValChk joins Value instead.
                        for (int intLoop = 0; intLoop < ((CheckBoxList)objCtrl).Items.Count; intLoop++)
                        {
                            if (((CheckBoxList)objCtrl).Items[intLoop].Selected)
                            {
                                strCtrlVal = strCtrlVal + ((CheckBoxList)objCtrl).Items[intLoop].Text + "~";
                            }
                        }
                        // SelectedValue was non-empty, so at least one item was selected and a '~'
                        // exists; the substring drops the trailing one.
                        strCtrlVal = "'" + MySqlHelper.EscapeString(strCtrlVal.Substring(0, strCtrlVal.LastIndexOf('~'))) + "'";
                    }
                }
                else if (strCtrlTyp == "RadioButtonList")
                {
                    if ((((RadioButtonList)objCtrl).SelectedValue == ""))
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        // ListControl.Text returns the selected value, not the item's display
                        // text.
                        strCtrlVal = "'" + MySqlHelper.EscapeString(((RadioButtonList)objCtrl).Text) + "'";
                    }
                }
            }
            catch (Exception ex)
            { }
            return strCtrlVal;
        }

        /// <summary>
        /// Same as the CheckBoxList branch of getControlVal, but joins item Values; every other
        /// control type returns "".
        /// </summary>
        static public string getControlValChk(System.Web.UI.Control objCtrl)
        {
            string strCtrlTyp = "", strCtrlVal = "";
            try
            {
                strCtrlTyp = objCtrl.GetType().Name;
                if (strCtrlTyp == "CheckBoxList")
                {
                    if ((((CheckBoxList)objCtrl).SelectedValue == ""))
                    {
                        strCtrlVal = "null";
                        return strCtrlVal;
                    }
                    else
                    {
                        for (int intLoop = 0; intLoop < ((CheckBoxList)objCtrl).Items.Count; intLoop++)
                        {
                            if (((CheckBoxList)objCtrl).Items[intLoop].Selected)
                            {
                                strCtrlVal = strCtrlVal + ((CheckBoxList)objCtrl).Items[intLoop].Value + "~";
                            }
                        }
                        strCtrlVal = "'" + MySqlHelper.EscapeString(strCtrlVal.Substring(0, strCtrlVal.LastIndexOf('~'))) + "'";
                    }
                }
            }
            catch (Exception ex)
            { }
            return strCtrlVal;
        }

        /// <summary>
        /// Scans rows in order and copies the first existing uploadfile\&lt;file_name&gt;.jpg to
        /// uploadfile\&lt;strCurFile&gt;.jpg, overwriting it, then stops. If no file exists,
        /// nothing happens. A table without a file_name column throws, and the exception is
        /// swallowed.
        /// </summary>
        static public void preparePictureFileNm(DataTable objDataTable, string strCurFile)
        {
            try
            {
                if (strCurFile == "") return;

                string strFileLoc = "\\uploadfile\\";

                for (int intPicLoop = 0; intPicLoop < objDataTable.Rows.Count; intPicLoop++)
                {
                    string strPicFileNm = objDataTable.Rows[intPicLoop]["file_name"].ToString();
                    if (File.Exists(HttpContext.Current.Server.MapPath("~") + strFileLoc + strPicFileNm + ".jpg"))
                    {
                        File.Copy(HttpContext.Current.Server.MapPath("~") + strFileLoc + strPicFileNm + ".jpg", HttpContext.Current.Server.MapPath("~") + strFileLoc + strCurFile + ".jpg", true);
                        break;
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        static public bool IsOdd(int value)
        {
            // C# remainder keeps the dividend's sign: -3 % 2 is -1, which is non-zero, so negative
            // odd numbers also return true.
            return value % 2 != 0;
        }
    }
}
