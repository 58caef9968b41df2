namespace dorronia.Account
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserPass;
        protected global::System.Web.UI.WebControls.CheckBox exampleCheck1;
        protected global::System.Web.UI.WebControls.Button cmdLogin;
        protected global::System.Web.UI.WebControls.LinkButton LinkButtonCantLogIn;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
