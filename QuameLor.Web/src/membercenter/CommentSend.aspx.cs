/*
 * Shows the member page for reviewing a product and stores the review. It first checks that the
 * product in q_proId is among the member's ordered products. When a title was posted, it then
 * saves a comment that waits for moderation. Afterwards it loads the member's account, color,
 * info, rank and style records and builds the product-class breadcrumb. It then copies session
 * values into the view and renders the me_sendcomment template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using YZS.ViewEngine;
using QuameLor.Common.WebPage;
using QuameLor.TemplateAction.Data;
using QuameLor.Model.Product;
using QuameLor.BLL.SystemInfo;
using QuameLor.Web.App_DataAccess;
using QuameLor.BLL.Product;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
using QuameLor.Common.DataBase;
using QuameLor.Model.Order;
using QuameLor.Web.UI;
using System.Data.SqlClient;

namespace QuameLor.Web.membercenter
{
    public partial class CommentSend :System.Web.UI.Page
    {
        QuameLor.BLL.Product.ProComment bll = new QuameLor.BLL.Product.ProComment();
        QuameLor.Model.Product.ProComment model = new QuameLor.Model.Product.ProComment();
        QuameLor.BLL.Product.ProductInfo pbll = new QuameLor.BLL.Product.ProductInfo();
        QuameLor.Model.Product.ProductInfo pmodel = new QuameLor.Model.Product.ProductInfo();
        /// <summary>
        /// Set at the start of Page_Load and used both as the comment's owner and as the key for
        /// all the member lookups.
        /// </summary>
        int uid = 0;
        SysParameter sp = new SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断会员是否已经登录，如果没登录，则跳至登录
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();

            int proid = PageRequest.GetQueryInt("q_proId");
            //判断该会员是否已经购买该商品
            DataByPage ds = pbll.GetOrderProductComment(QuameLor.Web.UI.MemberInfo.GetMemeberName());
            string opname = string.Empty;
            using (SqlDataReader dr = ds.DataReader)
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // IDs are compared as strings, so the match is on the exact decimal text.
                        // opname serves only as a found flag.
                        if (proid.ToString() == dr["pro_ID"].ToString())
                        {
                            opname = dr["pro_ID"].ToString();
                            break;
                        }
                    }
                }
            }
            // The reader is closed when its using block ends; the DataByPage wrapper is disposed
            // separately here.
            ds.Dispose();
            if (opname == string.Empty)
            {
                Script.AlertAndGoBack("您还没有购买该商品，不能评论！");
            }

            string title = PageRequest.GetFormString("txtTitle");
            string body =PageRequest.GetFormString("txtBody");
            int compex = PageRequest.GetFormInt("compex");
            int outward = PageRequest.GetFormInt("outward");
            int cosy = PageRequest.GetFormInt("cosy");
            int aboutsize = PageRequest.GetFormInt("aboutsize");

            // A save needs a non-empty title and a positive product ID. The body and the four
            // rating values are stored as posted, with no range check.
            if (title != "" && proid>0)
            {
                string uname = QuameLor.Web.UI.MemberInfo.GetMemeberName();

                model.pid = proid;
                model.uid = uid;
                model.userid = uname;

                model.compex = compex;
                model.outward = outward;
                model.cosy = cosy;
                model.aboutsize = aboutsize;

                model.title = title;
                model.body = body;
                model.createdate = DateTime.Now;
                model.isindex = 0;
                // New comments start with state 0 and isindex 0, and the alert text tells the user
                // they await review.
                model.state = 0;
                bll.Add(model);

                Script.AlertAndRedirect("评论提交成功，请等待审核！", Request.Url.ToString());
            }

            QuameLor.BLL.Member.MemberAccount mabll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor macbll = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo mibll = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank mrbll = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle mstbll = new QuameLor.BLL.Member.MemberStyle();

            QuameLor.Model.Member.MemberAccount macmodel = mabll.GetModel(uid);
            QuameLor.Model.Member.MemberColor mcmodel = macbll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo mimodel = mibll.GetModel(uid);
            // With no account record, rank 0 is requested instead of reading UserGroup from null.
            QuameLor.Model.Member.MemberRank mrmodel = mrbll.GetModel(macmodel==null?0:Convert.ToInt32(macmodel.UserGroup));
            QuameLor.Model.Member.MemberStyle mstmodel = mstbll.GetModelByID(uid);

            TplView view = new TplView();

            string path = sp.DummyPaht;
            string web = sp.WebSiteTemplatePath;
            // Directory is the virtual root plus the template path with trailing slashes removed,
            // then one "/". For example, "/" and "tpl/default\" give "/tpl/default/".
            TplView.TplDirectory = path + web.TrimEnd('/', '\\') + "/";   //网站模板目录

            QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();
            product.ProductClassListData_Get();

            view.Assign("Product", product);

            product.ProductClassListData_Get();

            int ztpro_id = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");

            Dictionary<string, QuameLor.Model.Product.Productclass> lct = product.ProductClassListData;
            Dictionary<string, List<QuameLor.Model.Product.Productclass>> lctn = product.ProductClassListDatas;

            // Finds the class whose ID matches q_proId through its "id_" key. An unknown ID falls
            // back to a new, empty Productclass.
            QuameLor.Model.Product.Productclass lctx = lct.Keys.Contains("id_" + ztpro_id) ? lct["id_" + ztpro_id] : new QuameLor.Model.Product.Productclass();
            ztpro_id = lctx.ID;

            view.Assign("QueryProductClass", lctx);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            string ztLevel = "1";
            // ztLevel ends up as the last key, in dictionary order, whose class has lctx's ID. It
            // stays "1" if no class matches.
            foreach (var item in lct)
            {
                view.Assign("Head_ProductClass_" + item.Key, item.Value);
                if (item.Value.ID == lctx.ID) ztLevel = item.Key;
            }

            view.Assign("QueryProductClass_level", ztLevel);

            var myTempLevel = ztLevel.Split('_').ToList();
            List<QuameLor.Model.Product.Productclass> classpath = new List<QuameLor.Model.Product.Productclass>();

            // Builds the breadcrumb by dropping the last segment on each pass: level "1_3_7" looks
            // up "1_3_7", then "1_3", then "1". Reverse then puts the root first. Every prefix
            // must be a key in lct, or the indexer throws KeyNotFoundException.
            while (myTempLevel.Count > 0)
            {
                classpath.Add(lct[string.Join("_", myTempLevel.ToArray())]);
                myTempLevel.RemoveAt(myTempLevel.Count - 1);
            }
            classpath.Reverse();
            view.Assign("QueryProductClasses", classpath);

            foreach (var item in lctn)
                view.Assign("Head_ProductClasses_" + item.Key, item.Value);

            foreach (var item in product.ProductPropertyListDatas)
                view.Assign("Head_ProductProperty_" + item.Key, item.Value);

            //会话变量赋值
            for (int i = 0; i < Session.Keys.Count; i++)
                view.Assign(Session.Keys[i], Session[i]);

            //栏目模板赋值
            view.Assign("MemberAccount", macmodel);
            view.Assign("MemberColor", mcmodel);
            view.Assign("MemberInfo", mimodel);
            view.Assign("MemberRank", mrmodel);
            view.Assign("MemberStyle", mstmodel);

            // ProductInfo is loaded with the same proid that passed the purchase check.
            view.Assign("ProductInfo", pbll.GetModel(proid));

            view.Assign("QuameLor", new QuameLorDataContext());

            //将页面渲染内容输出到浏览器
            view.Display(new MouldInfo().GetModelName("me_sendcomment").WebPagePath, false, true);
        }
    }
}
