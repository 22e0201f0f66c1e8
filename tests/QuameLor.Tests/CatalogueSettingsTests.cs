/*
 * Walks the admin catalogue pages as a signed-in administrator. Each test adds rows through an
 * edit page and checks the saved fields with Row, then sorts, switches, renames or deletes them
 * through the list page's Option or ajax posts. The expected strings show Row joining a row's
 * columns with a bar, as in 1|3, and the tests expect null when no row matches. Classes that
 * copies and moves touch are made fresh with NewClass. Units and delivery methods are seeded by
 * SQL before their list pages are used.
 */
using System;
using System.IO;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin catalogue settings (jobs A07–A14): brands, class navigation, properties, sizes, size properties, units, washing types, delivery methods.</summary>
    [Collection("site")]
    public class CatalogueSettingsTests
    {
        readonly SiteFixture site;
        public CatalogueSettingsTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Ok is the save message and Bad the message for a field that fails the page's format
        /// check, such as an empty sort or size value.
        /// </summary>
        const string Ok = "操作成功，已保存该信息", Bad = "操作失败，请查看数据格式是否符合要求";

        /// <summary>A product class of the test's own, so that copies and moves leave the demo classes alone.</summary>
        static int NewClass(string name)
        {
            // The insert and select @@IDENTITY run as one batch, so the new class id comes back
            // from the same call; fatherid 0 and parentpath '0' make it a top-level class.
            return Convert.ToInt32(One("insert into mx_productclass(fatherid,name,parentpath) values (0,@v,'0');select @@IDENTITY", name));
        }

        [Fact]
        public void A07_BrandsAreAddedWithALogoEditedReorderedSwitchedRenamedAndDeleted()
        {
            const string edit = "/admin/product/productbrand_edit.aspx", list = "/admin/product/productbrand_list.aspx";
            using (var user = Browser.SignedInAdmin())
            {
                // hfcid holds the chosen class ids: one class 3 here, and a comma list 1,4 on the
                // next brand.
                Assert.Contains(Ok, user.Upload(edit, "LinkButton1", new[] { "fuBrandImages", "logo.gif" }, "hfcid", "3", "txtName", "品牌甲", "txtSort", "1"));
                string added = user.PostBack(edit, "LinkButton1", "hfcid", "1,4", "txtName", "品牌乙", "txtSort", "2");
                // saved again on the same page: the brand is updated, not added twice
                Assert.Contains(Ok, user.Submit(edit, added, "LinkButton1", null, "txtSort", "3"));
                Assert.Equal("1|3", Row("select count(*),max(sort) from mx_productbrand where name=@v", "品牌乙"));
                // A .txt file is refused with the only-upload message, and no row for that name
                // exists.
                Assert.Contains("操作失败，只能上传", user.Upload(edit, "LinkButton1", new[] { "fuBrandImages", "logo.txt" }, "txtName", "品牌丙"));
                Assert.Null(Row("select bid from mx_productbrand where name=@v", "品牌丙"));
                string page = user.Get(list);
                // The list shows each brand's class names from hfcid: one name for 3, two
                // comma-joined names for 1,4.
                Assert.Contains(">品牌甲</span></td><td>T恤</td>", page);
                Assert.Contains(">品牌乙</span></td><td>服装,运动鞋</td>", page);
                string a = Row("select bid from mx_productbrand where name=@v", "品牌甲"), b = Row("select bid from mx_productbrand where name=@v", "品牌乙");
                // The logo's stored path is mapped to disk so the last delete can be shown to
                // remove the file.
                string logo = site.SitePath(Row("select image from mx_productbrand where bid=@v", a));
                Assert.True(File.Exists(logo));

                Assert.Contains("value=\"品牌乙\"", user.Get(edit + "?id=" + b));
                // The edit replaces the class list with 4 and sets a description and isrecommend
                // 0, all read back in one row.
                Assert.Contains(Ok, user.PostBack(edit + "?id=" + b, "LinkButton1", "hfcid", "4", "txtName", "品牌乙二", "txtDescription", "说明", "rdolstIsRecommend", "0"));
                Assert.Equal("4|品牌乙二|说明|0", Row("select cid,name,description,isrecommend from mx_productbrand where bid=@v", b));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", a, "sort", "9"));
                Assert.Equal("ok", user.Post(list, "Option", "isState", "id", a, "value", "0"));
                // The ajax rename answers with error:0 when it succeeds.
                Assert.Contains("error:0", user.Post(list + "?is_ajax=1", "act", "edit_name", "id", a, "val", "品牌甲二"));
                // After the rename, sort 9 and the isState post, the row reads the new name,
                // isrecommend 0 and sort 9.
                Assert.Equal("品牌甲二|0|9", Row("select name,isrecommend,sort from mx_productbrand where bid=@v", a));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", b));
                Assert.DoesNotContain("品牌乙二", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", a));
                // Deleting the brand also deletes its logo file.
                Assert.False(File.Exists(logo));
            }
        }

        [Fact]
        public void A08_ClassNavigationIsAddedEditedReorderedAndDeleted()
        {
            const string page = "/admin/product/productclassnav.aspx";
            using (var user = Browser.SignedInAdmin())
            {
                // hfcid 3 gives the class whose name the list shows beside the navigation name.
                Assert.Contains(Ok, user.PostBack(page, "LinkButton1", "hfcid", "3", "txtName", "导航甲", "txtSort", "1"));
                // an empty name takes the class names shown in the class box
                Assert.Contains(Ok, user.PostBack(page, "LinkButton1", "hfcid", "4", "txtProductClass", "导航运动鞋", "txtName", "", "txtSort", "2"));
                string a = Row("select nid from mx_productclassnav where name=@v", "导航甲"), b = Row("select nid from mx_productclassnav where name=@v", "导航运动鞋");
                Assert.Contains("<td>导航甲</td><td>T恤</td>", user.Get(page));

                // The edit moves the entry to class 2 and changes name and sort, read back as
                // 2|导航甲二|5.
                Assert.Contains(Ok, user.PostBack(page + "?id=" + a, "LinkButton1", "hfcid", "2", "txtName", "导航甲二", "txtSort", "5"));
                Assert.Equal("2|导航甲二|5", Row("select cid,name,sort from mx_productclassnav where nid=@v", a));
                Assert.Equal("ok", user.Post(page, "Option", "sort", "id", b, "sort", "7"));
                // The list renders sort as a text box whose onblur call carries the id and the new
                // sort 7.
                Assert.Contains("value='7' size='5' onblur='Sort(" + b + ",7)'", user.Get(page));
                Assert.Equal("ok", user.Post(page, "Option", "del", "id", a));
                Assert.DoesNotContain("导航甲二", user.Get(page));
                // the required fields carry the page's message for the form's check
                Assert.Matches("id=\"txtProductClass\"[^>]* error=\"该项为必填项\"", user.Get(page));
            }
        }

        [Fact]
        public void A09_PropertiesAreAddedEditedSwitchedDeletedAndCopiedOrMovedWithTheSizes()
        {
            const string edit = "/admin/product/productproperty_edit.aspx", list = "/admin/product/productproperty_list.aspx";
            // Three fresh classes: the source, a copy target and a move target.
            int from = NewClass("属性源类"), to = NewClass("属性复制类"), moved = NewClass("属性移入类");
            using (var user = Browser.SignedInAdmin())
            {
                // Type 2 takes its values one per line; type 1 with 棉 shows as the drop-down type
                // in the list.
                Assert.Contains(Ok, user.PostBack(edit, "LinkButton1", "hfcid", from.ToString(), "txtName", "尺码", "ddlType", "2", "txtDataValue", "S\r\nM", "txtSort", "1"));
                Assert.Contains(Ok, user.PostBack(edit, "LinkButton1", "hfcid", from.ToString(), "txtName", "材质", "ddlType", "1", "txtDataValue", "棉", "txtSort", "2"));
                string page = user.Get(list + "?cid=" + from);
                Assert.Contains("<td>尺码</td><td>属性源类</td>", page);
                Assert.Contains("<td>材质</td><td>属性源类</td><td>棉</td><td>下拉列表</td>", page);
                string id = Row("select id from mx_productproperty where filed=@v", "材质");

                Assert.Contains("value=\"材质\"", user.Get(edit + "?id=" + id));
                // Only values, type and required flag are sent; after the sort and isState posts
                // all five columns read 棉,麻|3|1|8|0.
                Assert.Contains(Ok, user.PostBack(edit + "?id=" + id, "LinkButton1", "txtDataValue", "棉,麻", "ddlType", "3", "rdolstIsRequire", "1"));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", id, "sort", "8"));
                Assert.Equal("ok", user.Post(list, "Option", "isState", "id", id, "value", "0"));
                Assert.Equal("棉,麻|3|1|8|0", Row("select datavalue,type,isrequire,sort,state from mx_productproperty where id=@v", id));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id));
                Assert.DoesNotContain("材质", user.Get(list + "?cid=" + from));

                // A size property and a size are seeded in the source class so the copy and move
                // can be seen to carry them.
                SQLServerHelper.ExecuteSql("insert into mx_prosizeproperty(cid,name,sort) values (" + from + ",N'胸围',1);insert into mx_prosize(cid,name,sort) values (" + from + ",N'S,80',1)");
                // copyClass with id 1 copies the source's properties to tocid and answers with the
                // target's list; the join then finds the size property and size under the copy
                // class.
                Assert.Contains("<td>尺码</td><td>属性复制类</td>", user.Post(list, "Option", "copyClass", "id", "1", "cid", from.ToString(), "tocid", to.ToString()));
                Assert.Equal("胸围|S,80", Row("select p.name,s.name from mx_prosizeproperty p, mx_prosize s where p.cid=@v and s.cid=@v", to));
                // moveClass carries the same rows to the third class, leaving the source with no
                // size properties, sizes or properties, read as 0|0 and null.
                Assert.Contains("<td>尺码</td><td>属性移入类</td>", user.Post(list, "Option", "moveClass", "id", "1", "cid", from.ToString(), "tocid", moved.ToString()));
                Assert.Equal("胸围|S,80", Row("select p.name,s.name from mx_prosizeproperty p, mx_prosize s where p.cid=@v and s.cid=@v", moved));
                Assert.Equal("0|0", Row("select (select count(*) from mx_prosizeproperty where cid=@v),(select count(*) from mx_prosize where cid=@v)", from));
                Assert.Null(Row("select id from mx_productproperty where cid=@v", from.ToString()));

                // delAll with id 1 and a cid clears every property of that class.
                user.Post(list, "Option", "delAll", "id", "1", "cid", to.ToString());
                Assert.Null(Row("select id from mx_productproperty where cid=@v", to.ToString()));
            }
        }

        [Fact]
        public void A10_SizesAreAddedEditedSwitchedDeletedAndCopiedToAnotherClass()
        {
            const string edit = "/admin/product/size_edit.aspx", list = "/admin/product/size_list.aspx", property = "/admin/product/productproperty_edit.aspx";
            int cid = NewClass("尺码类"), to = NewClass("尺码复制类");
            // Two size properties are seeded, so each size carries a name and two values.
            SQLServerHelper.ExecuteSql("insert into mx_prosizeproperty(cid,name,sort) values (" + cid + ",N'胸围',1);insert into mx_prosizeproperty(cid,name,sort) values (" + cid + ",N'衣长',2)");
            using (var user = Browser.SignedInAdmin())
            {
                // the class's sizes, typed one a line in the property page's multi-line box
                Assert.Matches("<textarea[^>]*txtDataValue", user.Get(property));
                Assert.Contains(Ok, user.PostBack(property, "LinkButton1", "hfcid", cid.ToString(), "txtName", "尺码", "ddlType", "2", "txtDataValue", "S\r\nM", "txtSort", "1"));
                // Posting only cid builds a form with a header per size property and a select of
                // the size property's values, the first selected.
                string form = user.Post(edit, "cid", cid.ToString());
                Assert.Contains("<th>胸围</th><th>衣长</th>", form);
                Assert.Contains("<option value=\"S\" selected=\"selected\">S</option><option value=\"M\">M</option></select>", form);
                string add = edit + "?cid=" + cid;
                // txtNameValue holds the size, then one value per size property in order, so
                // S,80,60 is size S with 80 and 60.
                Assert.Contains(Ok, user.PostBack(add, "lbtnSave", "txtNameValue", "S,80,60", "txtSort", "1"));
                Assert.Contains(Ok, user.PostBack(add, "lbtnSave", "txtNameValue", "M,90,65", "txtSort", "2"));
                // S,85,62 is refused as a second S for the class although its numbers differ.
                Assert.Contains("你已经添加了这个分类的相应尺码", user.PostBack(add, "lbtnSave", "txtNameValue", "S,85,62", "txtSort", "3"));
                // An empty value fails the format check.
                Assert.Contains(Bad, user.PostBack(add, "lbtnSave", "txtNameValue", ""));
                string sizes = user.Get(list + "?cid=" + cid);
                Assert.Contains(">S</span>", sizes);
                Assert.Contains(">M</span>", sizes);
                // The list shows each part in its own span; the first value 80 closes two spans.
                Assert.Contains(">80</span></span>", sizes);
                string s = Row("select id from mx_prosize where name=@v", "S,80,60"), m = Row("select id from mx_prosize where name=@v", "M,90,65");

                Assert.Contains("value=\"80\"", user.Get(edit + "?id=" + s + "&cid=" + cid));
                Assert.Contains(Ok, user.PostBack(edit + "?id=" + s + "&cid=" + cid, "lbtnSave", "txtNameValue", "S,81,61", "txtSort", "5"));
                // With params 0,1 the ajax edit changes only the second comma part: S,81,61
                // becomes S,82,61, as the row below shows.
                Assert.Contains("error:0", user.Post(list + "?is_ajax=1", "act", "edit_name", "id", s, "val", "82", "params", "0,1"));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", s, "SortID", "9"));
                // isuse with no value switches state to 0.
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", s));
                Assert.Equal(cid + "|S,82,61|0|9", Row("select cid,name,state,sort from mx_prosize where id=@v", s));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", m));
                Assert.Null(Row("select id from mx_prosize where id=@v", m));

                // copyClass copies the one remaining size and both size properties to the target
                // and leaves the source's size in place.
                user.Post(list, "Option", "copyClass", "id", "1", "cid", cid.ToString(), "tocid", to.ToString());
                Assert.Equal("S,82,61", Row("select name from mx_prosize where cid=@v", to));
                Assert.Equal("2", Row("select count(*) from mx_prosizeproperty where cid=@v", to));
                Assert.Equal("S,82,61", Row("select name from mx_prosize where cid=@v", cid));
                int moved = NewClass("尺码移入类");
                user.Post(list, "Option", "moveClass", "id", "1", "cid", to.ToString(), "tocid", moved.ToString());
                // The join crosses the class's size properties with its sizes, so 2 properties and
                // 1 size give count 2, with S,82,61 the only name.
                Assert.Equal("2|S,82,61", Row("select count(*),max(s.name) from mx_prosizeproperty p, mx_prosize s where p.cid=@v and s.cid=@v", moved));
                Assert.Equal("0|0", Row("select (select count(*) from mx_prosizeproperty where cid=@v),(select count(*) from mx_prosize where cid=@v)", to));
            }
        }

        [Fact]
        public void A11_SizePropertiesAreAddedEditedSwitchedRenamedDeletedAndMoved()
        {
            const string edit = "/admin/product/sizeproperty_edit.aspx", list = "/admin/product/sizeproperty_list.aspx";
            int cid = NewClass("尺码属性类"), to = NewClass("尺码属性移入类");
            using (var user = Browser.SignedInAdmin())
            {
                // This page takes the class as a plain cid field, not hfcid.
                Assert.Contains(Ok, user.PostBack(edit, "lbtnSave", "cid", cid.ToString(), "txtName", "肩宽", "txtSort", "1"));
                Assert.Contains(Ok, user.PostBack(edit, "lbtnSave", "cid", cid.ToString(), "txtName", "袖长", "txtSort", "2"));
                // An empty sort is refused with the format message.
                Assert.Contains(Bad, user.PostBack(edit, "lbtnSave", "cid", cid.ToString(), "txtName", "腰围", "txtSort", ""));
                Assert.Contains(">袖长</span>", user.Get(list + "?cid=" + cid));
                string a = Row("select id from mx_prosizeproperty where name=@v", "肩宽"), b = Row("select id from mx_prosizeproperty where name=@v", "袖长");

                // radState 0 sets state 0 on edit; the isuse post then flips it, which is why the
                // row reads state 1 at the end.
                Assert.Contains(Ok, user.PostBack(edit + "?id=" + a + "&cid=" + cid, "lbtnSave", "txtName", "肩宽二", "radState", "0"));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", a, "SortID", "6"));
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", a));
                Assert.Contains("error:0", user.Post(list + "?is_ajax=1", "act", "edit_name", "id", a, "val", "肩宽三"));
                // cid|肩宽三|1|6: class unchanged, the ajax name, the flipped state and sort 6.
                Assert.Equal(cid + "|肩宽三|1|6", Row("select cid,name,state,sort from mx_prosizeproperty where id=@v", a));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", b));
                Assert.DoesNotContain("袖长", user.Get(list + "?cid=" + cid));

                // A size-type product property is put in the class so the move can be seen to
                // carry it too.
                SQLServerHelper.ExecuteSql("insert into mx_productproperty(cid,filed,datavalue,type) values ('" + cid + "',N'尺码','S',2)");
                // moveClass on this list moves the size properties and the class's product
                // properties to tocid and answers with the target's list.
                Assert.Contains(">肩宽三</span>", user.Post(list, "Option", "moveClass", "id", "1", "cid", cid.ToString(), "tocid", to.ToString()));
                Assert.Equal("尺码", Row("select filed from mx_productproperty where cid=@v", to.ToString()));
                Assert.Null(Row("select id from mx_productproperty where cid=@v", cid.ToString()));
                // The source has no size properties left, while the target holds the renamed one.
                Assert.Equal("0|肩宽三", Row("select (select count(*) from mx_prosizeproperty where cid=@v),(select name from mx_prosizeproperty where cid=" + to + ")", cid));
            }
        }

        [Fact]
        public void A12_UnitsAreRenamedReorderedAndDeleted()
        {
            const string list = "/admin/product/productunit_list.aspx";
            // the first commit has no page that adds a unit (productunit_edit.aspx is missing)
            SQLServerHelper.ExecuteSql("insert into mx_productunit(name,sort) values (N'盒',1);insert into mx_productunit(name,sort) values (N'箱',2)");
            string a = Row("select id from mx_productunit where name=@v", "盒"), b = Row("select id from mx_productunit where name=@v", "箱");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains(">箱</span>", user.Get(list));
                // The ajax rename stores <套> as typed; the database holds it raw and the list
                // shows it encoded.
                Assert.Contains("error:0", user.Post(list + "?is_ajax=1", "act", "edit_name", "id", a, "val", "<套>"));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", a, "sort", "7"));
                Assert.Equal("<套>|7", Row("select name,sort from mx_productunit where id=@v", a));
                Assert.Contains(">&lt;套&gt;</span>", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", b));
                Assert.DoesNotContain(">箱</span>", user.Get(list));
            }
        }

        [Fact]
        public void A13_WashingTypesAreAddedWithAnIconAndEdited()
        {
            const string edit = "/admin/product/wash_type_edit.aspx";
            using (var user = Browser.SignedInAdmin())
            {
                // Only the first type gets an icon; the second is saved without a file.
                Assert.Contains(Ok, user.Upload(edit, "lbtnSave", new[] { "fuIconPath", "hand.gif" }, "txtName", "轻柔手洗", "txtRemark", "水温30度", "txtSort", "1"));
                Assert.Contains(Ok, user.PostBack(edit, "lbtnSave", "txtName", "干洗", "txtRemark", "专业干洗", "txtSort", "2"));
                // An empty sort fails the format check.
                Assert.Contains(Bad, user.PostBack(edit, "lbtnSave", "txtName", "熨烫", "txtSort", ""));
                string a = Row("select id from mx_washtype where name=@v", "轻柔手洗"), b = Row("select id from mx_washtype where name=@v", "干洗");
                // The stored icon path is relative to the uploadfiles folder, so it is joined onto
                // that folder name to find the file.
                Assert.True(File.Exists(site.SitePath("uploadfiles" + Row("select iconpath from mx_washtype where id=@v", a))));

                Assert.Contains("value=\"专业干洗\"", user.Get(edit + "?id=" + b));
                Assert.Contains(Ok, user.PostBack(edit + "?id=" + b, "lbtnSave", "txtName", "干洗二", "txtSort", "5", "radState", "0"));
                // rtrim drops any trailing spaces a fixed-length state column would carry; remark
                // still reads 专业干洗 though the edit sent no remark.
                Assert.Equal("干洗二|专业干洗|5|0", Row("select name,remark,sort,rtrim(state) from mx_washtype where id=@v", b));
            }
        }

        [Fact]
        public void A14_DeliveryMethodsAreReorderedSwitchedAndDeleted()
        {
            const string list = "/admin/product/deliver_list.aspx";
            // the first commit has no page that adds one (deliver_edite.aspx is missing)
            SQLServerHelper.ExecuteSql("insert into mx_deliver(name,inceptprice,sort,isused) values (N'顺丰',15,3,1);insert into mx_deliver(name,inceptprice,sort,isused) values (N'自提',0,4,1)");
            // Both rows are seeded with isused 1.
            string a = Row("select id from mx_deliver where name=@v", "顺丰"), b = Row("select id from mx_deliver where name=@v", "自提");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("<td>顺丰</td>", user.Get(list));
                // This list takes the new sort in SortID.
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", a, "SortID", "9"));
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", a));
                // The first isuse post switches the flag to 0, shown as the row's isuse attribute;
                // the second switches it back, so the row reads sort 9 and isused 1.
                Assert.Contains("cid=\"" + a + "\" isuse=\"0\"", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", a));
                Assert.Equal("9|1", Row("select sort,isused from mx_deliver where id=@v", a));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", b));
                Assert.DoesNotContain("<td>自提</td>", user.Get(list));
            }
        }
    }
}
