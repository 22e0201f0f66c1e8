/*
 * Renders the storefront home page through the YZS template engine. It first stops with an install
 * link when the install lock file is missing, and with the closed-site text when the site is
 * switched off. It then points the engine at the configured template folder and loads the product
 * class tree into a TemplateAction Product object. From that tree it assigns the class nodes, the
 * path of the currently searched class, property data and every session entry. It adds ads,
 * albums, brands, latest, hot and per-class product lists, article channels and articles,
 * comments, forum content and a data context. Finally it displays the template registered under
 * "Default".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuameLor.Common.WebPage;
using QuameLor.Web.UI;

using QuameLor.BLL.SystemInfo;
using QuameLor.TemplateAction;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Accessories;

using sp = QuameLor.Web.UI.SysParameter;
using QuameLor.Web.App_DataAccess;

using YZS.ViewEngine;

namespace QuameLor.Web
{
public class _default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region “网站安装项目”状态的验证
        // The lock file is what marks the system as installed. Without it, nothing below runs and
        // the visitor only gets a link to the installer.
        if (!System.IO.File.Exists(Server.MapPath("~/data/install.lock")))
        {
            Response.Write("<center><a href='./install/index.aspx'>请点此进行系统的安装</a></center>");
            Response.End();
        }
        #endregion

            SysParameter so = new SysParameter();

            // When the site is closed, only CloseWebSiteInfo is written and the response ends
            // before any template work.
            if (!so.IsOpenSite)
            {
                Response.Write(so.CloseWebSiteInfo);
                Response.End();
            }


            YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();
            // TplDirectory is set through the type, not through the view instance. TrimEnd makes
            // the path end in exactly one slash, so DummyPaht "/" with "skin/red//" gives
            // "/skin/red/".
            TplView.TplDirectory = so.DummyPaht + so.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/";



            QuameLor.TemplateAction.Data.Product pGetClass = new QuameLor.TemplateAction.Data.Product();

            pGetClass.ProductClassListData_Get();

            view.Assign("Product", pGetClass);

            #region “商品搜索树形结构”当前搜索提交隐藏表单值

            pGetClass.ProductClassListData_Get(); // 用于视图模型输出当前请求的【搜索目录】

            // The q_proId query value selects the product class the search box should show as
            // current.
            int pQueryclassid = Common.WebPage.PageRequest.GetInt("q_proId");

            var pHead_ProductClass_Id = pGetClass.ProductClassListData;
            var pHead_ProductClass_family = pGetClass.ProductClassListDatas;

            // Classes are looked up by the key "id_" plus their ID. An unknown or absent id falls
            // back to a new, empty Productclass, and its ID is used from here on.
            Model.Product.Productclass pQueryclass = pHead_ProductClass_Id.Keys.Contains("id_" + pQueryclassid) ? pHead_ProductClass_Id["id_" + pQueryclassid]
                :
                new Model.Product.Productclass();

            pQueryclassid = pQueryclass.ID; view.Assign("QueryProductClass", pQueryclass);//【搜索目录当前所属ID】

            view.Assign("sp", so);//“系统接口数据静天”

            view.Assign("Head_ProductClass_Path", so.DummyPaht + "product/productclass.aspx");//“商品目录静天路径”

            // 初始为 1 级数据，当前商品搜索对应的目录，1_1_1_1 表示一层当前搜索所属目录的分类，2_1_1_1 表示二层当前搜索所属目录的分类，以此类推...
            string _query_productclass_level = "1";

            foreach (var item in pHead_ProductClass_Id)
            {
                view.Assign("Head_ProductClass_" + item.Key, item.Value);
                // The level key of the current class is taken from the dictionary entry whose
                // value has the same ID. If several match, the last one enumerated wins; if none
                // match, the level stays "1".
                if (item.Value.ID == pQueryclass.ID) _query_productclass_level = item.Key;
            }// 用于视图模型输出商品树形搜索的<select>

            view.Assign("QueryProductClass_level", _query_productclass_level);

            // The level key is cut into parts so that each ancestor can be found by a shorter
            // prefix of the key.
            var __getproductclasslevel = _query_productclass_level.Split('_').ToList();

            List<Model.Product.Productclass> _query_productclasses = new List<Model.Product.Productclass>(); // 用于视图模型输出商品树形搜索的当前静天所属目录

            // For level "2_1_3" the loop looks up "2_1_3", then "2_1", then "2". Every prefix must
            // exist as a key, because the dictionary indexer throws on a missing one.
            while (__getproductclasslevel.Count>0)
            {
                _query_productclasses.Add(pHead_ProductClass_Id[string.Join("_", __getproductclasslevel.ToArray())]);
                __getproductclasslevel.RemoveAt(__getproductclasslevel.Count - 1);
            }

            // Reversing gives a root-first path, for example "2", "2_1", "2_1_3", for
            // breadcrumb-style output.
            _query_productclasses.Reverse();

            view.Assign("QueryProductClasses",_query_productclasses); //【搜索目录反转当前ID的所属家庭】

            foreach (var item in pHead_ProductClass_family) view.Assign("Head_ProductClasses_" + item.Key, item.Value);

            #endregion

            #region 纯静天数据使用演示
            // 纯静天数据使用演示 - 商品属性静天数据引用（当前类客户端浏览器使用的是内存浏览）

            foreach (var item in pGetClass.ProductPropertyListDatas) { view.Assign("Head_ProductProperty_" + item.Key, item.Value); }
            // 纯静天数据使用演示 - 浏览器的Session属性数据的静天 Assign
            for (int i = 0; i < Session.Keys.Count; i++) view.Assign(Session.Keys[i], Session[i]);
            #endregion

            #region 其他表数据数据引用（也可以把数据“取数据显示”封装后使用 Assign 显示）

            // These arguments are shared by all the GetList calls below and go by ref. That is why
            // _topcount and _query_where are set again before each group, so values left behind by
            // an earlier call do not carry over.
            string _keyword = string.Empty; int _topcount = 10, _flazyindex = 0, _where_status = 1, _price_start = 0, _where_recommend = 0; string _price_query = string.Empty; string _query_order = string.Empty; string _query_where = string.Empty; int _html = 3;

            view.Assign("IndexAds", new IndexAds().GetAll());

            // _keyword goes by ref as the album filter, together with a limit of 10 and
            // newest-first order.
            _keyword = "id>0"; view.Assign("ProductAlbumes", pGetClass.GetProductIndexAlbum(_topcount, ref _keyword, "id desc"));

            view.Assign("ProductBrandList", pGetClass.GetProductBrandList("isrecommend=1"));

            #region 最新商品数据静天

            // The latest products come from GetList with no class id (0), a limit of 12 and the
            // flags "home,audit,latest".
            _query_where = "home,audit,latest"; _topcount = 12;

            #region 首页触发使用( Directory )静天首页使用

            view.Assign("LatestProduct", pGetClass.GetList(0, ref _topcount, ref _flazyindex, ref _where_status, ref _price_start, _where_recommend, _price_query, _query_order, _query_where, _html, 0, 0));

            #endregion

            #endregion

            #region 热销商品数据静天

            // The hot products use the same call with the flags "home,audit,hot".
            _query_where = "home,audit,hot"; _topcount = 12;

            #region 首页触发使用( Directory )静天首页使用

            view.Assign("HotProduct", pGetClass.GetList(0, ref _topcount, ref _flazyindex, ref _where_status, ref _price_start, _where_recommend, _price_query, _query_order, _query_where, _html, 0, 0));

            #endregion

            #region 热销商品之 1 层商品目录下数据静天（顶级根目录）

            _query_where = "home,audit"; _topcount = 12;

            #region 首页触发使用( Directory )静天首页使用

            // IndexProduct1 to IndexProduct8 are filled from the first eight first-level classes.
            // With fewer classes, the remaining variables are never assigned. The family
            // dictionary must contain a "level1" entry.
            for(int i=0;i<8;i++)
                if(pHead_ProductClass_family["level1"].Count>i)
                view.Assign("IndexProduct" + (i+1).ToString(), pGetClass.GetList(pHead_ProductClass_family["level1"][i].ID, ref _topcount, ref _flazyindex, ref _where_status, ref _price_start, _where_recommend, _price_query, _query_order, _query_where, _html, 0, 0));

            #endregion
            #endregion
            #endregion

            #region 文章模型使用静天

            #region 活动新闻 - 文章数据静天使用

            QuameLor.TemplateAction.Data.Article _articlechannel = new QuameLor.TemplateAction.Data.Article();

            view.Assign("Article", _articlechannel); view.Assign("Head_ArticleChannel_Path", so.DummyPaht + "article/index.aspx");//“文章目录静天路径”

            // The channel tree is loaded after the Article object is assigned to the view. Because
            // the dictionaries are read from the object only after this call, they are filled.
            _articlechannel.ArticleChannelListData_Get();

            Dictionary<string, Model.SystemInfo.ArticleChannel> Head_ArticleChannel_Id = _articlechannel.ArticleChannelListData;
            Dictionary<string, List<Model.SystemInfo.ArticleChannel>> Head_ArticleChannel_family = _articlechannel.ArticleChannelListDatas;

            foreach (var item in Head_ArticleChannel_family) view.Assign("Head_ArticleChannels_" + item.Key, item.Value);

            #region 首页触发使用副栏目

            _query_where = "home,show"; _topcount = 5;

            #region 首页触发使用( Directory )静天首页使用

            // IndexArticle1 to IndexArticle3 each take up to 5 articles flagged "home,show" from
            // the first three first-level channels, following the same rule for missing channels
            // as the product lists.
            for (int i = 0; i < 3; i++)
                if (Head_ArticleChannel_family["level1"].Count > i)
                    view.Assign("IndexArticle" + (i+1).ToString(), _articlechannel.GetList(Head_ArticleChannel_family["level1"][i].Id, ref _topcount, ref _flazyindex, ref _where_status, ref _price_start, _price_query, _query_order, _query_where, _html));

            #endregion
            #endregion
            #endregion
            #endregion
            #region 首页输出商品评论（已通过审核并为首页显示的彻底）

            BLL.Product.ProComment idx_comment = new BLL.Product.ProComment();
            // At most 6 comments are shown, limited to those with isindex=1 and state=1.
            view.Assign("IndexProComment", idx_comment.GetAll(6, "isindex=1 and state=1"));

            #endregion

            #region 嵌入论坛

            // The view goes by ref so that the forum helper can add its own variables to the same
            // view.
            filehandle.Forum_DNT.ShowForumContent(so, ref view);

            #endregion

            view.Assign("QuameLor", new QuameLorDataContext());

            #endregion


        // The template page comes from the mould record named "Default"; all the variables
        // assigned above are available to it.
        view.Display(new BLL.SystemInfo.MouldInfo().GetModelName("Default").WebPagePath, true, true);
    }
}
}
