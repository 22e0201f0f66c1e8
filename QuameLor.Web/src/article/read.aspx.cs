/*
 * Renders an article reading page through the YZS template engine, assigning product category
 * data, article channel data and their breadcrumb paths to named template variables. The article
 * comes from the q_Id query value, and a missing article redirects to the article index. A paged
 * article list for the article's channel is queried using paging, order and filter values from the
 * query string. Session entries are copied into the template too, and finally the page registered
 * for the "infocontent" model is displayed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuameLor.Model.SystemInfo;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.WebPage;
using QuameLor.TemplateAction.Data;
using YZS.ViewEngine;

namespace QuameLor.Web.article
{
    /// <summary>
    /// 文章内容阅读页
    /// </summary>
    public partial class read : System.Web.UI.Page
    {
        private int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TplView tpl = new TplView();
                // TplDirectory is set through the type, not the tpl instance. TrimEnd plus "/"
                // leaves exactly one trailing slash, so "tpl/default/" and "tpl/default\" both end
                // as "tpl/default/" after the DummyPaht prefix.
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";
                #region 网站基础数据加载
                QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();
                product.ProductClassListData_Get();
                tpl.Assign("Product", product); //View获取产品数据
                product.ProductClassListData_Get();
                var productClassListData = product.ProductClassListData;
                var productClassListDatas = product.ProductClassListDatas;
                //当前传入产品分类处理
                var pid = PageRequest.GetInt("q_proId");
                // Categories are looked up under keys of the form "id_" plus the ID; an unknown
                // pid yields an empty Productclass instead of a failed lookup.
                var query_product_class = productClassListData.Keys.Contains("id_" + pid) ? productClassListData["id_" + pid] : new QuameLor.Model.Product.Productclass();
                if (pid != query_product_class.ID) pid = 0;
                tpl.Assign("QueryProductClass", query_product_class);
                tpl.Assign("sp", sp);
                tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                var query_product_class_level = "1";
                // Besides exposing every entry, the loop records the key of the last entry whose
                // ID matches the current category. If nothing matches, the level stays "1".
                foreach (var item in productClassListData)
                {
                    tpl.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == query_product_class.ID) query_product_class_level = item.Key;
                }
                tpl.Assign("QueryProductClass_level", query_product_class_level);
                // The level key is cut back one underscore segment at a time: "1_4_2" looks up
                // "1_4_2", "1_4" and "1", and Reverse puts them in root-first order for the
                // breadcrumb. Each prefix is read with the indexer, so each must be a key in the
                // map.
                var list_class = query_product_class_level.Split('_').ToList();
                var list_query_product_class = new List<QuameLor.Model.Product.Productclass>();
                while (list_class.Count > 0)
                {
                    list_query_product_class.Add(productClassListData[string.Join("_", list_class.ToArray())]);
                    list_class.RemoveAt(list_class.Count - 1);
                }
                list_query_product_class.Reverse();
                tpl.Assign("QueryProductClasses", list_query_product_class);
                foreach (var item in productClassListDatas) tpl.Assign("Head_ProductClasses_" + item.Key, item.Value);
                foreach (var item in product.ProductPropertyListDatas) tpl.Assign("Head_ProductProperty_" + item.Key, item.Value);
                // Session entries are exposed under their own key names, so templates can read
                // session values directly.
                for (int i = 0; i < Session.Keys.Count; i++) tpl.Assign(Session.Keys[i], Session[i]);
                #endregion
                //文章数据
                QuameLor.TemplateAction.Data.Article article = new QuameLor.TemplateAction.Data.Article();
                tpl.Assign("Articles", article); //View获取文章数据
                article.ArticleChannelListData_Get();
                var articleChannelListData = article.ArticleChannelListData;
                var articleChannelListDatas = article.ArticleChannelListDatas;
                //传入处理
                string channelId = string.Empty;
                var infoId = PageRequest.GetInt("q_Id");
                var model = new BLL.SystemInfo.Article().GetModel(infoId);
                if (model == null)
                {
                    // Response.Redirect with a single argument ends the response, so the null
                    // model is never read below.
                    Response.Redirect(sp.DummyPaht + "article/index.aspx");
                }
                channelId = model.Channel;
                tpl.Assign("Article", model);
                // An article whose channel is not in the map falls back to the first top-level
                // channel for display. The next line then resets channelId to "0", so the list
                // below is queried with "0" rather than the fallback channel.
                var query_ArticleChannel = articleChannelListData.Keys.Contains("id_" + channelId) ? articleChannelListData["id_" + channelId] : articleChannelListDatas["level1"][0];
                if (channelId != query_ArticleChannel.Id) channelId = "0";
                tpl.Assign("QueryArticleChannel", query_ArticleChannel);
                tpl.Assign("Head_ArticleChannel_Path", sp.DummyPaht + "article/index.aspx");
                var query_ArticleChannel_level = "1";
                // Same level-key and breadcrumb construction as for product categories above,
                // applied to article channels.
                foreach (var item in articleChannelListData)
                {
                    tpl.Assign("Head_ArticleChannel_" + item.Key, item.Value);
                    if (item.Value.Id == query_ArticleChannel.Id) query_ArticleChannel_level = item.Key;
                }
                tpl.Assign("QueryArticleChannel_level", query_ArticleChannel_level);
                var list_ArticleChannel = query_ArticleChannel_level.Split('_').ToList();
                var list_query_ArticleChannel = new List<QuameLor.Model.SystemInfo.ArticleChannel>();
                while (list_ArticleChannel.Count > 0)
                {
                    list_query_ArticleChannel.Add(articleChannelListData[string.Join("_", list_ArticleChannel.ToArray())]);
                    list_ArticleChannel.RemoveAt(list_ArticleChannel.Count - 1);
                }
                list_query_ArticleChannel.Reverse();
                tpl.Assign("QueryArticleChannels", list_query_ArticleChannel);
                foreach (var item in articleChannelListDatas) tpl.Assign("Head_ArticleChannels_" + item.Key, item.Value);
                #region 列表
                var c_keyword = string.Empty;
                var keyword = PageRequest.GetString("keyword");
                var key = PageRequest.GetString("key");
                if (string.IsNullOrEmpty(key)) key = "审核";
                var order = PageRequest.GetInt("order");
                // Values below 1, for example 0, become order 3; key likewise falls back to a
                // fixed filter value when empty.
                if (order < 1) order = 3;
                var pageSize = PageRequest.GetInt("pagesize");
                var pageIndex = PageRequest.GetInt("pageindex");
                var recordCount = 0;
                var pageCount = 0;
                // Paging values are passed by ref so GetList can write back the size, index and
                // counts it actually used. ArticleListFilter on the next line is built after the
                // call and so carries those values. c_keyword stays empty.
                tpl.Assign("ArticleList", article.GetList(channelId, ref pageSize, ref recordCount,  ref pageIndex, ref pageCount, c_keyword, keyword, key, order)); //返回文章列表
                tpl.Assign("ArticleListFilter",new { Channel = channelId, PageSize = pageSize, RecordCount = recordCount, PageIndex=pageIndex ,PageCount=pageCount,Order=order,Keyword=keyword,Key=key});
                #endregion
                tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
                // The page layout is not fixed here: the template path comes from the
                // "infocontent" model record.
                tpl.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("infocontent").WebPagePath, true); //读取该模型下文章内容页面
            }
        }
    }
}
