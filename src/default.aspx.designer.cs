namespace dorronia
{
    public partial class _default
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A17;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A14;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A19;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A7;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A5;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A20;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A8;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A21;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A10;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A4;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A22;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A11;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A6;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A23;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A13;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A9;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A24;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A15;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A12;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A25;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A16;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A18;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A26;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A27;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A28;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A29;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A30;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA31;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA32;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA33;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA34;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA35;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA36;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA37;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA38;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA39;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA40;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA41;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA99;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA42;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA43;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA45;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA46;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA47;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA48;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor AA49;
    }
}
