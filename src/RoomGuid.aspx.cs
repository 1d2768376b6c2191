/*
 * A page whose Page_Load is empty, so it runs no access or login check and binds no data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class manage_Room_RoomGuid : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm formGuide;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
