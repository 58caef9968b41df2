/*
 * Code-behind for a page with a label and many anchors; its load and login-click handlers are
 * empty, so a postback changes nothing on the server.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dorronia
{
    public partial class _default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void cmdLogin_Click(object sender, EventArgs e)
        {

        }
    }
}
