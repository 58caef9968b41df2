/*
 * Code-behind for a page with one server form; its load handler is empty, so no server code runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace dorronia.Account
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
