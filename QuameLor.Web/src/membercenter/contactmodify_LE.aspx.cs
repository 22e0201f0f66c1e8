/*
 * Renders the member's contact-edit page from a file-based template. Page_Load loads the current
 * member's account, color, info, rank and style records and points the template engine at the site
 * template folder. It then passes the template the product classes, the queried class and its path
 * from the root, every session value, and the member records. GetColoList and GetStyleList turn
 * every defined color and style into HTML checkbox rows, ticking the ones in the member's saved
 * lists. The template directory and all assignments are set before Display, which renders the page
 * found under the module name "me_edituserinfo".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuameLor.Web.UI;
namespace QuameLor.Web.membercenter
{
    public partial class ContactModify : System.Web.UI.Page
    {
        /// <summary>
        /// Member ID for this request, set at the start of Page_Load and used as the key for every
        /// member lookup.
        /// </summary>
        private int uid = 0;
        /// <summary>
        /// Site settings. DummyPaht and WebSiteTemplatePath build the template directory and the
        /// header class link, and the object itself is passed to the template as "sp".
        /// </summary>
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            uid = MemberInfo.GetMemeberId();
            BLL.Member.MemberAccount account = new BLL.Member.MemberAccount();
            BLL.Member.MemberColor color = new BLL.Member.MemberColor();
            BLL.Member.MemberInfo info = new BLL.Member.MemberInfo();
            BLL.Member.MemberRank rank = new BLL.Member.MemberRank();
            BLL.Member.MemberStyle style = new BLL.Member.MemberStyle();
            // Account, color, info and style are all fetched by the member ID. ModelInfo is
            // dereferenced later for ColorList and StyleList, so the member must have an info
            // record.
            Model.Member.MemberAccount ModelAccount = account.GetModel(uid);
            Model.Member.MemberColor ModelColor = color.GetModelByID(uid);
            Model.Member.MemberInfo ModelInfo = info.GetModel(uid);
            // The rank is looked up by the account's UserGroup. When no account is found, rank ID
            // 0 is passed instead, so a missing account does not throw here.
            Model.Member.MemberRank ModelRank = rank.GetModel(ModelAccount == null ? 0 : Convert.ToInt32(ModelAccount.UserGroup));
            Model.Member.MemberStyle ModelStyle = style.GetModelByID(uid);
            #region 注册模板文件后的工作
            YZS.ViewEngine.TplView Tv = new YZS.ViewEngine.TplView();
            string dummypath = sp.DummyPaht;
            string PathReplaceStr = sp.WebSiteTemplatePath;
            // TplDirectory is set on the type, not on Tv, so every view shares it. Trailing
            // slashes and backslashes are trimmed and exactly one "/" is appended: "/shop/" plus
            // "tpl\\" gives "/shop/tpl/".
            YZS.ViewEngine.TplView.TplDirectory = dummypath + PathReplaceStr.TrimEnd(new char[] { '/', '\\' }) + "/";
            #region 创建数据实例
            TemplateAction.Data.Product ProductStatic = new TemplateAction.Data.Product();
            ProductStatic.ProductClassListData_Get();
            Tv.Assign("Product", ProductStatic);//产品静态方法
            #endregion
            #region 数据类型转换
            ProductStatic.ProductClassListData_Get();
            int Param_proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
            Dictionary<string, Model.Product.Productclass> ProductClassListData = ProductStatic.ProductClassListData;
            Dictionary<string, List<Model.Product.Productclass>> ProductClassListDatas = ProductStatic.ProductClassListDatas;
            // Class entries looked up by ID use the key "id_" plus the number. An absent or
            // unknown q_proId falls back to a new, empty class object instead of throwing.
            Model.Product.Productclass QueryProductClassModel = ProductClassListData.Keys.Contains("id_" + Param_proId) ? ProductClassListData["id_" + Param_proId] : new Model.Product.Productclass();
            Param_proId = QueryProductClassModel.ID;
            Tv.Assign("QueryProductClass", QueryProductClassModel);
            Tv.Assign("sp", sp);
            Tv.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // gradeStr ends as the key of the last dictionary entry whose class ID equals the
            // queried one. If nothing matches, it stays "1".
            string gradeStr = "1";
            foreach (KeyValuePair<string, Model.Product.Productclass> pc in ProductClassListData)
            {
                Tv.Assign("Head_ProductClass_" + pc.Key, pc.Value);
                if (pc.Value.ID == QueryProductClassModel.ID) gradeStr = pc.Key;
            }
            Tv.Assign("QueryProductClass_level", gradeStr);
            //生存商品分类路径
            List<string> gradeStrs = gradeStr.Split('_').ToList();
            List<Model.Product.Productclass> ProductClassModels = new List<Model.Product.Productclass>();
            while (gradeStrs.Count > 0)
            {
                // Each pass drops the key's last "_" segment, so "1_4_9" looks up "1_4_9", then
                // "1_4", then "1". Every such prefix must exist as a key, or the indexer throws.
                ProductClassModels.Add(ProductClassListData[String.Join("_", gradeStrs.ToArray())]);
                gradeStrs.RemoveAt(gradeStrs.Count - 1);
            }
            // Reversing puts the root first, so the template gets the classes for "1", "1_4",
            // "1_4_9" in that order.
            ProductClassModels.Reverse();
            Tv.Assign("QueryProductClasses", ProductClassModels);
            foreach (KeyValuePair<string, List<Model.Product.Productclass>> pc in ProductClassListDatas)
                Tv.Assign("Head_ProductClasses_" + pc.Key, pc.Value);
            foreach (KeyValuePair<string, List<Model.Product.productproperty>> pc in ProductStatic.ProductPropertyListDatas)
                Tv.Assign("Head_ProductProperty_" + pc.Key, pc.Value);
            #endregion
            #region Session
            // Every session value is exposed under its own session key, read by index. A session
            // key equal to a later name, such as "MemberInfo", is overwritten by the assignments
            // that follow.
            for (int i = 0; i < Session.Keys.Count; i++)
                Tv.Assign(Session.Keys[i], Session[i]);
                #endregion
            Tv.Assign("MemberAccount", ModelAccount);
            Tv.Assign("MemberColor", ModelColor);
            Tv.Assign("MemberInfo", ModelInfo);
            Tv.Assign("MemberRank", ModelRank);
            Tv.Assign("MemberStyle", ModelStyle);
            // Both lists reach the template as finished HTML strings, built from every defined
            // color or style with the member's saved choices checked.
            Tv.Assign("ColorList", GetColoList(ModelInfo.ColorList));
            Tv.Assign("StyleList", GetStyleList(ModelInfo.StyleList));
            Tv.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
            // The template file path comes from the module record named "me_edituserinfo".
            Tv.Display(new BLL.SystemInfo.MouldInfo().GetModelName("me_edituserinfo").WebPagePath, false, true);
            #endregion
        }
        /// <summary>
        /// 获取用户颜色表
        /// </summary>
        /// <param name="userColorList"></param>
        /// <returns></returns>
        protected string GetColoList(string userColorList)
        {
            StringBuilder sb = new StringBuilder();
            BLL.Member.MemberColor color = new BLL.Member.MemberColor();
            // Emits one single-row table per color, in the order GetAll returns them. With no
            // colors defined, the result is an empty string.
            List<Model.Member.MemberColor> bllcolorModel = color.GetAll();
            for (int j = 0; j < bllcolorModel.Count; j++)
            {
                sb.Append("<table class=\"color\" cellpadding=\"0\" cellspacing=\"0\">\n");
                sb.Append("  <tr>\n");
                // The saved list is a comma-separated string of IDs, and each part is trimmed
                // before comparing, so "3, 7" checks colors 3 and 7. An empty string checks
                // nothing. A null string would throw, since it is split directly.
                if (userColorList.Split(',').Select(s => s.Trim()).Contains(bllcolorModel[j].ID.ToString()))
                {
                    sb.AppendFormat("  <td width=\"18\"><input type=\"checkbox\" value=\"{0}\" name=\"ColorList\" checked=\"checked\" /></td>\n", bllcolorModel[j].ID);
                }
                else
                {
                    sb.AppendFormat("  <td width=\"18\"><input type=\"checkbox\"  value=\"{0}\" name=\"ColorList\"/></td>\n", bllcolorModel[j].ID);
                }
                sb.AppendFormat("  <td width=\"41\">{0}</td>\n", bllcolorModel[j].Name);
                // The stored color value is written after "#" in an inline background style, so it
                // must be a hex code without the hash.
                sb.AppendFormat("  <td width=\"17\"><em class=\"emcolor\" style=\"background:#{0}\">&nbsp;</em></td>\n", bllcolorModel[j].Color);
                sb.Append("  </tr>\n");
                sb.Append("</table>\n");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取用户风格表
        /// </summary>
        /// <param name="userStyleList"></param>
        /// <returns></returns>
        protected string GetStyleList(string userStyleList)
        {
            StringBuilder sb = new StringBuilder();
            BLL.Member.MemberStyle style = new BLL.Member.MemberStyle();
            // Same row layout as the color list, without the swatch cell and with a wider name
            // cell. The boxes post under the name "StyleList".
            List<Model.Member.MemberStyle> bllstyleModel = style.GetAll();
            for (int j = 0; j < bllstyleModel.Count; j++)
            {
                sb.Append("<table class=\"color\" cellpadding=\"0\" cellspacing=\"0\">\n");
                sb.Append("  <tr>\n");
                // Matching works as for colors: trimmed, comma-separated IDs, e.g. "2,5" checks
                // styles 2 and 5.
                if (userStyleList.Split(',').Select(s => s.Trim()).Contains(bllstyleModel[j].ID.ToString()))
                {
                    sb.AppendFormat("  <td width=\"18\"><input type=\"checkbox\" name=\"StyleList\" value=\"{0}\" checked=\"checked\" /></td>\n", bllstyleModel[j].ID);
                }
                else
                {
                    sb.AppendFormat("  <td width=\"18\"><input type=\"checkbox\"  name=\"StyleList\" value=\"{0}\" /></td>\n", bllstyleModel[j].ID);
                }
                sb.AppendFormat("  <td width=\"78\">{0}</td>\n", bllstyleModel[j].Name);
                sb.Append("  </tr>\n");
                sb.Append("</table>\n");
            }
            return sb.ToString();
        }
    }
}
