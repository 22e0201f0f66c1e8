/*
 * Drives the admin settings pages over HTTP as a signed-in administrator. Each test checks the
 * message or markup a page returns, then reads the database or site files to confirm the change
 * landed. A test opens its own signed-in browser and adds rows with distinct names, which it then
 * finds by name to get their ids. It edits, switches, sorts or deletes those rows through each
 * list page's Option posts, which answer with a bare ok. Tests that change settings every test
 * sees (areas, the home model, site name, template path, a template file) set them back in a
 * finally block.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin settings pages (jobs A35–A47): each job through its pages, signed in as the admin.</summary>
    [Collection("site")]
    public class AdminSettingsTests
    {
        /// <summary>
        /// Used for SitePath, whose result the tests hand to File and Directory methods to check
        /// uploaded or edited files on disk.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// xUnit injects the fixture shared by the site collection, and tests in one collection do
        /// not run in parallel.
        /// </summary>
        public AdminSettingsTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void A35_ShopCategoriesAreAddedEditedReorderedSwitchedAndDeleted()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // Two categories with the same sort value are both accepted, each answering with
                // the add message.
                foreach (string name in new[] { "服装店铺", "数码店铺" })
                    Assert.Contains("操作成功，已添加该信息", user.PostBack("/admin/shop/shopcategory_edite.aspx", "lbtnSave", "txtName", name, "txtSort", "1"));
                // The edit page's id is looked up by name, since the add response is only checked
                // for its message.
                int id = Convert.ToInt32(One("select id from mx_shopcategory where name=N'数码店铺'"));
                Assert.Contains("操作成功，已保存该信息", user.PostBack("/admin/shop/shopcategory_edite.aspx?id=" + id, "lbtnSave", "txtName", "数码店铺二"));
                // The sort option takes SortID and the isuse option is sent with no value; the
                // read-back shows sort 9 and isuse 0, joined as the text 9,0.
                Assert.Equal("ok", user.Post("/admin/shop/shopcategory_list.aspx", "Option", "sort", "id", id.ToString(), "SortID", "9"));
                Assert.Equal("ok", user.Post("/admin/shop/shopcategory_list.aspx", "Option", "isuse", "id", id.ToString()));
                Assert.Equal("9,0", One("select convert(varchar(10),sort)+','+convert(varchar(10),isuse) from mx_shopcategory where name=N'数码店铺二'"));
                Assert.Contains("数码店铺二", user.Get("/admin/shop/shopcategory_list.aspx"));

                // Deleting by id removes the renamed row from the list page.
                Assert.Equal("ok", user.Post("/admin/shop/shopcategory_list.aspx", "Option", "del", "id", id.ToString()));
                Assert.DoesNotContain("数码店铺二", user.Get("/admin/shop/shopcategory_list.aspx"));
            }
        }

        [Fact]
        public void A36_ShopLevelsAreAddedAndEdited()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // Every field of the level is filled on the add, with the price given as the
                // decimal string 12.50.
                Assert.Contains("操作成功，已添加该信息", user.PostBack("/admin/shop/shoplevel_edite.aspx", "lbtnSave", "txtName", "金牌店铺",
                    "txtPrice", "12.50", "txtExpendDays", "365", "txtShopSpace", "100", "txtProCount", "500", "txtContent", "描述", "txtSort", "1"));
                int id = Convert.ToInt32(One("select ID from mx_shoplevel where Name=N'金牌店铺'"));
                // Only price and product count are sent on the edit; the price reads back as the
                // decimal 99 and the count as the reloaded text box's value 800.
                string page = user.PostBack("/admin/shop/shoplevel_edite.aspx?id=" + id, "lbtnSave", "txtPrice", "99", "txtProCount", "800");
                Assert.Contains("操作成功，已保存该信息", page);
                Assert.Equal(99m, Convert.ToDecimal(One("select Price from mx_shoplevel where ID=" + id)));
                Assert.Contains("value=\"800\"", user.Get("/admin/shop/shoplevel_edite.aspx?id=" + id));
            }
        }

        [Fact]
        public void A37_AreasAreSwitchedAndSortedAndTheDropDownsGetTheChildrenInUse()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The Beijing row's parent id is what the city drop-down is asked for, so the row
                // appears among that parent's children.
                int beijing = Convert.ToInt32(One("select id from mx_provinces where CityName=N'北京市'"));
                int parent = Convert.ToInt32(One("select parentid from mx_provinces where id=" + beijing));
                // Whatever the asserts do, the finally block writes isuse 1 and sort 0 on this
                // row.
                try
                {
                    // Before the switch the drop-down data for the parent lists Beijing; after
                    // isuse goes to 0 it must not, so getcity returns only children in use.
                    Assert.Contains("北京市", user.Get("/admin/plugin/getcity.aspx?parentid=" + parent));
                    Assert.Equal("ok", user.Post("/admin/systeminfo/area_setting.aspx", "Option", "isuse", "id", beijing.ToString(), "value", "0"));
                    Assert.Equal("ok", user.Post("/admin/systeminfo/area_setting.aspx", "Option", "sort", "id", beijing.ToString(), "sort", "7"));
                    string list = user.Get("/admin/systeminfo/area_setting.aspx?w_d_parentid=" + parent);
                    // The area list marks each row with cid and isuse attributes, which is how the
                    // switched state is read from the page.
                    Assert.Contains("cid=\"" + beijing + "\" isuse=\"0\"", list);
                    Assert.Contains("value=\"7\"", list);
                    Assert.DoesNotContain("北京市", user.Get("/admin/plugin/getcity.aspx?parentid=" + parent));
                }
                finally { SQLServerHelper.ExecuteSql("update mx_provinces set isuse=1, sort=0 where id=" + beijing); }
            }
        }

        [Fact]
        public void A38_BankAccountsNeedALogoAndAreAddedEditedAndDeleted()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // Saving without a file is refused with the pick-a-picture message, so no account
                // is saved without a logo.
                Assert.Contains("操作失败，请选择您要上传的图片。", user.PostBack("/admin/systeminfo/bank_edit.aspx", "LinkButton1", "txtName", "无图帐户", "txtOrdernum", "1"));
                // Both accounts upload a file named logo.jpg; the icon path stored for the first
                // must point at a real file.
                foreach (string name in new[] { "甲帐户", "乙帐户" })
                    Assert.Contains("操作成功，已保存该信息", user.Upload("/admin/systeminfo/bank_edit.aspx", "LinkButton1", new[] { "FileUploadBank", "logo.jpg" },
                        "txtName", name, "txtAccount", "QuameLor", "txtNumber", "6222", "txtOrdernum", "2"));
                string icon = One("select bank_icon from mx_bankaccount where bank_name='甲帐户'");
                // The icon path is passed as the failure message so a failed check shows which
                // path was looked for.
                Assert.True(File.Exists(site.SitePath(icon)), icon);

                int id = Convert.ToInt32(One("select bank_id from mx_bankaccount where bank_name='乙帐户'"));
                // Editing by Bank_ID with no new file still saves and answers with the modify
                // message.
                Assert.Contains("操作成功，已修改该信息", user.PostBack("/admin/systeminfo/bank_edit.aspx?Bank_ID=" + id, "LinkButton1", "txtName", "丙帐户"));
                Assert.Contains("丙帐户", user.Get("/admin/systeminfo/bank_list.aspx"));

                // The del option's response is not checked; the count shows exactly one of the two
                // names remains.
                user.Post("/admin/systeminfo/bank_list.aspx", "Option", "del", "id", id.ToString());
                Assert.Equal(1, Convert.ToInt32(One("select count(*) from mx_bankaccount where bank_name in ('甲帐户','丙帐户')")));
                // delAll takes a comma list of ids; here it carries the remaining id followed by a
                // non-numeric entry x, and that row is still removed.
                user.Post("/admin/systeminfo/bank_list.aspx", "Option", "delAll", "id", One("select bank_id from mx_bankaccount where bank_name='甲帐户'") + ",x");
                Assert.Equal(0, Convert.ToInt32(One("select count(*) from mx_bankaccount where bank_name='甲帐户'")));
            }
        }

        [Fact]
        public void A39_BankTypesAreAddedEditedSwitchedSortedAndDeleted()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // This page's save is checked only for the shorter success prefix.
                foreach (string name in new[] { "测试银行甲", "测试银行乙" })
                    Assert.Contains("操作成功", user.PostBack("/admin/systeminfo/bankinfo_edit.aspx", "lbSave", "txtBankName", name, "txtSort", "1"));
                // The row records the signed-in admin's name in adminid.
                Assert.Equal(SiteFixture.AdminName, One("select adminid from mx_bankinfo where bankname='测试银行甲'"));
                int id = Convert.ToInt32(One("select id from mx_bankinfo where bankname='测试银行乙'"));
                // The rename's response is not checked; the later queries find the row by its new
                // name.
                user.PostBack("/admin/systeminfo/bankinfo_edit.aspx?id=" + id, "lbSave", "txtBankName", "测试银行丙");
                // On this list isuse carries value 0 and sort carries sort 5, landing in the state
                // and sort columns read back as 0,5.
                Assert.Equal("ok", user.Post("/admin/systeminfo/bankinfo_list.aspx", "Option", "isuse", "id", id.ToString(), "value", "0"));
                Assert.Equal("ok", user.Post("/admin/systeminfo/bankinfo_list.aspx", "Option", "sort", "id", id.ToString(), "sort", "5"));
                Assert.Equal("0,5", One("select convert(varchar(10),state)+','+convert(varchar(10),sort) from mx_bankinfo where bankname='测试银行丙'"));
                Assert.Contains("测试银行丙", user.Get("/admin/systeminfo/bankinfo_list.aspx"));

                user.Post("/admin/systeminfo/bankinfo_list.aspx", "Option", "del", "id", id.ToString());
                Assert.DoesNotContain("测试银行丙", user.Get("/admin/systeminfo/bankinfo_list.aspx"));
            }
        }

        [Fact]
        public void A40_EmailTemplatesAreAddedEditedAndSwitched()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The content holds markup and a {#...} placeholder.
                foreach (string name in new[] { "测试模板甲", "测试模板乙" })
                    Assert.Contains("操作成功，已添加该信息", user.PostBack("/admin/systeminfo/email_template_edite.aspx", "lbtnSave",
                        "txtName", name, "txtRemark", "备注", "txtEmailContent", "<p>尊敬的{#用户账号}</p>"));
                int id = Convert.ToInt32(One("select id from mx_emailtemplate where name='测试模板乙'"));
                // The edit page shows the stored content HTML-encoded, placeholder intact.
                Assert.Contains("&lt;p&gt;尊敬的{#用户账号}&lt;/p&gt;", user.Get("/admin/systeminfo/email_template_edite.aspx?id=" + id));
                user.PostBack("/admin/systeminfo/email_template_edite.aspx?id=" + id, "lbtnSave", "txtEmailContent", "<p>新内容</p>");
                // isuse without a value switches state to 0; varchar(100) lets the text column be
                // joined with state in one string, showing the new content and the switch
                // together.
                Assert.Equal("ok", user.Post("/admin/systeminfo/email_template_list.aspx", "Option", "isuse", "id", id.ToString()));
                Assert.Equal("<p>新内容</p>,0", One("select convert(varchar(100),emailcontent)+','+convert(varchar(10),state) from mx_emailtemplate where id=" + id));
                Assert.Contains("cid=\"" + id + "\" isuse=\"0\"", user.Get("/admin/systeminfo/email_template_list.aspx"));
            }
        }

        [Fact]
        public void A41_ModelsAreRegisteredOnceByNameAndTheHomePageRendersTheFileItsModelNames()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // A blank model form already offers default.html as a page path.
                Assert.Contains("'default.html'", user.Get("/admin/systeminfo/mouldinfo_edit.aspx"));
                foreach (string name in new[] { "test_a", "test_b" })
                    Assert.Contains("保存成功！", user.PostBack("/admin/systeminfo/mouldinfo_edit.aspx", "LinkButton1",
                        "txtName", name, "txtWebPagePath", name + ".html", "txtDescription", "测试"));
                // Reusing the name test_a is refused with the duplicate-name message even though
                // the path differs.
                Assert.Contains("保存失败,模型名称不能重复,请重新输入！", user.PostBack("/admin/systeminfo/mouldinfo_edit.aspx", "LinkButton1",
                    "txtName", "test_a", "txtWebPagePath", "c.html", "txtDescription", "测试"));
                int id = Convert.ToInt32(One("select Id from mx_mouldinfo where Name='test_b'"));
                // Models are deleted by a plain GET with action=del; only the row count is checked
                // afterwards.
                user.Get("/admin/systeminfo/mouldinfo_list.aspx?action=del&id=" + id);
                Assert.Equal(0, Convert.ToInt32(One("select count(*) from mx_mouldinfo where Name='test_b'")));

                int home = Convert.ToInt32(One("select Id from mx_mouldinfo where Name='Default'"));
                // The template editor writes home_test.html under templates/default, holding a
                // marker and a template expression.
                Assert.Contains("操作成功,模板以保存！", user.PostBack("/admin/templates/stencil_edit.aspx?dir=~/templates/default&filename=home_test.html",
                    "LinkButton1", "txtContent", "<p>HOME-TEST {{ sp.WebSiteName }}</p>"));
                // The Default model's page path is switched to that file; the finally block puts
                // default.html back so the home page renders its usual file again.
                try
                {
                    Assert.Contains("保存成功！", user.PostBack("/admin/systeminfo/mouldinfo_edit.aspx?id=" + home, "LinkButton1", "txtWebPagePath", "home_test.html"));
                    Assert.Contains("home_test.html", user.Get("/admin/systeminfo/mouldinfo_list.aspx"));
                    // The front page now renders the marker from the new file.
                    Assert.Contains("HOME-TEST", user.Get("/"));
                }
                finally { SQLServerHelper.ExecuteSql("update mx_mouldinfo set WebPagePath='default.html' where Id=" + home); }
            }
        }

        [Fact]
        public void A42_ModelTypesAreAddedEditedAndDeleted()
        {
            using (var user = Browser.SignedInAdmin())
            {
                foreach (string name in new[] { "类别甲", "类别乙" })
                    Assert.Contains("保存成功！", user.PostBack("/admin/systeminfo/mouldtype_edit.aspx", "LinkButton1", "txtName", name, "txtDescription", "描述"));
                int id = Convert.ToInt32(One("select Id from mx_mouldtype where Name=N'类别乙'"));
                user.PostBack("/admin/systeminfo/mouldtype_edit.aspx?id=" + id, "LinkButton1", "txtName", "类别丙");
                Assert.Contains("类别丙", user.Get("/admin/systeminfo/mouldtype_list.aspx"));
                Assert.DoesNotContain("类别丙", user.Get("/admin/systeminfo/mouldtype_list.aspx?action=del&id=" + id));
            }
        }

        [Fact]
        public void A43_ASiteNameSavedWithTheForumOffShowsOnTheFront()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The current site name is kept so finally can write it back together with
                // CloseBBS 1.
                string name = One("select WebSiteName from mx_websetting");
                try
                {
                    // The regex picks out the ckbCloseBBS input tag; the forum starts closed, so
                    // the tag must carry checked.
                    Assert.Contains("checked", Regex.Match(user.Get("/admin/systeminfo/site_setting.aspx"), "<input[^>]*ckbCloseBBS[^>]*>").Value);
                    Assert.Contains("操作成功，已经保存了您的设置", user.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit", "txtWebSiteName", "改名后的商城"));
                    Assert.Contains("改名后的商城", user.Get("/"));

                    // the forum opened with its address, then closed again
                    Assert.Contains("操作成功，已经保存了您的设置", user.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit",
                        "txtBbsPath", "http://127.0.0.1:" + TestStack.SitePort + "/Forum.DNT/", "ckbCloseBBS", ""));
                    // An empty ckbCloseBBS value stands for an unticked box, giving CloseBBS 0.
                    Assert.Equal("0", One("select CloseBBS from mx_websetting"));
                    // saved again with the forum left open, it stays open
                    Assert.Contains("操作成功，已经保存了您的设置", user.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit", "ckbCloseBBS", ""));
                    // Besides the database, the forum's own general.config under the site is
                    // checked for Closed 0.
                    Assert.Contains("<Closed>0</Closed>", File.ReadAllText(site.SitePath("Forum.DNT/config/general.config")));
                    // Sending on ticks the box again, and CloseBBS goes back to 1.
                    Assert.Contains("操作成功，已经保存了您的设置", user.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit", "ckbCloseBBS", "on"));
                    Assert.Equal("1", One("select CloseBBS from mx_websetting"));

                    // The logo goes up through its own button; the file sent as x.jpg ends up as
                    // uploadfiles/logo.jpg and shows in the form as /logo.jpg.
                    string page = user.Upload("/admin/systeminfo/site_setting.aspx", "btn:btnFileUpload", new[] { "FileUpload1", "x.jpg" });
                    Assert.Contains("value=\"/logo.jpg\"", page);
                    Assert.True(File.Exists(site.SitePath("uploadfiles/logo.jpg")));
                }
                finally { Execute("update mx_websetting set WebSiteName=@v, CloseBBS=1", name); }
            }
        }

        [Fact]
        public void A44_ThumbnailSizesAndTheWatermarkPictureAreSaved()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The watermark picture is uploaded by the same save that sets width 320 and type
                // 1.
                string page = user.Upload("/admin/systeminfo/thumbnails_setting.aspx", "btnSave",
                    new[] { "txtWatermarkPicturePath", "mark.png" }, "txtThumbnailsWidth", "320", "ckbType", "1");
                Assert.Contains("设置成功！", page);
                // the picture is shown from the site's root, not under admin/systeminfo/
                string mark = One("select WatermarkPicturePath from mx_thumbnailssetting");
                Assert.StartsWith("/uploadfiles/product/thumbnail/", mark);
                Assert.Contains("src=\"" + mark + "\"", page);
                // Substring(1) drops the leading slash so SitePath gets a path relative to the
                // site root.
                Assert.True(File.Exists(site.SitePath(mark.Substring(1))));
                Assert.Equal("320", One("select ThumbnailsWidth from mx_thumbnailssetting"));

                Assert.Contains("设置成功！", user.PostBack("/admin/systeminfo/thumbnaillist_setting.aspx", "btnSave", "txtThumbnailsWidth", "120", "txtThumbnailsHeight", "90"));
                // Joining with 'x' by + gives 120x90 only because both size columns hold character
                // data; with numbers SQL Server would try to add them.
                Assert.Equal("120x90", One("select imgwidth+'x'+imgheight from mx_thumbnaillistsetting"));
            }
        }

        [Fact]
        public void A45_ThemesSetTheTemplatePathAndTemplateFilesAreBrowsedAndEdited()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // A second theme row pointing at templates/blue is inserted directly, and both its
                // id and the default theme's id are looked up by path.
                SQLServerHelper.ExecuteSql("insert into mx_shopstyle(Name,SampleMapPath,IsDefault,Version,TemplatePath) values (N'蓝色模板','',0,'1.0','templates/blue')");
                int blue = Convert.ToInt32(One("select id from mx_shopstyle where TemplatePath='templates/blue'"));
                int first = Convert.ToInt32(One("select id from mx_shopstyle where TemplatePath='templates/default'"));
                try
                {
                    // The theme page renders a DefaultTemplate call with each theme's id and path.
                    Assert.Contains("DefaultTemplate(" + blue + ",'templates/blue')", user.Get("/admin/templates/template.aspx"));
                    // Choosing a theme answers Ok with a capital O and copies its path into the
                    // site setting's TmplatePath.
                    Assert.Equal("Ok", user.Post("/admin/templates/template.aspx", "Option", "template", "id", blue.ToString(), "TemPath", "templates/blue"));
                    Assert.Equal("templates/blue", One("select TmplatePath from mx_websetting"));
                }
                finally
                {
                    // The finally block selects the default theme again through the same page
                    // before deleting the inserted row, and the assert after it confirms the site
                    // points back at templates/default.
                    user.Post("/admin/templates/template.aspx", "Option", "template", "id", first.ToString(), "TemPath", "templates/default");
                    SQLServerHelper.ExecuteSql("delete from mx_shopstyle where id=" + blue);
                }
                Assert.Equal("templates/default", One("select TmplatePath from mx_websetting"));

                Assert.Contains("default.html", user.Get("/admin/templates/stencil_list.aspx?name=templates/default"));
                // A GET with ReturnValue and filepath creates the folder newdir under
                // templates/default and lists it.
                Assert.Contains("newdir", user.Get("/admin/templates/stencil_list.aspx?ReturnValue=newdir&filepath=templates/default"));
                // Editfolder renames newdir to newdir2; delfolder then takes a backslash path, and
                // the folder is gone from disk.
                Assert.Equal("ok", user.Post("/admin/templates/stencil_list.aspx", "Option", "Editfolder", "Path", "templates/default", "OldFolderName", "newdir", "NewFolderName", "newdir2"));
                Assert.Equal("ok", user.Post("/admin/templates/stencil_list.aspx", "Option", "delfolder", "path", "templates\\default\\newdir2"));
                Assert.False(Directory.Exists(site.SitePath("templates/default/newdir2")));

                // the editor opens only what lies under templates/
                Assert.Contains("文件不存在！", user.Get("/admin/templates/stencil_edit.aspx?dir=~/&filename=Web.config"));
                // The file's text is kept before editing so finally can write it back.
                string path = "/admin/templates/stencil_edit.aspx?dir=~/templates/default&filename=default.html";
                string original = File.ReadAllText(site.SitePath("templates/default/default.html"));
                try
                {
                    // The marker is prepended to the original content, so the home page keeps its
                    // markup while showing the marker.
                    Assert.Contains("操作成功,模板以保存！", user.PostBack(path, "LinkButton1", "txtContent", "<p>EDITED-HOME</p>" + original));
                    Assert.Contains("EDITED-HOME", user.Get("/"));
                }
                finally { File.WriteAllText(site.SitePath("templates/default/default.html"), original); }
            }
        }

        [Fact]
        public void A46_SqlHelperRunsTheTypedSql()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The typed statement runs as given; the N prefix keeps the Chinese unit name
                // intact for the count below.
                string page = user.PostBack("/admin/systeminfo/sql_helper.aspx", "btnSave", "txtSql", "insert into mx_productunit (name, sort) values (N'打', 9)");
                Assert.Contains("您输入的ＳＱＬ语句已经成功执行完成。", page);
                Assert.Equal(1, Convert.ToInt32(One("select count(*) from mx_productunit where name=N'打'")));
                // The second insert's response is not checked, only that its row exists.
                user.PostBack("/admin/systeminfo/sql_helper.aspx", "btnSave", "txtSql", "insert into mx_productunit (name, sort) values (N'GOOD', 9)");
                Assert.Equal(1, Convert.ToInt32(One("select count(*) from mx_productunit where name=N'GOOD'")));
                // the backup replays the install's CREATE TABLEs, whose tables are there: the restore reports it instead of success
                Assert.Contains("There is already an object named 'mx_websetting'", user.PostBack("/admin/systeminfo/sql_helper.aspx", "btnSaveIni"));
            }
        }

        [Fact]
        public void A47_CheckObjectReportsAComponentAsMissing()
        {
            // The whole response is the component name followed by a red not-installed label.
            using (var user = Browser.SignedInAdmin())
                Assert.Equal("Scripting.FileSystemObject组件<font color='Red'>未安装</font>",
                    user.Get("/admin/plugin/check_object.aspx?objName=Scripting.FileSystemObject"));
        }
    }
}
