namespace dorronia
{
    public partial class staff_detailsedit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager_1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span2;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.LinkButton Linkdownload;
        protected global::System.Web.UI.WebControls.LinkButton linkLogout;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.DropDownList ddlNmstaff;
        protected global::System.Web.UI.WebControls.Button btnShow;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConsvData;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtaddress;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.TextBox txtengmntdt;
        protected global::System.Web.UI.WebControls.DropDownList ddlstaffcategory;
        protected global::System.Web.UI.WebControls.TextBox txtjobdetails;
        protected global::System.Web.UI.WebControls.TextBox txtstaffcontctno;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator4;
        protected global::System.Web.UI.WebControls.DropDownList ddlSubject;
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
