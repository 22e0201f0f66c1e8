/*
 * Handles the third step of password recovery: the query string carries a user name (r) and a
 * token (g), and the posted form carries the new password twice. When both passwords match, the
 * user exists and the stored Signed value equals the token, the password is replaced and a fresh
 * token is stored. With no user name it shows a failure alert and then renders the page template,
 * feeding it product class data, site parameters, session values and a data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.BLL.Member;

namespace QuameLor.Web.membercenter
{
    /// <summary>
    /// 找回密码第三步
    /// </summary>
    public partial class GetPwdStep3 : System.Web.UI.Page
    {
        MemberAccount bll = new MemberAccount();
        QuameLor.Model.Member.MemberAccount model = new Model.Member.MemberAccount();
        int uid = 0;
        /// <summary>
        /// Site parameters supply the template root and the product class link, and are also passed
        /// to the view as "sp".
        /// </summary>
        UI.SysParameter sp = new UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            string userName = PageRequest.GetQueryString("r");
            string signed = PageRequest.GetQueryString("g");
            string pwd1 = PageRequest.GetFormString("txtRePwd1");
            string pwd2 = PageRequest.GetFormString("txtRePwd2");
            // On a plain first visit both fields are empty and therefore equal, so this test
            // passes and flow reaches the branches below.
            if (pwd1 != pwd2)
            {
                Script.Alert("输入密码不一致");
            }
            else
            {
                // A user name with an empty password matches neither branch, so the request ends
                // without any alert or update.
                if (userName != "" && pwd2 != "")
                {
                    model = bll.GetModel(userName);
                    if (model == null)
                    {
                        Script.Alert("不存在该用户!");

                    }
                    else
                    { 
                        if(model.Signed!=signed)
                        {
                            Script.Alert("标识不正确!");
                        }
                        else
                        {
                            model.PassWord = pwd2;
                            // Replacing Signed with a new GUID means the old g value no longer
                            // matches, so the same link cannot change the password a second time.
                            model.Signed = Guid.NewGuid().ToString();
                            bll.Update(model);
                            
                            Script.Alert("密码修改成功!");
                        }
                    }
                }
                else if (userName == "")
                {
                    Script.AlertAndGoBack("修改密码失败!");

                    //产品导航(列表)
                    YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();

                    // TplDirectory is set through the type name rather than on this view instance.
                    YZS.ViewEngine.TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";
                    TemplateAction.Data.Product productdb = new TemplateAction.Data.Product();
                    productdb.ProductClassListData_Get();
                    view.Assign("Product", productdb);

                    //设置商品分类的选择实例

                    productdb.ProductClassListData_Get();
                    int QueryProduct_ProID = PageRequest.GetInt("q_proId");
                    Dictionary<string, Model.Product.Productclass> ProductClassListData = productdb.ProductClassListData;
                    Dictionary<string, List<Model.Product.Productclass>> ProductClassListDatas = productdb.ProductClassListDatas;
                    // The key is "id_" plus q_proId, so q_proId=5 looks up "id_5"; a missing key
                    // falls back to an empty Productclass, whose ID then replaces
                    // QueryProduct_ProID.
                    Model.Product.Productclass QueryProductClass = ProductClassListData.ContainsKey("id_" + QueryProduct_ProID) ? ProductClassListData["id_" + QueryProduct_ProID] : new Model.Product.Productclass();
                    QueryProduct_ProID = QueryProductClass.ID;
                    view.Assign("QueryProductClass", QueryProductClass);

                    //绑定站点简单信息 for example: {#SysParameter:Head_SysParameter_SiteHttp}
                    view.Assign("sp", sp);
                    view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

                    //绑定各级别商品分类的创建的列表 第几级分类列表 以及 每个分类信息
                    string queryProductClass_level = "1";
                    // Each class is exposed under its own key, and the key whose class ID matches
                    // the queried class becomes the level, which stays "1" if none matches.
                    foreach (KeyValuePair<string, Model.Product.Productclass> kv in ProductClassListData)
                    {
                        view.Assign("Head_ProductClass_" + kv.Key, kv.Value);
                        if (kv.Value.ID == QueryProductClass.ID)
                            queryProductClass_level = kv.Key;
                    }
                    view.Assign("QueryProductClass_level", queryProductClass_level);

                    List<string> queryProductClass_levels = queryProductClass_level.Split('_').ToList();
                    List<QuameLor.Model.Product.Productclass> queryProductClasses = new List<QuameLor.Model.Product.Productclass>();
                    // The level key is shortened one segment at a time: "1_3_7" looks up "1_3_7",
                    // then "1_3", then "1", and the reversal below orders them from "1" to
                    // "1_3_7".
                    while (queryProductClass_levels.Count > 0)
                    {
                        queryProductClasses.Add(ProductClassListData[string.Join("_", queryProductClass_levels.ToArray())]);
                        queryProductClass_levels.RemoveAt(queryProductClass_levels.Count - 1);
                    }
                    queryProductClasses.Reverse();
                    view.Assign("QueryProductClasses", queryProductClasses);

                    foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> kv in ProductClassListDatas)
                        view.Assign("Head_ProductClasses_" + kv.Key, kv.Value);
                    foreach (KeyValuePair<string, List<Model.Product.productproperty>> kv in productdb.ProductPropertyListDatas)
                        view.Assign("Head_ProductProperty_" + kv.Key, kv.Value);
                    //Send the Session value to Field Context
                    for (int i = 0; i < this.Session.Keys.Count; i++) view.Assign(this.Session.Keys[i], this.Session[i]);
                    //Get Field Value From Data Bind Class
                    view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                    // The template path comes from the MouldInfo record named "me_getpwd3".
                    view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("me_getpwd3").WebPagePath, false, true);
                }
            }
        }
    }
}
