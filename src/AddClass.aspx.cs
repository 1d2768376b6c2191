/*
 * Adds or edits one room item category. On first load with menu=edit, it fills the two text boxes
 * from the record chosen by the ID query value and adds a hidden ClassID field. On submit,
 * EBtnSubmit_Click reads that posted field to decide between an update and an insert, then alerts
 * and sends the browser to ClassManage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class manage_Room_AddClass : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Label LblTitle;
    protected TextBox classname;
    protected TextBox classnum;
    protected Button EBtnSubmit;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Access and login checks run on every request, postbacks included, before any record is
        // read or written.
        EvreTix.Common.function.AccessRulo();
        EvreTix.BLL.B_Admin badmin = new EvreTix.BLL.B_Admin();
        badmin.CheckIsLogin();

        if (!IsPostBack)//修改或添加
        {
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "edit")
            {
                LblTitle.Text = "修改物品分类";
                int classid = EvreTix.Common.DataConverter.CLng(Request.QueryString["ID"]);

                EvreTix.Model.M_Room_Class cmodel = cll.GetSelect(classid);
                classname.Text = cmodel.classname;
                classnum.Text = cmodel.classnum.ToString();

                // This field is added only on the first edit load, but the browser posts its value
                // back, so Request.Form can still read ClassID on submit even though the control
                // is not recreated.
                HiddenField Tb = new HiddenField();
                Tb.ID = "ClassID"; //目标输入框ID
                Tb.Value = cmodel.id.ToString();
                form1.Controls.Add(Tb);
            }
        }
    }

    /// <summary>
    /// Field initializers run when the page object is built, so this is ready even though Page_Load
    /// above already uses it.
    /// </summary>
    EvreTix.BLL.B_Room_Class cll = new EvreTix.BLL.B_Room_Class();
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        int classid = 0;
        if (Request.Form["ClassID"] != null) { classid = EvreTix.Common.DataConverter.CLng(Request.Form["ClassID"]); }

        // If ClassID was not posted, or it converts to 0 or less, the insert branch runs.
        if (classid > 0)//修改
        {
            EvreTix.Model.M_Room_Class pmodel = cll.GetSelect(classid);
            pmodel.classname = classname.Text;
            pmodel.classnum = EvreTix.Common.DataConverter.CLng(classnum.Text);
            pmodel.id = classid;

            cll.GetUpdate(pmodel);
            Response.Write("<script>alert('更新成功！');location.href='ClassManage.aspx';</script>");
        }
        else//添加
        {
            EvreTix.Model.M_Room_Class pmodel = new EvreTix.Model.M_Room_Class();
            pmodel.classname = classname.Text;
            pmodel.classnum = EvreTix.Common.DataConverter.CLng(classnum.Text);

            cll.GetInsert(pmodel);
            Response.Write("<script>alert('添加成功！');location.href='ClassManage.aspx';</script>");
        }
    }
}
