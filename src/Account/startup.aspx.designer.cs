namespace dorronia.Account
{
    public partial class startup
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
