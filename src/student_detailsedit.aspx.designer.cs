namespace dorronia
{
    public partial class student_detailsedit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager_1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span2;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.LinkButton Linkdownload;
        protected global::System.Web.UI.WebControls.LinkButton linkLogout;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.DropDownList ddlstdNm;
        protected global::System.Web.UI.WebControls.Button btnShow;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConsvData;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtstdadd;
        protected global::System.Web.UI.WebControls.TextBox txtvillage;
        protected global::System.Web.UI.WebControls.TextBox txtgrmpnch;
        protected global::System.Web.UI.WebControls.TextBox txtcontnum;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1011;
        protected global::System.Web.UI.WebControls.TextBox txtapplidt;
        protected global::System.Web.UI.WebControls.DropDownList ddlappliedfor;
        protected global::System.Web.UI.WebControls.TextBox txtadmissionfeespaid;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlmonthamtpaid;
        protected global::System.Web.UI.WebControls.DropDownList ddlyearamtpaid;
        protected global::System.Web.UI.WebControls.TextBox txtmonthlypaidamt;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtspecialcontripaidmt;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtdiscontdfrm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden5;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden6;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden7;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden8;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidden4;
    }
}
