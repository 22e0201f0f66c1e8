/*
 * Renders the article listing page through a template view. On first load it sets the template
 * directory and assigns several things to the view: product class data, article channel data,
 * every session entry and a filtered, paged article list. For the product classes and for the
 * article channels, it resolves the queried entry, finds its level key and builds the chain of
 * entries from the root down. Finally it displays the template whose path is registered under
 * "infolist".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using QuameLor.Web.UI;

namespace QuameLor.Web.article
{
    public class index : System.Web.UI.Page
    {
      
        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {

           if (!IsPostBack)
           {
                YZS.ViewEngine.TplView _tmp = new YZS.ViewEngine.TplView();
                string dr = sp.DummyPaht;
                string _style_path = sp.WebSiteTemplatePath;

                // TplDirectory is set on the type, so it applies to every TplView. Trailing
                // slashes are trimmed and one "/" is added, so "/site/" plus "tpl/default/" gives
                // "/site/tpl/default/".
                YZS.ViewEngine.TplView.TplDirectory = dr + _style_path.TrimEnd(new char[] { '/', '\\' }) + "/";
                QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();


                //======================公用类别处理
                product.ProductClassListData_Get();
                _tmp.Assign("Product", product);

                product.ProductClassListData_Get();
                Dictionary<string, QuameLor.Model.Product.Productclass> pclist = product.ProductClassListData;
                Dictionary<string, List<QuameLor.Model.Product.Productclass>> pclistdic = product.ProductClassListDatas;


                int queryProductClass_Id = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
                // Classes are looked up under "id_" plus the id; an unknown or missing q_proId
                // yields a blank class.
                QuameLor.Model.Product.Productclass queryProductClass = pclist.Keys.Contains("id_" + queryProductClass_Id) ? pclist["id_" + queryProductClass_Id] : new QuameLor.Model.Product.Productclass() { };
                if (queryProductClass_Id != queryProductClass.ID) queryProductClass_Id = 0;

                _tmp.Assign("QueryProductClass", queryProductClass);

                _tmp.Assign("sp", sp);
                _tmp.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                string queryProductClass_level = "1";
                // The same dictionary is indexed both by "id_" keys and by level keys. The last
                // key in enumeration order whose entry has the queried ID becomes the level key,
                // which otherwise stays "1".
                foreach (KeyValuePair<string, QuameLor.Model.Product.Productclass> kv in pclist)
                {
                    _tmp.Assign("Head_ProductClass_" + kv.Key, kv.Value);
                    if (kv.Value.ID == queryProductClass.ID) queryProductClass_level = kv.Key;
                }
                _tmp.Assign("QueryProductClass_level", queryProductClass_level);
                List<string> queryProductClasss_level = queryProductClass_level.Split(new char[] { '_' }).ToList();
                List<QuameLor.Model.Product.Productclass> queryProductClasss = new List<QuameLor.Model.Product.Productclass>() { };
                // Each pass looks up the joined segments and then drops the last one, so a level
                // key such as "1_2_3" collects "1_2_3", "1_2" and "1". Reverse then puts the root
                // first.
                while (queryProductClasss_level.Count > 0)
                {
                    queryProductClasss.Add(pclist[string.Join("_", queryProductClasss_level.ToArray())]);
                    queryProductClasss_level.RemoveAt(queryProductClasss_level.Count - 1);
                }
                queryProductClasss.Reverse();
                _tmp.Assign("QueryProductClasses", queryProductClasss);




                // Each child list is also assigned under its dictionary key with the
                // Head_ProductClasses_ prefix.
                foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> kv in pclistdic)
                    _tmp.Assign("Head_ProductClasses_" + kv.Key, kv.Value);



                foreach (KeyValuePair<string, List<QuameLor.Model.Product.productproperty>> kv in product.ProductPropertyListDatas)
                    _tmp.Assign("Head_ProductProperty_" + kv.Key, kv.Value);


                // Exposes each session value to the template under its session key name.
                for (int i = 0; i < Session.Keys.Count; i++)
                    _tmp.Assign(Session.Keys[i], Session[i] as object);




                QuameLor.TemplateAction.Data.Article a = new QuameLor.TemplateAction.Data.Article();
                _tmp.Assign("Article", a);
                a.ArticleChannelListData_Get();
                Dictionary<string, QuameLor.Model.SystemInfo.ArticleChannel> achlist = a.ArticleChannelListData;
                Dictionary<string, List<QuameLor.Model.SystemInfo.ArticleChannel>> achlistdic = a.ArticleChannelListDatas;



                string queryAch_Id = QuameLor.Common.WebPage.PageRequest.GetString("q_Id");
                // An unknown or missing q_Id falls back to the first level-one channel.
                // queryAch_Id is then reset to "0" unless the ids match, so the fallback channel
                // is displayed while GetList receives "0".
                QuameLor.Model.SystemInfo.ArticleChannel queryAch = achlist.Keys.Contains("id_" + queryAch_Id) ? achlist["id_" + queryAch_Id] : achlistdic["level1"][0];
                if (queryAch_Id != queryAch.Id) queryAch_Id = "0";

                _tmp.Assign("QueryArticleChannel", queryAch);
                //======================公用类别处理


                _tmp.Assign("Head_ArticleChannel_Path", sp.DummyPaht + "article/index.aspx");
                string queryAch_level = "1";
                foreach (KeyValuePair<string, QuameLor.Model.SystemInfo.ArticleChannel> kv in achlist)
                {

                    _tmp.Assign("Head_ArticleChannel_" + kv.Key, kv.Value);

                    if (kv.Value.Id == queryAch.Id)
                        queryAch_level = kv.Key;
                }
                _tmp.Assign("QueryArticleChannel_level", queryAch_level);
                List<string> queryAchs_level = queryAch_level.Split(new char[] { '_' }).ToList();
                List<QuameLor.Model.SystemInfo.ArticleChannel> queryAchs = new List<QuameLor.Model.SystemInfo.ArticleChannel>() { };
                while (queryAchs_level.Count > 0)
                {
                    // Same walk as for product classes: the chain runs from the queried channel's
                    // level key up to its root and is reversed afterwards.
                    queryAchs.Add(achlist[string.Join("_", queryAchs_level.ToArray())]);
                    queryAchs_level.RemoveAt(queryAchs_level.Count - 1);
                }
                queryAchs.Reverse();

                _tmp.Assign("QueryArticleChannels", queryAchs);


                foreach (KeyValuePair<string, List<QuameLor.Model.SystemInfo.ArticleChannel>> kv in achlistdic)
                    _tmp.Assign("Head_ArticleChannels_" + kv.Key, kv.Value);






                string order_type_str = string.Empty;
                string keyword = QuameLor.Common.WebPage.PageRequest.GetString("keyword");
                string key = QuameLor.Common.WebPage.PageRequest.GetString("key");
                if (string.IsNullOrEmpty(key))
                    key = "审核";
                int order = QuameLor.Common.WebPage.PageRequest.GetInt("order");
                // A missing or non-positive order falls back to 3.
                if (order < 1) order = 3;
                int pagesize = QuameLor.Common.WebPage.PageRequest.GetInt("pagesize");
                int pageindex = QuameLor.Common.WebPage.PageRequest.GetInt("pageindex");
                int rows = 0;
                int pages = 0;
                // pagesize, rows, pageindex and pages are passed by reference, and GetList runs
                // before the next line. ArticleListFilter therefore carries the values as GetList
                // left them.
                _tmp.Assign("ArticleList", a.GetList(queryAch_Id, ref pagesize, ref rows, ref pageindex, ref pages, order_type_str, keyword, key, order));
                _tmp.Assign("ArticleListFilter", new { queryAchId = queryAch_Id, pz = pagesize, rows = rows, idx = pageindex, pages = pages, order = order, keyword = keyword, key = key });
                _tmp.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());

                 _tmp.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("infolist").WebPagePath, true);
           }
        }

    }
}
