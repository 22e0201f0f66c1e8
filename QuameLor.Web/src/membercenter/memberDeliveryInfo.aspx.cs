/*
 * Serves the member's delivery-address book from one page. A form post with Option and id deletes
 * one of the member's own addresses and ends the response. A post with address fields adds or
 * amends an address and returns after a script alert. Any other request renders the "me_delivery"
 * template with an address table and the address being edited. Ownership is checked through
 * GetOwnAddress, which compares against uid, so uid must be read before any branch runs. The
 * rendering path repeats the header data built by the other member pages.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Member;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using System.Linq;
using QuameLor.TemplateAction.Data;




namespace QuameLor.Web.membercenter
{
    public class MemberDeliveryInfo : System.Web.UI.Page
    {
        /// <summary>
        /// bll does the address storage. model starts empty, is filled from the posted form, and
        /// may be replaced by a stored address when editing.
        /// </summary>
        private QuameLor.BLL.Member.ReceAddress bll = new QuameLor.BLL.Member.ReceAddress();
        private QuameLor.Model.Member.ReceAddress model = new QuameLor.Model.Member.ReceAddress();
        int uid = 0;
        SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
          
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            // This branch needs a non-empty Option and a positive id. Response.End stops the page
            // here, so nothing renders whether or not a delete happened.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {

                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
               


                // Only "del" is handled, and only for an address whose UID equals the current
                // member's id.
                if (Option == "del" && GetOwnAddress(id) != null)
                {
                    Del(id.ToString());
                }

                Response.End();
            }
            // OperID picks the mode together with txtUserName. Positive with no name loads that
            // address for editing. Positive with a name amends it. Negative with the required
            // fields adds. Any other combination just renders.
            int edit = PageRequest.GetQueryInt("OperID");
            int opertype = PageRequest.GetQueryInt("OperType");


            string UserId = QuameLor.Web.UI.MemberInfo.GetMemeberName();
            string UserName = PageRequest.GetFormString("txtUserName");
            string Mobile = PageRequest.GetFormString("txtMobile");
            string Phone = PageRequest.GetFormString("txtPhone");
            string Fax = string.Empty;
            string Province = PageRequest.GetFormString("ddlProvince");
            string City = PageRequest.GetFormString("ddlCity");
            string Borough = PageRequest.GetFormString("ddlBorough");
            string Address = PageRequest.GetFormString("txtAddress");
            string Zip = PageRequest.GetFormString("txtZip");
            string Email = string.Empty;
            // Every saved address gets Stat 1, and Fax and Email are always stored empty.
            int Stat = 1;

            model.UID = uid;
            model.UserId = UserId;
            model.UserName = UserName;
            model.Mobile = Mobile;
            model.Phone = Phone;
            model.Fax = Fax;
            model.Province = Province;
            model.City = City;
            model.Borough = Borough;
            model.Address = Address;
            model.Zip = Zip;
            model.Email = Email;
            model.Stat = Stat;

            // Edit view. If the address is missing or belongs to another member, model keeps the
            // form-built values instead.
            if (edit > 0 && UserName == "") //编辑
            {
                QuameLor.Model.Member.ReceAddress address = GetOwnAddress(edit);
                if (address != null)
                    model = address;

            }
            else
            {
                // Adding needs name, province, city, borough, address and zip, plus at least one
                // of mobile or phone. An empty mobile with a phone set still passes.
                if (edit < 0 && !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Province) && !string.IsNullOrEmpty(City) && !string.IsNullOrEmpty(Borough) && !string.IsNullOrEmpty(Address) && !string.IsNullOrEmpty(Zip) && (!string.IsNullOrEmpty(Mobile) || !string.IsNullOrEmpty(Phone)))
                {
                    bll.Add(model);
                    // After the alert script, return skips template rendering entirely.
                    Script.AlertAndReloadAll("添加成功！");
                    return;
                }
                else if (edit > 0 && UserName != "" && GetOwnAddress(edit) != null)
                {
                    // The ID comes from OperID, so Amend targets the row whose ownership was just
                    // checked.
                    model.ID = edit;
                    bll.Amend(model);
                    Script.AlertAndReloadAll("更新成功！");
                    return;
                }
            }






            MemberAccount MemberAccount = new MemberAccount();
            MemberColor MemberColor = new MemberColor();
            QuameLor.BLL.Member.MemberInfo MemberInfo = new QuameLor.BLL.Member.MemberInfo();
            MemberRank MemberRank = new MemberRank();
            MemberStyle MemberStyle = new MemberStyle();


            QuameLor.Model.Member.MemberAccount ModelMemberAccount = MemberAccount.GetModel(uid);
            QuameLor.Model.Member.MemberColor ModelMemberColor = MemberColor.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo ModelMemberInfo = MemberInfo.GetModel(uid);
            // A missing account falls back to rank group 0.
            QuameLor.Model.Member.MemberRank ModelMemberRank = MemberRank.GetModel(ModelMemberAccount == null ? 0 : Convert.ToInt32(ModelMemberAccount.UserGroup));
            QuameLor.Model.Member.MemberStyle ModelMemberStyle = MemberStyle.GetModelByID(uid);


            TplView tpl = new TplView();

            // This sets the same shared template directory, normalized to exactly one trailing
            // '/'.
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + '/';

            QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();

            product.ProductClassListData_Get();

            tpl.Assign("Product", product);
            product.ProductClassListData_Get();
            int q_proId = PageRequest.GetInt("q_proId");

            var ProductClassDic = product.ProductClassListData;
            var ProductClass = product.ProductClassListDatas;

            // An unknown q_proId gives an empty Productclass, and q_proId takes that object's ID.
            QuameLor.Model.Product.Productclass QueryProductClass = ProductClassDic.Keys.Contains("id_" + q_proId) ? ProductClassDic["id_" + q_proId] : new QuameLor.Model.Product.Productclass();
            q_proId = QueryProductClass.ID;

            tpl.Assign("QueryProductClass", QueryProductClass);

            tpl.Assign("sp", sp);

            tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            string level = "1";

            foreach (KeyValuePair<string, QuameLor.Model.Product.Productclass> item in ProductClassDic)
            {
                tpl.Assign("Head_ProductClass_" + item.Key, item.Value);

                // This keeps the key of the last class matching the queried ID, defaulting to "1".
                if (item.Value.ID == QueryProductClass.ID) level = item.Key;
            }

            tpl.Assign("QueryProductClass_level", level);

            var levels = level.Split('_').ToList();
            var QueryProductClasses = new List<QuameLor.Model.Product.Productclass>();
            // Collects the class at each shorter "_" prefix of level, e.g. "a_b" then "a", then
            // reverses to root first. Each prefix must be present in the dictionary.
            while (levels.Count > 0)
            {
                QueryProductClasses.Add(ProductClassDic[string.Join("_", levels.ToArray())]);
                levels.RemoveAt(levels.Count - 1);
            }

            QueryProductClasses.Reverse();
            tpl.Assign("QueryProductClasses", QueryProductClasses);

            foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> item in ProductClass)
                tpl.Assign("Head_ProductClasses_" + item.Key, item.Value);

            foreach (var item in product.ProductPropertyListDatas)
                tpl.Assign("Head_ProductProperty_" + item.Key, item.Value);



            // Session values are assigned under their own keys before the member models.
            for (int i = 0; i < Session.Keys.Count; i++)
                tpl.Assign(Session.Keys[i], Session[i]);

            tpl.Assign("MemberAccount", ModelMemberAccount);
            tpl.Assign("MemberColor", ModelMemberColor);
            tpl.Assign("MemberInfo", ModelMemberInfo);
            tpl.Assign("MemberRank", ModelMemberRank);
            tpl.Assign("MemberStyle", ModelMemberStyle);

            // The address book is passed as a ready-built HTML string, not as a list.
            tpl.Assign("AddressList", GetAddressList());
            // This is either the posted values or the stored address selected for editing.
            tpl.Assign("ReceAddress", model);
            tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());

            tpl.Display(new MouldInfo().GetModelName("me_delivery").WebPagePath, false, true);
        }
        /// <summary>
        /// Builds the address table for the current member. When there are addresses it writes a
        /// header row and one row per address, each with an edit button and a delete button. When
        /// there are none it writes a single "no records" row. The table tags are always emitted.
        /// </summary>
        protected string GetAddressList()
        {

            // The member id is read again here rather than from the uid field, and is concatenated
            // into the filter " 1=1 and uid=<id>".
            System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> List = this.bll.GetAll(" 1=1 and uid=" + QuameLor.Web.UI.MemberInfo.GetMemeberId());
            System.Text.StringBuilder Html = new System.Text.StringBuilder();
            Html.Append("<table class=\"infobox order mb10\"><caption>我的收货地址簿</caption>");
            if (List.Count > 0)
            {
                Html.Append("<tr><th>收货人</th>");
                Html.Append("<th>收货地址</th>");
                Html.Append("<th>邮政编码</th>");
                Html.Append("<th>固定电话</th>");
                Html.Append("<th>手机</th>");
                Html.Append("<th class=\"th5\">操作</th></tr>");
                for (int i = 0; i < List.Count; i++)
                {
                    Html.AppendFormat("<tr><td>{0}</td>", List[i].UserName);
                    Html.AppendFormat("<td>{0}</td>", List[i].Address);
                    Html.AppendFormat("<td>{0}</td>", List[i].Zip);
                    Html.AppendFormat("<td>{0}</td>", List[i].Phone);
                    Html.AppendFormat("<td>{0}</td>", List[i].Mobile);
                    // The edit button reloads this page with OperType=1 and OperID set to the
                    // row's ID, which Page_Load treats as the edit view.
                    Html.AppendFormat("<td><input type=\"button\" onclick=\"javascript:window.location.href='{0}'\" value=\"修改\" />&nbsp;&nbsp;&nbsp;&nbsp;\n", sp.DummyPaht+"membercenter/MemberDeliveryInfo.aspx?OperType=1&OperID=" + List[i].ID);
                    // Delete is handed to the client function DeleteAddress with the row's ID.
                    Html.AppendFormat("<input type=\"button\" value=\"删除\" onclick=\"DeleteAddress({0})\"/></td></tr>\n", List[i].ID);
                }
            }
            else
            {
                Html.Append("<tr><th>没有相关记录</th></tr>");
            }
            Html.Append("</table>\n");

            return Html.ToString();
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        private void Del(string id)
        {
            // Writes "ok" as the response body for the client to check. Page_Load then ends the
            // response.
            bll.Delete(id);
            Response.Write("ok");
        }

        /// <summary>
        /// Returns the address only when it exists and its UID equals the current member's uid.
        /// Otherwise it returns null, so callers use null as "not yours or not found".
        /// </summary>
        private QuameLor.Model.Member.ReceAddress GetOwnAddress(int id)
        {
            QuameLor.Model.Member.ReceAddress address = bll.GetModelByID(id);
            return (address != null && address.UID == uid) ? address : null;
        }
    }
}
