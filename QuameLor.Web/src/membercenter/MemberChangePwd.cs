/*
 * Renders the member password-change template through TplView. It first loads the current member's
 * MemberAccount, MemberColor, MemberInfo, MemberRank and MemberStyle records, plus the product
 * class data used by the shared page header. The member id from GetMemeberId keys every lookup
 * except the rank, which comes from the account's UserGroup. The page finds the dictionary key of
 * the queried product class and walks that key's prefixes to build the class path list. The
 * template file path is looked up by the name me_editpwd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using QuameLor.Common.WebPage;
using QuameLor.BLL.Member;
using  QuameLor.Web.UI;
using QuameLor.Model.Member;
using YZS.ViewEngine;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.SystemInfo;

namespace QuameLor.Web.membercenter
{
    /// <summary>
    /// 修改密码
    /// </summary>
    public class MemberChangePwd : System.Web.UI.Page
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        private int uid = 0;
        /// <summary>
        /// 站点配置
        /// </summary>
        private SysParameter sp = new SysParameter();
        QuameLor.BLL.Member.MemberAccount acc_bll = new QuameLor.BLL.Member.MemberAccount();
        QuameLor.BLL.Member.MemberColor cor_bll = new QuameLor.BLL.Member.MemberColor();
        QuameLor.BLL.Member.MemberInfo inf_bll = new QuameLor.BLL.Member.MemberInfo();
        QuameLor.BLL.Member.MemberRank rank_bll = new QuameLor.BLL.Member.MemberRank();
        QuameLor.BLL.Member.MemberStyle sty_bll = new QuameLor.BLL.Member.MemberStyle();
        protected void Page_Load(object sender, EventArgs e)
        {
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();//获取会员编号
            QuameLor.Model.Member.MemberAccount acc_model = acc_bll.GetModel(uid);
            QuameLor.Model.Member.MemberColor cor_model = cor_bll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo inf_model = inf_bll.GetModel(uid);
            // When there is no account, the rank is looked up with 0.
            QuameLor.Model.Member.MemberRank rank_model = rank_bll.GetModel(acc_model == null ? 0 : Convert.ToInt32(acc_model.UserGroup));
            QuameLor.Model.Member.MemberStyle sty_model = sty_bll.GetModelByID(uid);
            QuameLor.BLL.SystemInfo.MouldInfo bll = new QuameLor.BLL.SystemInfo.MouldInfo();

            TplView view = new TplView();
            // Trailing slashes and backslashes are trimmed and exactly one slash is added, so
            // "tpl/" and "tpl\" both become "tpl/".
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + '/';

            Product tmp = new Product();
            tmp.ProductClassListData_Get();

            view.Assign("Product", tmp);

            //构建本级产品分类

            tmp.ProductClassListData_Get();

            Dictionary<string, Model.Product.Productclass> proClassListData = tmp.ProductClassListData;
            Dictionary<string, List<Model.Product.Productclass>> proClassListDatas = tmp.ProductClassListDatas;

            int q_ProId = PageRequest.GetInt("q_proId");
            // A missing or unknown q_proId falls back to an empty Productclass, and that object's
            // ID then replaces q_ProId.
            Model.Product.Productclass q_ProClass = proClassListData.ContainsKey("id_" + q_ProId) ? proClassListData["id_" + q_ProId] : new Model.Product.Productclass();

            q_ProId = q_ProClass.ID;

            view.Assign("QueryProductClass", q_ProClass);

            view.Assign("sp", sp);

            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            // Starts as "1". The loop overwrites it with each dictionary key whose class ID equals
            // the queried class's ID, so the last match in enumeration order wins.
            string q_level = "1";
            //遍历产品分类
            foreach (KeyValuePair<string, Model.Product.Productclass> kvarry in proClassListData)
            {
                view.Assign("Head_ProductClass_" + kvarry.Key, kvarry.Value);

                if (kvarry.Value.ID == q_ProClass.ID)
                    q_level = kvarry.Key;
            }
            view.Assign("QueryProductClass_level", q_level);

            // The key is split on underscores and its prefixes are looked up from longest to
            // shortest, e.g. "1_4_9" gives "1_4_9", "1_4" and "1". Reverse then orders the list
            // from the top level down. Each prefix must be a key in proClassListData, otherwise
            // the indexer throws.
            List<string> q_level_list = q_level.Split('_').ToList();

            //查询类型路径
            List<Model.Product.Productclass> itemProductClasses = new List<Model.Product.Productclass>();

            while (q_level_list.Count > 0)
            {
                itemProductClasses.Add(proClassListData[string.Join("_", q_level_list.ToArray())]);
                q_level_list.RemoveAt(q_level_list.Count - 1);
            }
            itemProductClasses.Reverse();


            view.Assign("QueryProductClasses", itemProductClasses);

            //遍历同级数据
            foreach (KeyValuePair<string, List<Model.Product.Productclass>> kvarry in proClassListDatas)
                view.Assign("Head_ProductClasses_" + kvarry.Key, kvarry.Value);

            //产品参数
            foreach (KeyValuePair<string, List<Model.Product.productproperty>> kp in tmp.ProductPropertyListDatas)
                view.Assign("Head_ProductProperty_" + kp.Key, kp.Value);

            //遍历Session
            for (int i = 0; i < Session.Keys.Count; i++)
                view.Assign(Session.Keys[i], Session[i]);

            view.Assign("MemberAccount", acc_model);
            view.Assign("MemberColor", cor_model);
            view.Assign("MemberInfo", inf_model);
            view.Assign("MemberRank", rank_model);
            view.Assign("MemberStyle", sty_model);            

            // A new data context is handed to the template so the template can run its own
            // queries.
            view.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
            // The template path comes from the MouldInfo record named me_editpwd.
            view.Display(bll.GetModelName("me_editpwd").WebPagePath, false, true);
            
            

        }
    }
}
