/*
 * Lists room item categories ten per page, with first, previous, next and last links and a page
 * drop-down. Page_Load runs the access checks, performs any delete requested in the query string,
 * then reloads all rows and hands them to Page_list sorted by id descending. Button3_Click deletes
 * each posted item id and reloads the page through a script redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class manage_Room_ClassManage : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected CheckBox Checkall;
    protected Repeater Repeater1;
    protected Label Allnum;
    protected Label Toppage;
    protected Label Nextpage;
    protected Label Downpage;
    protected Label Endpage;
    protected Label Nowpage;
    protected Label PageSize;
    protected Label pagess;
    protected DropDownList DropDownList1;
    protected Button Button3;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        EvreTix.Common.function.AccessRulo();
        EvreTix.BLL.B_Admin badmin = new EvreTix.BLL.B_Admin();
        badmin.CheckIsLogin();

        int id;
        // Any menu value triggers the delete, and only the id parameter chooses the record.
        if (Request.QueryString["menu"] != null)
        {
            id = EvreTix.Common.DataConverter.CLng(Request.QueryString["id"]);
            dll.DeleteByGroupID(id);
        }

        // On a postback this runs before Button3_Click, so the rows bound here still include the
        // ones that click deletes; the redirect written afterwards shows the fresh list.
        DataTable dt = dll.Select_All();
        Page_list(dt, "id desc");
    }

    public void Page_list(DataTable dt, string order)
    {
        // The posted drop-down value takes priority over the query string. With neither present,
        // Convert.ToInt32 of null gives 0, and a non-numeric value makes it throw.
        int Currentpage = 0;
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            Currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        // Values of 0 or less become page 1, which is why the first-page link can safely carry
        // Currentpage=0.
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }

        PagedDataSource pd = new PagedDataSource();
        dt.DefaultView.Sort = order;
        pd.DataSource = dt.DefaultView;
        pd.AllowPaging = true;
        pd.PageSize = 10;// 设置一页显示的记录数
        pd.CurrentPageIndex = Currentpage - 1;
        Repeater1.DataSource = pd;
        Repeater1.DataBind();
        Allnum.Text = dt.DefaultView.Count.ToString();

        int intPageCount;
        int prev;
        int next;
        int last;
        intPageCount = pd.PageCount;
        prev = Currentpage - 1;
        next = Currentpage + 1;
        last = intPageCount;
        // Example: 25 rows give PageCount 3. On page 3, next stays 3 and Downpage is disabled. On
        // page 1, prev becomes 0 and the Nextpage label, which holds the previous-page link, is
        // disabled.
        if (intPageCount <= Currentpage)
        {
            next = intPageCount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (prev <= 0)
        {
            prev = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prev + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + next + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + last + ">尾页</a>";
        Nowpage.Text = Currentpage.ToString();
        PageSize.Text = intPageCount.ToString();
        pagess.Text = pd.PageSize.ToString();

        //初始化控件往控件里添加数据
        if (!this.Page.IsPostBack)
        {
            // Page numbers are added only on the first load; postbacks do not rebuild this list.
            for (int i = 1; i <= intPageCount; i++)
                this.DropDownList1.Items.Add(i.ToString());
        }
    }

    EvreTix.BLL.B_Room_Class dll = new EvreTix.BLL.B_Room_Class();
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (Request.Form["Item"] != null)
        {
            string itemids = Request.Form["Item"];
            if (itemids != "")
            {
                // Several values posted under Item arrive joined by commas. The split drops empty
                // pieces, and each remaining piece is converted and deleted in turn.
                if (itemids.IndexOf(",") > -1)
                {
                    int itemid;
                    foreach (string temp in itemids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        itemid = EvreTix.Common.DataConverter.CLng(temp);
                        dll.DeleteByGroupID(itemid);
                    }
                }
                else
                {
                    int id = EvreTix.Common.DataConverter.CLng(itemids);
                    dll.DeleteByGroupID(id);
                }
            }
        }

        Response.Write("<script>alert('删除成功！');location.href='ClassManage.aspx';</script>");
    }
}
