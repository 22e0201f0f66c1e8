/*
 * Handles a delivery request form and renders the product index template. On every request it
 * reads the posted recipient fields. When the name, province, city, district, address and zip are
 * all non-blank and at least one of Tel or Mobile is given, it saves a Magazine record with State
 * 0 and issues an alert-and-redirect to the current URL. On a non-postback request it builds a
 * paged album list filtered to state=1 and ordered by sort, assigns the same product class,
 * ancestor chain and session data as the member center page, and displays the "pro_proindex"
 * template.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.product
{
    public partial class IndexRequire : System.Web.UI.Page
    {
        /// <summary>
        /// A new model is created for each page instance and is filled only when the form passes
        /// the completeness check.
        /// </summary>
        QuameLor.BLL.Member.Magazine bll = new QuameLor.BLL.Member.Magazine();
        QuameLor.Model.Member.Magazine model = new QuameLor.Model.Member.Magazine();
        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            string recivename = PageRequest.GetFormString("textName");
            string Province = PageRequest.GetFormString("ddlProvince");
            string City = PageRequest.GetFormString("ddlCity");
            string Borough = PageRequest.GetFormString("ddlBorough");
            string Address = PageRequest.GetFormString("Address");
            string Zip = PageRequest.GetFormString("Zip");
            string Tel = PageRequest.GetFormString("Tel");
            string Mobile = PageRequest.GetFormString("Mobile");
            // Every field except Tel and Mobile is required; of those two, one is enough. Trim
            // makes whitespace-only values count as empty.
            if (!String.IsNullOrEmpty(recivename.Trim()) && !String.IsNullOrEmpty(Province.Trim()) && !String.IsNullOrEmpty(City.Trim()) && !String.IsNullOrEmpty(Borough.Trim()) && !String.IsNullOrEmpty(Address.Trim()) && !String.IsNullOrEmpty(Zip.Trim()) && (!String.IsNullOrEmpty(Tel.Trim()) || !String.IsNullOrEmpty(Mobile.Trim())))
            {
                model.ReciveName = recivename;
                model.Province = Province;
                model.City = City;
                model.Borough = Borough;
                model.Address = Address;
                model.Zip = Zip;
                model.Phone = Tel;
                model.Mobile = Mobile;
                model.CreateDate = DateTime.Now;
                // New records start with State 0, and both Replace fields are stored as empty
                // strings.
                model.State = 0;
                model.Replace1 = string.Empty;
                model.Replace2 = string.Empty;
                bll.Add(model);
                Script.AlertAndRedirect("提交成功！", Request.Url.ToString());
            }
            // Postbacks skip this block, so no template is rendered for them.
            if (!IsPostBack)
            {
                var tpl = new YZS.ViewEngine.TplView();
                var webPath = this.sp.DummyPaht;
                var tmpath = this.sp.WebSiteTemplatePath;
                YZS.ViewEngine.TplView.TplDirectory = webPath + @tmpath.TrimEnd('/', '\\') + "/"; //替换模板文件的相对路径
                QuameLor.TemplateAction.Data.Product productList = new QuameLor.TemplateAction.Data.Product();
                int pageIndex, pageSize;
                productList.ProductClassListData_Get();   //获得所有的栏目
                tpl.Assign("Product", productList);
                productList.ProductClassListData_Get();
                var argProId = PageRequest.GetInt("q_proId");
                var allProductProducts = productList.ProductClassListData;
                var allProduct_Dictionarys = productList.ProductClassListDatas;

                QuameLor.Common.DataBase.DataByPage dbp = new QuameLor.Common.DataBase.DataByPage();
                // A missing or small page size is raised to 15, for example 0 or 5 becomes 15,
                // while 30 stays 30; there is no upper limit.
                pageSize = PageRequest.GetInt("pagesize");
                if (pageSize < 15) pageSize = 15;
                dbp.PageSize = pageSize;
                // The page index is passed to DataByPage as read, with no range check here.
                pageIndex = PageRequest.GetInt("pageindex");
                dbp.PageIndex = pageIndex;
                dbp.OrderBy = " sort asc";
                dbp.Sql = @" state=1 ";
                // dbp is passed by ref, so GetProductIndexAlbum can change or replace it before it
                // is assigned to the template as "DataByPage".
                tpl.Assign("ProductAlbumes", productList.GetProductIndexAlbum(ref dbp));
                tpl.Assign("DataByPage", dbp);

                var queryProductsProduct = allProductProducts.ContainsKey("id_" + argProId) ? allProductProducts["id_" + argProId] : new Model.Product.Productclass();   // 根据栏目ID得到相应的栏目对象，如果没有就新建一个空的对象。实现绑定时避免出错
                // When the requested id has no class, the lookup returns the empty object and
                // argProId is reset to 0.
                if (argProId != queryProductsProduct.ID) { argProId = 0; }
                tpl.Assign("QueryProductClass", queryProductsProduct);
                tpl.Assign("sp", sp);   //系统参数

                tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                #region  给模板文件赋栏目的值
                // querylevel defaults to "1" and takes the key of the last entry whose ID matches
                // the selected class.
                string querylevel = "1";
                foreach (var item in allProductProducts)
                {
                    tpl.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == queryProductsProduct.ID)
                    {
                        querylevel = item.Key;
                    }
                }
                tpl.Assign("QueryProductClass_level", querylevel);
                // The key's '_' prefixes are looked up from longest to shortest and then reversed,
                // so the list runs from root to selected class; a missing prefix throws
                // KeyNotFoundException.
                var qpList = querylevel.Split('_').ToList();
                var productClassInrock = new List<Model.Product.Productclass>();
                while (qpList.Count > 0)
                {
                    productClassInrock.Add(allProductProducts[string.Join("_", qpList.ToArray())]);
                    qpList.RemoveAt(qpList.Count - 1);
                }
                productClassInrock.Reverse();
                tpl.Assign("QueryProductClasses", productClassInrock);
                foreach (var item in allProduct_Dictionarys)
                {
                    tpl.Assign("Head_ProductClasses_" + item.Key, item.Value);    //将每一级的栏目列表赋给模板文件
                }
                #endregion
                #region  给模板文件赋产品栏目相应的字段
                foreach (var item in productList.ProductPropertyListDatas)
                {
                    tpl.Assign("Head_ProductProperty_" + item.Key, item.Value);    //将产品栏目属性列表赋给模板文件
                }
                #endregion
                #region  赋Session值         
                // Each session entry is assigned to the template under its own key.
                for (var j = 0; j < Session.Keys.Count; j++)
                {
                    tpl.Assign(Session.Keys[j], Session[j]);
                }

                #endregion
                tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
                // The template path comes from the MouldInfo entry named "pro_proindex".
                tpl.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("pro_proindex").WebPagePath, true);
            }
        }
    }

}
