/*
 * Adds or edits one room item. On first load it binds the category drop-down from B_Room_Class
 * with a blank placeholder on top. When menu is non-empty, it also fills every field from the
 * B_Room_Items record chosen by the ID query value and adds a hidden ID field. EBtnSubmit_Click
 * then updates that record when the hidden field is posted, or inserts a new one otherwise. It
 * converts numeric text through DataConverter.CLng and the checkbox to 1 or 0, then alerts and
 * redirects to ObjectManage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class manage_Room_Object : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Label LblTitle;
    protected TextBox OrnamentName;
    protected DropDownList ObjectClass;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox OrnamentSrc;
    protected TextBox Price;
    protected TextBox Rank;
    protected TextBox Point;
    protected TextBox OrderID;
    protected CheckBox Shelves;
    protected TextBox Validity;
    protected TextBox ItemInfo;
    protected Button EBtnSubmit;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        EvreTix.Common.function.AccessRulo();
        EvreTix.BLL.B_Admin badmin = new EvreTix.BLL.B_Admin();
        badmin.CheckIsLogin();

        if (!IsPostBack)
        {
            // Category choices come from the class table, with id as each item's value and
            // classname as its text.
            DataTable dt = cll.Select_All();
            ObjectClass.DataSource = dt;
            ObjectClass.DataValueField = "id";
            ObjectClass.DataTextField = "classname";
            ObjectClass.DataBind();

            // The placeholder is inserted after DataBind because binding replaces the item list.
            // Its empty value is what EBtnSubmit_Click tests for a missing category.
            ListItem l = new ListItem();
            l.Text = "请选择分类";
            l.Value = "";
            ObjectClass.Items.Insert(0, l);

            //修改
            if (Request.QueryString["menu"] != null)
            {
                // If menu is present but empty, only the add title is set; with no menu parameter
                // at all, the title is left untouched.
                string m = Request.QueryString["menu"];
                if (m != "")
                {
                    LblTitle.Text = "修改物品";
                    int ID = EvreTix.Common.DataConverter.CLng(Request.QueryString["ID"]);

                    EvreTix.Model.M_Room_Items tmodel = ill.GetSelect(ID);
                    OrnamentName.Text = tmodel.OrnamentName;
                    OrnamentSrc.Text = tmodel.OrnamentSrc;
                    Price.Text = tmodel.Price.ToString();
                    Rank.Text = tmodel.Rank.ToString();
                    Point.Text = tmodel.Point.ToString();
                    OrderID.Text = tmodel.OrderID.ToString();
                    // Only a stored Shelves value of 1 shows as checked; any other value reads as
                    // unchecked.
                    Shelves.Checked = tmodel.Shelves == 1;
                    Validity.Text = tmodel.Validity.ToString();
                    ItemInfo.Text = tmodel.ItemInfo;


                    HiddenField Tb = new HiddenField();
                    Tb.ID = "ID"; //目标输入框ID
                    Tb.Value = ID.ToString();
                    // This is set only after the drop-down is bound, so the stored category id can
                    // match one of its items.
                    ObjectClass.SelectedValue = tmodel.ObjectClass.ToString();
                    form1.Controls.Add(Tb);
                }
                else
                {
                    LblTitle.Text = "添加物品";
                }
            }
        }
    }

    EvreTix.BLL.B_Room_Items ill = new EvreTix.BLL.B_Room_Items();
    EvreTix.BLL.B_Room_Class cll = new EvreTix.BLL.B_Room_Class();
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        // An empty value means the placeholder is still selected.
        if (ObjectClass.SelectedValue == "")
        {
            EvreTix.Common.function.WriteErrMsg("分类不能为空!");
        }

        int ID;
        // The branch depends on whether the hidden field was posted, not on its value, so a posted
        // ID that converts to 0 still goes to GetSelect and the update path.
        if (Request.Form["ID"] != null)
        {
            ID = EvreTix.Common.DataConverter.CLng(Request.Form["ID"]);

            // The update starts from the stored record and overwrites each edited field before
            // GetUpdate writes it back.
            EvreTix.Model.M_Room_Items tmodel = ill.GetSelect(ID);
            tmodel.OrnamentName = OrnamentName.Text;
            tmodel.OrnamentSrc = OrnamentSrc.Text;
            tmodel.Price = EvreTix.Common.DataConverter.CLng(Price.Text);
            tmodel.Rank = EvreTix.Common.DataConverter.CLng(Rank.Text);
            tmodel.Point = EvreTix.Common.DataConverter.CLng(Point.Text);
            tmodel.OrderID = EvreTix.Common.DataConverter.CLng(OrderID.Text);
            // Checkbox state becomes 1 or 0, the same encoding Page_Load reads back.
            tmodel.Shelves = Shelves.Checked ? 1 : 0;
            tmodel.ObjectClass = EvreTix.Common.DataConverter.CLng(ObjectClass.SelectedValue);
            tmodel.Validity = EvreTix.Common.DataConverter.CLng(Validity.Text);
            tmodel.ItemInfo = ItemInfo.Text;

            ill.GetUpdate(tmodel);
            Response.Write("<script>alert('更新成功！');location.href='ObjectManage.aspx';</script>");
        }
        else
        {
            // A new record gets the same fields, converted the same way as in the update branch.
            EvreTix.Model.M_Room_Items tmodel = new EvreTix.Model.M_Room_Items();
            tmodel.OrnamentName = OrnamentName.Text;
            tmodel.OrnamentSrc = OrnamentSrc.Text;
            tmodel.Price = EvreTix.Common.DataConverter.CLng(Price.Text);
            tmodel.Rank = EvreTix.Common.DataConverter.CLng(Rank.Text);
            tmodel.Point = EvreTix.Common.DataConverter.CLng(Point.Text);
            tmodel.OrderID = EvreTix.Common.DataConverter.CLng(OrderID.Text);
            tmodel.Shelves = Shelves.Checked ? 1 : 0;
            tmodel.ObjectClass = EvreTix.Common.DataConverter.CLng(ObjectClass.SelectedValue);
            tmodel.Validity = EvreTix.Common.DataConverter.CLng(Validity.Text);
            tmodel.ItemInfo = ItemInfo.Text;

            ill.GetInsert(tmodel);
            Response.Write("<script>alert('添加成功！');location.href='ObjectManage.aspx';</script>");
        }
    }
}
