/*
 * xUnit tests drive the Room admin pages over HTTP through one shared Site, as a browser would.
 * Each step loads a page with Get before Post resubmits that page's form, because Site keeps only
 * the last page. Results are checked in the returned HTML. Generated names keep rows from
 * different tests apart in the one database they all share.
 */
using System.Text.RegularExpressions;
using Xunit;

public class RoomTests : IClassFixture<Site>
{
    readonly Site site;
    public RoomTests(Site site) { this.site = site; }

    /// <summary>
    /// Eight hex digits of a new GUID make each name unique, so matching on it finds only this
    /// test's rows.
    /// </summary>
    static string Name() => "名" + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Submits the add form, then reads the new id from the list row whose cells are the id
    /// followed by the name.
    /// </summary>
    int AddClass(string name, string num = "3")
    {
        site.Get("AddClass.aspx");
        Assert.Contains("添加成功", site.Post("classname", name, "classnum", num, "EBtnSubmit", "保存"));
        site.Get("ClassManage.aspx");
        return site.IdOf(name);
    }

    /// <summary>
    /// Works like AddClass but for an item, with a fixed validity of 30 that the edit test checks
    /// later.
    /// </summary>
    int AddItem(string name, string classId)
    {
        site.Get("Object.aspx");
        Assert.Contains("添加成功", site.Post("OrnamentName", name, "ObjectClass", classId, "Validity", "30", "EBtnSubmit", "保存"));
        site.Get("ObjectManage.aspx");
        return site.IdOf(name);
    }

    [Fact]
    public void Guide_links_every_page()
    {
        string guide = site.Get("RoomGuid.aspx");
        foreach (string page in new[] { "ClassManage", "AddClass", "ObjectManage", "Object", "HouseManage" })
        {
            Assert.Contains("href=\"" + page + ".aspx\"", guide);
            site.Get(page + ".aspx");
        }
    }

    [Fact]
    public void Classes_add_list_edit_delete()
    {
        string a = Name(), b = Name(), c = Name();
        int ia = AddClass(a), ib = AddClass(b), ic = AddClass(c);

        // The edit form must come back filled with the saved name before that name is changed.
        site.Get("AddClass.aspx?menu=edit&ID=" + ia);
        Assert.Contains("修改物品分类", site.Html);
        Assert.Equal(a, site.Form()["classname"]);
        Assert.Contains("更新成功", site.Post("classname", a + "改", "classnum", "7", "EBtnSubmit", "保存"));
        Assert.Contains($"<td>{ia}</td><td>{a}改</td><td>7</td>", site.Get("ClassManage.aspx"));

        Assert.DoesNotContain(b, site.Get("ClassManage.aspx?menu=del&id=" + ib));
        // Two Item pairs tick two rows, so one bulk delete removes both a and c.
        Assert.Contains("删除成功", site.Post("Item", ia.ToString(), "Item", ic.ToString(), "Button3", "删除选中"));
        string list = site.Get("ClassManage.aspx");
        Assert.DoesNotContain(a, list);
        Assert.DoesNotContain(c, list);
    }

    [Fact]
    public void Items_add_list_edit_delete()
    {
        string ca = Name(), cb = Name(), x = Name(), y = Name();
        int ia = AddClass(ca), ib = AddClass(cb);
        int ix = AddItem(x, ia.ToString()), iy = AddItem(y, ib.ToString());
        Assert.Contains($"<td>{x}</td><td>{ca}</td>", site.Html);
        Assert.Contains($"<td>{y}</td><td>{cb}</td>", site.Html);

        site.Get("Object.aspx?menu=edit&ID=" + ix);
        // Only the name and price are given; the other fields are posted as the form showed them,
        // so the class and validity must survive the update.
        Assert.Contains("更新成功", site.Post("OrnamentName", x + "改", "Price", "12", "EBtnSubmit", "保存"));
        site.Get("Object.aspx?menu=edit&ID=" + ix);
        var form = site.Form();
        Assert.Equal((x + "改", ia.ToString(), "30", "12"), (form["OrnamentName"], form["ObjectClass"], form["Validity"], form["Price"]));

        site.Get("ObjectManage.aspx?menu=del&id=" + ix);
        site.Post("Item", iy.ToString(), "Button3", "删除选中");
        string list = site.Get("ObjectManage.aspx");
        Assert.DoesNotContain(x, list);
        Assert.DoesNotContain(y, list);
    }

    [Fact]
    public void Houses_list_members_decorations()
    {
        site.Get("HouseManage.aspx");
        // Decorations are written straight into the table, since these pages only list them.
        site.Sql("INSERT INTO Room_Decorative (UserID, ItemID) VALUES (9001, 77)");
        Assert.Contains("<td>9001</td><td>77</td>", site.Get("HouseManage.aspx"));
    }

    [Fact]
    public void Class_name_is_saved_as_typed_and_a_number_that_is_not_one_as_0()
    {
        // The quote marks check that the name is stored as typed, and the count "abc" is saved as
        // 0.
        string name = "O'Neil \"" + Name();
        int id = AddClass(name, "abc");
        Assert.Contains($"<td>{id}</td><td>{name}</td><td>0</td>", site.Html);
    }

    [Fact]
    public void Item_without_class_shows_message_and_is_not_saved()
    {
        string x = Name();
        site.Get("Object.aspx");
        string answer = site.Post("OrnamentName", x, "ObjectClass", "", "EBtnSubmit", "保存");
        Assert.Contains("分类不能为空", answer);
        Assert.DoesNotContain("添加成功", answer);
        Assert.DoesNotContain(x, site.Get("ObjectManage.aspx"));
    }

    [Fact]
    public void Item_of_deleted_class_still_lists()
    {
        string c = Name(), x = Name();
        int ic = AddClass(c);
        AddItem(x, ic.ToString());
        site.Get("ClassManage.aspx?menu=del&id=" + ic);
        // The item keeps its row, with an empty class cell, after its class is gone.
        Assert.Contains($"<td>{x}</td><td></td>", site.Get("ObjectManage.aspx"));
    }

    [Fact]
    public void Lists_show_ten_rows_a_page_by_link_and_drop_down()
    {
        site.Get("HouseManage.aspx");
        site.Sql(string.Concat(Enumerable.Repeat("INSERT INTO Room_Decorative (UserID, ItemID) VALUES (1, 2);", 11)));
        // Allnum gives the total, which can exceed 11 because other tests share the table; with 12
        // rows, for example, page 2 shows 2.
        int rows = int.Parse(Regex.Match(site.Get("HouseManage.aspx"), "<span id=\"Allnum\">(\\d+)").Groups[1].Value);
        Assert.Equal(10, Regex.Matches(site.Html, "<tr><td>").Count);
        Assert.Equal(rows - 10, Regex.Matches(site.Get("HouseManage.aspx?Currentpage=2"), "<tr><td>").Count);
        site.Get("HouseManage.aspx");
        // Setting __EVENTTARGET to the drop-down posts the form as a postback from that list,
        // asking for page 2.
        Assert.Equal(rows - 10, Regex.Matches(site.Post("__EVENTTARGET", "DropDownList1", "DropDownList1", "2"), "<tr><td>").Count);
        Assert.Contains("<span id=\"Nowpage\">2</span>", site.Html);
    }
}
