/*
 * Drives the admin product pages, the product and gift pickers, and the Excel import through a
 * signed-in admin Browser, checking the answers and the mx_product rows they leave. Classes,
 * sizes, properties and products used as fixtures are inserted directly with Insert, which returns
 * the new id, and values are read back as strings. The local Get exists for requests that need a
 * chosen Referer: the edit page reached with the product-step referer saves the product as a new
 * row instead of updating it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin products, the Excel import and the pickers (jobs A04–A06), signed in as the admin.</summary>
    [Collection("site")]
    public class AdminProductTests
    {
        const string Dir = "/admin/product/";
        readonly SiteFixture site;
        public AdminProductTests(SiteFixture site) { this.site = site; }

        static string Get(Browser user, string path, string referer)
        {
            using (var client = new HttpClient(new HttpClientHandler { CookieContainer = user.Cookies }))
            {
                var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:" + TestStack.SitePort + path);
                request.Headers.Referrer = new Uri("http://127.0.0.1/" + referer);
                return Browser.Read(client.SendAsync(request).Result);
            }
        }

        [Fact]
        public void A05_AProductWithSizesAPropertyAndAPictureIsFoundRepricedHiddenBatchEditedCopiedAndDeleted()
        {
            // The class hangs under class 2 with parent path 0,2, so its products are listed for
            // cid=2 but not for cid=1.
            string cid = Insert("insert into mx_productclass(fatherid,name,parentpath,sort) values(2,'H8衬衫','0,2',9)");
            string s = Insert("insert into mx_prosize(cid,name,state,sort) values(" + cid + ",'S',1,1)");
            string m = Insert("insert into mx_prosize(cid,name,state,sort) values(" + cid + ",'M',1,2)");
            // The property's new id is also the name of its form field, which is why it is posted
            // as a field name with the value 中国.
            string property = Insert("insert into mx_productproperty(cid,filed,datavalue,type,isrequire,sort,state) values('" + cid + "','产地','',4,0,1,1)");
            using (var user = Browser.SignedInAdmin())
            {
                string add = Dir + "product_edit.aspx?cid=" + cid;
                // The submit starts from the freshly fetched form and adds a file triple of field,
                // file name and content type.
                Assert.Contains("H8牛津衬衫", user.Submit(add, user.Get(add), "butSave", new[] { "fuListPic", "pic.jpg", "image/jpeg" },
                    "txtName", "H8牛津衬衫", "txtShopPrice", "88", "txtStock", "20", "txtUpCount", "10", "selUnit", "件",
                    "cbxProSize$0", s, "cbxProSize$1", m, property, "中国"));
                string id = One("select pro_ID from mx_product where pro_Name='H8牛津衬衫'");
                // pro_size holds the size ids joined with commas, and pro_Property holds
                // "id,value|" for each property.
                Assert.Equal(s + "," + m + "|" + property + ",中国|", One("select pro_size+'|'+pro_Property from mx_product where pro_ID=" + id));
                // The thumbnail path is stored relative to the site's uploadfiles folder.
                Assert.True(File.Exists(site.SitePath("uploadfiles" + One("select pro_Thumbnail from mx_product where pro_ID=" + id))));
                // the picture the product page shows answers
                string picture = Regex.Match(user.Get("/product/product_content.aspx?q_proId=" + id), "<img src=\"([^\"]+)\"").Groups[1].Value;
                Assert.Equal(HttpStatusCode.OK, user.Send(HttpMethod.Get, picture).StatusCode);

                // The keyword is part of the product name, URL-encoded as UTF-8.
                Assert.Contains("H8牛津衬衫", user.Get(Dir + "product_list.aspx?keyword=%E7%89%9B%E6%B4%A5"));
                Assert.Contains("H8牛津衬衫", user.Get(Dir + "product_list.aspx?cid=2"));
                Assert.DoesNotContain("H8牛津衬衫", user.Get(Dir + "product_list.aspx?cid=1"));
                // The Ajax answer echoes the new price. The next post sets Audit to 0, which hides
                // the product.
                Assert.Equal("{message:0,content:'66.5',error:0}", user.Post(Dir + "product_list.aspx?is_ajax=1", "act", "edit_pro_ShopPrice", "val", "66.5", "id", id));
                user.Post(Dir + "product_list.aspx", "Option", "Is", "id", id, "name", "Audit", "value", "0");
                Assert.Equal("66.5|0", One("select convert(varchar(10),pro_ShopPrice)+'|'+convert(varchar(10),pro_Audit) from mx_product where pro_ID=" + id));

                string edit = Dir + "product_edit.aspx?cid=" + cid + "&id=" + id;
                // With this Referer the save creates a copy under the new name. The copy keeps the
                // sizes and the repriced 66.5, and the original stays in place.
                user.Submit(edit, Get(user, edit, "admin/product/productstepone_edit.aspx"), "butSave", null, "txtName", "H8牛津衬衫二");
                string copy = One("select pro_ID from mx_product where pro_Name='H8牛津衬衫二'");
                Assert.Equal(s + "," + m + "|66.5", One("select pro_size+'|'+convert(varchar(10),pro_ShopPrice) from mx_product where pro_ID=" + copy));

                string batch = Dir + "product_batch_edite.aspx?barchId=" + id + "," + copy;
                // The first submit ticks stock item 10 to bring up its box, and the second saves
                // 321 to both products while leaving the price alone.
                string ticked = user.Submit(batch, user.Get(batch), "ctl00$workspace$cbxItemList$10", null, "ctl00$workspace$cbxItemList$10", "库存");
                Assert.Contains("更新成功，共更新2条数据", user.Submit(batch, ticked, "ctl00$workspace$ltbSave", null, "ctl00$workspace$txtStock", "321"));
                Assert.Equal("321|321|66.5", One("select convert(varchar(10),min(pro_Stock))+'|'+convert(varchar(10),max(pro_Stock))+'|'+convert(varchar(10),min(pro_ShopPrice)) from mx_product where pro_ID in (" + id + "," + copy + ")"));

                Assert.Equal("ok", user.Post(Dir + "product_list.aspx", "Option", "del", "id", copy));
                // After deleting the copy, only the original's name is left.
                Assert.Equal("1", One("select count(*) from mx_product where pro_Name like 'H8牛津衬衫%'"));
            }
        }

        [Fact]
        public void A05_SavingAProductKeepsItsSaleTypeFlagsAndContentTemplate()
        {
            // The flags and templates are set to values that differ from the form defaults, so a
            // save that dropped them would be visible.
            string id = Insert("insert into mx_product(pro_Property,cid,pro_BrandID,pro_Name,pro_ShopPrice,pro_Stock,pro_Unit,pro_AuditCount,pro_Audit,pro_State,pro_IsAllowComment,pro_size,"
                + "pro_SaleType,pro_isLack,pro_isFlush,pro_ContentTemplate,pro_Templates) values('','3',1,'H8保存商品',59,100,'件',100,1,'1|1|0|0|1|1|',1,'S',2,1,1,'c.html','t.html')");
            using (var user = Browser.SignedInAdmin())
            {
                string edit = Dir + "product_edit.aspx?cid=3&id=" + id;
                // Saving the page unchanged must keep every one of those values.
                Assert.Contains("操作成功，您的商品信息已修改。", user.PostBack(edit, "butSave"));
                Assert.Equal("2|1|1|c.html|t.html", One("select convert(varchar(9),pro_SaleType)+'|'+convert(varchar(9),pro_isLack)+'|'+convert(varchar(9),pro_isFlush)+'|'+pro_ContentTemplate+'|'+pro_Templates from mx_product where pro_ID=" + id));
            }
        }

        [Fact]
        public void A04_ThePickerListsProductsAndGreysThoseInAGroupBuy()
        {
            string id = Insert("insert into mx_product(pro_Name,pro_Unit,pro_Stock) values('H8拣选商品','件',7)");
            // Linking the product to a group buy is what greys it in the picker's designation 3
            // view.
            Insert("insert into mx_productintegratepurchase(productid) values(" + id + ")");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("sFiles('" + id + "','H8拣选商品');\">H8拣选商品</span></td><td>7件</td>", user.Get("/admin/include/selproductinfo.aspx"));
                Assert.Contains("<span style='color:#666666'>H8拣选商品</span>", user.Get("/admin/include/selproductinfo.aspx?w_s_pro_Designation=3"));
                Assert.Contains("sFiles('1','服装')", user.Get("/admin/include/selprogiftpackage.aspx"));
            }
        }

        [Fact]
        public void A06_AnImportWithoutTheJetProviderShowsTheCaughtError()
        {
            using (var user = Browser.SignedInAdmin())
            {
                string path = Dir + "product_import.aspx", form = user.Get(path);
                // An empty upload gives the select-file message. An .xls reaches the OleDb
                // provider and shows its caught error, leaving no .xls behind in the upload
                // folder.
                Assert.Contains("请导入您要上传的Excel文件!", user.Submit(path, form, "lbtnSave", new[] { "fuExcecl", "", "application/octet-stream" }));
                Assert.Contains("OleDb is not implemented.", user.Submit(path, form, "lbtnSave", new[] { "fuExcecl", "goods.xls", "application/vnd.ms-excel" }));
                Assert.Empty(Directory.GetFiles(site.SitePath("admin/product/file"), "*.xls"));
                Assert.Contains("商品管理", user.Get(Dir + "product_list.aspx"));
            }
        }

        [Fact]
        public void AnEmptyNameAPictureOfTheWrongKindAndABatchWithoutProductsGetTheCodesMessages_DemoProductsOpen()
        {
            using (var user = Browser.SignedInAdmin())
            {
                string add = Dir + "product_edit.aspx?cid=3", page = user.Get(add);
                // The name box carries the attributes that drive its client-side required check.
                Assert.Contains("name=\"ctl00$workspace$txtName\" id=\"txtName\" tip=\"输入商品名称的名称\" validatetype=\"isnull\" warning=\"必填\" error=\"该项为必填项\"", page);
                // A png is refused, and an up count above the stock is refused. Neither product is
                // saved.
                Assert.Contains("操作失败，只能上传 .gif,.jpg,.jpeg,.bmp 格式的文件！", user.Submit(add, page, "butSave", new[] { "fuListPic", "pic.png", "image/png" }, "txtName", "H8错图"));
                Assert.Contains("上架数请不要超过库存数量!", user.Submit(add, page, "butSave", null, "txtName", "H8超量", "txtStock", "1", "txtUpCount", "5"));
                Assert.Equal("0", One("select count(*) from mx_product where pro_Name like 'H8%图' or pro_Name='H8超量'"));
                string batch = Dir + "product_batch_edite.aspx";
                // A batch page opened without product ids has nothing to update.
                Assert.Contains("操作失败，没有要更新的数据", user.Submit(batch, user.Get(batch), "ctl00$workspace$ltbSave", null));
                // the demo products carry the flags and the area the admin pages read
                Assert.Contains("条纹V领T恤", user.Get(Dir + "product_edit.aspx?cid=3&id=2"));
                // Changing a state on a demo product answers with ok= and the value that was set.
                Assert.Equal("ok=0", user.Post(Dir + "product_list.aspx", "Option", "ChangeStates", "id", "2", "index", "3", "value", "0"));
            }
        }
    }
}
