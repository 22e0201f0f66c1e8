/*
 * Shows an admin form for editing one existing order and saves the edits. On the first request it
 * binds the delivery list, fills the form from the order, builds the product table, and writes
 * client script that makes the province, city and borough lists cascade. The save handler reloads
 * the order by the number shown on the page and overwrites its editable fields from the form. It
 * logs the change as an order operation and then refills the page in the same order as the first
 * load. The order's SaleUserType and Courier values decide between two modes: editable dropdowns,
 * or date-picker inputs built from a template kept in ViewState["dateinput"]. Which of the two
 * controls is visible tells the save handler where to read those two values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Web.UI;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
using QuameLor.Model.Order;
using QuameLor.BLL.Order;
using System.Data.SqlClient;
using QuameLor.BLL.Product;
using QuameLor.Common.Common;
using QuameLor.Model.Product;
using QuameLor.Model.SystemInfo;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.DataBase;

namespace QuameLor.Web.admin.order
{
    public partial class order_modify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The order id comes from the query string. The save handler does not use it; it
            // reloads by the order number held in blOrderNo.
            int id = PageRequest.GetQueryInt("OrderId");
            if (!IsPostBack)
            {
                // Choosing a province refills ddlCity through the client-side GetCity function,
                // and choosing a city refills ddlBorough. So the three lists get their options in
                // the browser, not on the server.
                ddlProvince.Attributes.Add("onchange", "GetCity('" + ddlCity.ClientID + "',this.value);");
                ddlCity.Attributes.Add("onchange", "GetCity('" + ddlBorough.ClientID + "',this.value);");
                // Parent '0' loads the top-level province list. OrderInfo appends further calls
                // that restore the saved selections.
                lblScript.Text = "GetCity('" + ddlProvince.ClientID + "','0');\n";
                litback.Text = "<a href=\"order_order_info.aspx?OrderId=" + id + "\" title=\"返回\">返回</a>";
                // The delivery list must be bound before OrderInfo, because OrderInfo sets
                // ddlDeliver.SelectedValue.
                DeliverBind();
                OrderInfo(id);
                OrdersProduct(id);
            }
        }

        /// <summary>
        /// 订单基本信息
        /// </summary>
        private void OrderInfo(int id)
        {
            BLL.Order.Orders bllorders = new BLL.Order.Orders();
            Model.Order.Orders orederInfo = bllorders.GetModel(id);
            // When no order matches, the form is left empty and only the product table is filled.
            if (orederInfo != null)
            {
                BLL.Member.MemberAccount bllMemberaccount = new BLL.Member.MemberAccount();
                Model.Member.MemberAccount modelMemberaccount = bllMemberaccount.GetModel(orederInfo.UserId);
                if (modelMemberaccount != null)
                {
                    // The link uses the account's UID, while the visible text is the order's
                    // UserId.
                    lbUserName.Text = "<a href='../member/member_view.aspx?uid=" + HttpUtility.UrlEncode(modelMemberaccount.UID.ToString()) + "'>" + HttpUtility.HtmlEncode(orederInfo.UserId) + "</a>";
                    lbEmail.Text = HttpUtility.HtmlEncode(modelMemberaccount.Email);
                }
                else
                {
                    lbUserName.Text = HttpUtility.HtmlEncode(orederInfo.UserId);
                }

                blOrderNo.Text = orederInfo.OrderId;
                OrdersStatusEnum orderstatus = new OrdersStatusEnum();
                // OrdersStatusEnum turns the stored status codes into display text for the three
                // status labels.
                lbOrderStatue.Text = orderstatus.OrderStatus(orederInfo.OrderStatus);
                lbLogisticsStatus.Text = orderstatus.OgisticsStatu(orederInfo.OgisticsStatus);
                lbPayment.Text = orderstatus.PaymentStatus(orederInfo.PaymentStatus);
                
                lbOrderDateTime.Text = orederInfo.OrderDate.ToString();
                txtConsigneeName.Text = orederInfo.ConsigneeName;
                txtConsigneeAddress.Text = orederInfo.ConsigneeAddress;
                txtConsigneeModile.Text = orederInfo.ConsigneeTel;
                txtConsigneeTel.Text = orederInfo.ConsigneePhone;
                txtConsigneeZip.Text = orederInfo.ConsigneeZip;
                txtRemark.Text = string.IsNullOrEmpty(orederInfo.Remark) ? "" : orederInfo.Remark;
                PaymentType(orederInfo.PaymentType);//付款方式

                lbOrderTotalPrice.Text = string.Format("{0:c2}", orederInfo.FactPrice);//总价+运费
                // Carriage is FactPrice minus TotalPrice. For example, a FactPrice of 120 and a
                // TotalPrice of 100 show 20.
                lbCarriage.Text = string.Format("{0:c2}", (Convert.ToDouble(orederInfo.FactPrice) - Convert.ToDouble(orederInfo.TotalPrice)));//运费
                lbOrderTotalSumPrice.Text = string.Format("{0:c2}", orederInfo.TotalPrice);//总价
                litMoney.Text = string.Format("{0:c2}", orederInfo.FanlPrice);
                // ConsigneeProvince holds "province,city,borough" joined by commas, the same
                // layout the save handler writes. Each part becomes the selected value in one
                // GetCity call.
                string[] ArrProvice = orederInfo.ConsigneeProvince.Split(',');
                // Each call passes the target list, its parent value and the value to select. The
                // three calls run in province, city, borough order so that each list is filled
                // from its parent.
                lblScript.Text += "GetCity('" + ddlProvince.ClientID + "','0','" + HttpUtility.JavaScriptStringEncode(ArrProvice[0]) + "');\n";
                lblScript.Text += "GetCity('" + ddlCity.ClientID + "','" + HttpUtility.JavaScriptStringEncode(ArrProvice[0]) + "','" + HttpUtility.JavaScriptStringEncode(ArrProvice[1]) + "');\n";
                lblScript.Text += "GetCity('" + ddlBorough.ClientID + "','" + HttpUtility.JavaScriptStringEncode(ArrProvice[1]) + "','" + HttpUtility.JavaScriptStringEncode(ArrProvice[2]) + "');\n";
                string Name = orederInfo.SaleUserType;
                // Courier acts as a template. If it contains DateTime, Date or Time, those tokens
                // are replaced with the comma-separated parts of SaleUserType; otherwise Courier
                // comes back unchanged.
                string DeliverDate = ReplaceDateTimeInput(orederInfo.Courier, Name);
                // Template mode is chosen when SaleUserType is longer than one character or the
                // template changed Courier, which only happens when it contained a token.
                // Otherwise the two dropdowns are used.
                if (orederInfo.SaleUserType.Length > 1 || orederInfo.Courier != DeliverDate)
                {
                    // The template is kept because this mode has no control for editing Courier.
                    // The save handler writes this value back as the new Courier.
                    ViewState["dateinput"] = orederInfo.Courier;
                    // The label renders one date-picker input named "dateinput" per token,
                    // prefilled from SaleUserType.
                    lbSaleUserType.Text = ReplaceDateTimeInputValue(orederInfo.Courier, orederInfo.SaleUserType);
                    drSaleUserType.Visible = false;

                    // Shows the template filled in as plain text.
                    lbDeliver.Text = DeliverDate;
                    ddlDeliver.Visible = false;
                    
                }
                else
                {
                    // Set here as well, so the save handler always finds a stored value to read.
                    ViewState["dateinput"] = string.Empty;
                    // In dropdown mode SaleUserType and Courier must match an item in their lists
                    // for SelectedValue to take.
                    drSaleUserType.SelectedValue = orederInfo.SaleUserType;
                    lbSaleUserType.Visible = false;

                    ddlDeliver.SelectedValue = orederInfo.Courier.ToString();
                    lbDeliver.Visible = false;
                }
              
                // Invoice must match one of the radio list's values.
                rdInvoice.SelectedValue = orederInfo.Invoice.ToString();
                txtSaleUserID.Text = orederInfo.SaleUserID;
                txtBusinessmanID.Text = orederInfo.BusinessmanID;

                lbParvalueAndInte.Text = orederInfo.ParvalueAndInte.ToString();

            }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        private void PaymentType(string PaymentTypeId)
        {
            // An empty payment type leaves ddlPayMent unbound, so nothing is selected.
            if (PaymentTypeId != "")
            {
                BLL.SystemInfo.TerraceManage utm = new BLL.SystemInfo.TerraceManage();
                List<Model.SystemInfo.TerraceManage> utmlist = new List<Model.SystemInfo.TerraceManage>();
                // The list is bound with every payment platform, and the order's own platform is
                // then selected if it is still found.
                utmlist = utm.GetAll();
                if (utmlist.Count > 0)
                {
                    ddlPayMent.DataSource = utmlist;
                    ddlPayMent.DataTextField = "Tmname";
                    ddlPayMent.DataValueField = "Tmid";
                    ddlPayMent.DataBind();
                }
                Model.SystemInfo.TerraceManage tmod = new Model.SystemInfo.TerraceManage();
                tmod = utm.GetModelById(StringHelper.StringToInt(PaymentTypeId));


                if (tmod != null)
                {
                    ddlPayMent.SelectedValue = tmod.Tmid.ToString();
                }
            }
        }

        /// <summary>
        /// 订单商品信息
        /// </summary>
        private void OrdersProduct(int orderId)
        {
            QuameLor.Common.WebPage.Table tb = new QuameLor.Common.WebPage.Table();
            BLL.Order.OrderProduct bllOrderProduct = new BLL.Order.OrderProduct();
            // The filter fragment restricts the page of order lines to this order. PageToolBar
            // later supplies the paging links for that result.
            DataByPage utlOrderProduct = bllOrderProduct.GetListByPage(" and OrderId=" + orderId);

            // The header has six columns, so the footer cell below spans "6".
            tb.AddHeadCol("", "商品名称");
            tb.AddHeadCol("", "单价");
            tb.AddHeadCol("", "数量");
            tb.AddHeadCol("", "样式");
            tb.AddHeadCol("", "尺码");
            tb.AddHeadCol("", "小计(单位：元)");
            tb.AddRow();
            if (utlOrderProduct.DataReader != null)
            {
                // The using block disposes the reader after the rows are read.
                using (SqlDataReader ur = utlOrderProduct.DataReader)
                {
                    double TotalSum = 0.0;
                    int TotalParvalueAndInte = 0;
                    SysParameter SysInfo = new global::QuameLor.Web.UI.SysParameter();
                    BLL.Product.ProductInfo bllProduct = new BLL.Product.ProductInfo();
                    Model.Product.ProductInfo modProduct;
                    if (ur != null)
                        while (ur.Read())
                        {

                            modProduct = new Model.Product.ProductInfo();
                            // GetModel is called for every order line only to see whether the
                            // product still exists. A null result means no link is built, and the
                            // line is treated as deleted.
                            modProduct = bllProduct.GetModel(int.Parse(ur["ProId"].ToString()));//判断商品是否已删除

                            string Str = "";
                            if (modProduct != null)
                            {
                                Str = "../../product/product_content.aspx?q_proId=" + ur["ProId"].ToString();
                            }

                            string pt = ur["Type"].ToString().Trim();
                            // Type codes 0, 1 and 2 get labels. Any other value is appended as it
                            // is stored.
                            switch (pt)
                            {
                                case "0":
                                    pt = "(普通)";
                                    break;
                                case "1":
                                    pt = "(礼包)";
                                    break;
                                case "2":
                                    pt = "(特惠)";
                                    break;
                            }

                            if (Str.Equals(""))
                            {
                                // For a deleted product, this label replaces the type label, and
                                // the name is shown without a link or image tooltip.
                                pt = "(该商品已被删除)";
                                tb.AddCol(HttpUtility.HtmlEncode(ur["ProName"].ToString()) + pt);
                            }
                            else
                            {
                                // The tooltip span and the hidden div share the ProId suffix,
                                // which pairs the product name with its image.
                                tb.AddCol("<span id=\"tooltip_" + ur["ProId"].ToString() + "\" class=\"tooltip pic_tooltip\"><a href=\"" + Str + "\">" + HttpUtility.HtmlEncode(ur["ProName"].ToString()) + "</a>" + pt + "</span><div id=\"data_tooltip_" + ur["ProId"].ToString() + "\" style=\"display:none;\"><img src=\"" + HttpUtility.HtmlAttributeEncode(SysInfo.PicHttp + ur["ProImg"].ToString()) + "\"></div>");
                            }

                            // A ParvalueAndInte of "0" or "-0" means the line carries no points,
                            // so only the currency price is shown.
                            if (ur["ParvalueAndInte"].ToString().Equals("0") || ur["ParvalueAndInte"].ToString().Equals("-0"))
                            {
                                tb.AddCol(string.Format("{0:c2}", ur["ProPrice"]));
                            }
                            else
                            {
                                tb.AddCol(string.Format("{0:c2}  {1}积分",ur["ProPrice"],ur["ParvalueAndInte"].ToString()));
                            }

                            tb.AddCol(ur["ProNum"].ToString());
                            tb.AddCol(HttpUtility.HtmlEncode(ur["ProColor"].ToString()));
                            tb.AddCol(HttpUtility.HtmlEncode(ur["ProYardage"].ToString()));
                            if (ur["ParvalueAndInte"].ToString().Equals("0") || ur["ParvalueAndInte"].ToString().Equals("-0"))
                            {
                                // The subtotal is price times quantity. For example, a price of 10
                                // and a quantity of 3 give 30.
                                tb.AddCol(string.Format("{0:c2}", Convert.ToDouble(ur["ProPrice"].ToString()) * Convert.ToDouble(ur["ProNum"].ToString())));
                            }
                            else
                            {
                                // The points figure is shown as stored for the line, not
                                // multiplied by quantity, unlike the money subtotal.
                                tb.AddCol(string.Format("{0:c2}  {1}积分", (Convert.ToDouble(ur["ProPrice"].ToString()) * Convert.ToDouble(ur["ProNum"].ToString())),Convert.ToInt32(ur["ParvalueAndInte"].ToString())));
                            }


                            tb.AddRow();
                            TotalSum = TotalSum + Convert.ToDouble(ur["ProPrice"].ToString()) * Convert.ToDouble(ur["ProNum"].ToString());
                            // Points are summed per line without quantity, matching how they are
                            // shown per row.
                            TotalParvalueAndInte = TotalParvalueAndInte + Convert.ToInt32(ur["ParvalueAndInte"].ToString());
                        }
                    // When no line has points, the footer shows only the money total and is padded
                    // to line up under the subtotal column.
                    if (TotalParvalueAndInte.Equals(0))
                    {
                        tb.AddCol("6", "<div id='div1' width='100%' style='padding-right:77px;' align='right'>本页金额合计：" + string.Format("{0:c2}", TotalSum) + "</div>");
                    }
                    else
                    {
                        tb.AddCol("6", "<div id='div1' width='100%' align='right'>本页金额合计：" + string.Format("{0:c2}", TotalSum) + "+本页积分合计：" + TotalParvalueAndInte + "分</div>");
                     
                    }
                    tb.AddRow();
                    // The table HTML is followed by the paging toolbar. The paging object is
                    // disposed only after the toolbar text is taken.
                    string RStrig = tb.GetTable() + utlOrderProduct.PageToolBar;
                    utlOrderProduct.Dispose();
                    utlOrderProduct = null;

                    litData.Text = RStrig;//将字符串附给PL控件填充数据
                }
            }
            else
            {
                // This message is shown when the paging query returned no reader at all.
                litData.Text = "没有找到该订单的商品信息";  
            }
        }

        /// <summary>
        /// Binds every delivery option, showing Name and using ID as the value. This runs on the
        /// first load and again after a save.
        /// </summary>
        protected void DeliverBind()
        {
            BLL.Product.Deliver bllDeliver = new BLL.Product.Deliver();
            List<Model.Product.Deliver> models = bllDeliver.GetAll();
            ddlDeliver.DataSource = models;
            ddlDeliver.DataTextField = "Name";
            ddlDeliver.DataValueField = "ID";
            ddlDeliver.DataBind();
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            BLL.Order.Orders bllOrder = new BLL.Order.Orders();
            // The order is reloaded by the number shown in blOrderNo. Fields that this form does
            // not edit keep their stored values.
            Model.Order.Orders model = bllOrder.GetModel(blOrderNo.Text);


            model.ConsigneeName = StringHelper.InputTexts(txtConsigneeName.Text);
            model.ConsigneeAddress = StringHelper.InputTexts(txtConsigneeAddress.Text);
            // The area lists get their options in the browser, so their values are read from the
            // posted form under the control names inside the "ctl00$workspace" container.
            string ddlProviceValue = PageRequest.GetFormString(string.Format("{0}${1}", "ctl00$workspace", ddlProvince.ID));//收货人所属省
            string ddlCityValue = PageRequest.GetFormString(string.Format("{0}${1}", "ctl00$workspace", ddlCity.ID));//收货人所属市
            string ddlBoroughValue = PageRequest.GetFormString(string.Format("{0}${1}", "ctl00$workspace", ddlBorough.ID));//收货人所属区

            // If any of the three area values is empty, nothing is saved and an error is shown.
            if (ddlProviceValue.Equals("") || ddlCityValue.Equals("") || ddlBoroughValue.Equals(""))
            {
                ltlMsg.Text = "操作失败！请选择省市区。";
                pnlMsg.CssClass = "actionErr";
                pnlMsg.Visible = true;
                return;
            }
            // The three values are stored comma-joined so that OrderInfo can split them back into
            // province, city and borough.
            model.ConsigneeProvince = StringHelper.InputTexts(ddlProviceValue + "," + ddlCityValue + "," + ddlBoroughValue);
            model.ConsigneePhone = StringHelper.InputTexts(txtConsigneeTel.Text);
            // The text boxes cross over on purpose to match the load: txtConsigneeModile holds
            // ConsigneeTel and txtConsigneeTel holds ConsigneePhone.
            model.ConsigneeTel = StringHelper.InputTexts(txtConsigneeModile.Text);
            model.ConsigneeZip = StringHelper.InputTexts(txtConsigneeZip.Text);
            model.PaymentType = ddlPayMent.SelectedValue;
            // The dropdowns' visibility, set during the first load, carries over to the postback.
            // In template mode SaleUserType comes from the posted "dateinput" fields, which
            // OrderInfo later splits on commas to refill the inputs.
            model.SaleUserType = drSaleUserType.Visible ? drSaleUserType.SelectedValue : PageRequest.GetFormString("dateinput");
            // In template mode Courier is written back from ViewState unchanged, so the template
            // survives the save.
            model.Courier = ddlDeliver.Visible ? ddlDeliver.SelectedValue : Convert.ToString(ViewState["dateinput"]);

            // rdInvoice must have a selection holding an integer value; otherwise int.Parse throws
            // before the try block.
            model.Invoice = int.Parse(rdInvoice.SelectedValue);
            model.SaleUserID = StringHelper.InputTexts(txtSaleUserID.Text.Trim());
            model.BusinessmanID = StringHelper.InputTexts(txtBusinessmanID.Text.Trim());
            model.Remark = txtRemark.Text.Trim();

            // Any exception from the update or the operation log lands in the catch. If only the
            // log fails, the order is already updated but the failure message is shown.
            try
            {
                bllOrder.Update(model);

                BLL.Order.OrdersOperation bllOrderO = new BLL.Order.OrdersOperation();
                Model.Order.OrdersOperation modelOrderO = new Model.Order.OrdersOperation();
                modelOrderO.OrdersId = blOrderNo.Text.Trim();
                // The log records the current admin name, the order number, the time and the
                // client address.
                modelOrderO.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
                modelOrderO.OperationType = "修改订单";
                modelOrderO.OperationTime = DateTime.Now;
                modelOrderO.OperationIP = Request.UserHostAddress;
                bllOrderO.Add(modelOrderO);

                // The page is refilled in the same order as the first load, so the selections,
                // area script and product table reflect the saved record.
                DeliverBind();
                lblScript.Text = string.Empty; // the area script kept since the last load gives way to the saved area
                OrderInfo(model.Id);
                OrdersProduct(model.Id);
                ltlMsg.Text = "操作成功，已保存该信息！";
                pnlMsg.CssClass = "actionOk";
                pnlMsg.Visible = true;
            }
            catch
            {
                ltlMsg.Text = "操作失败！";
                pnlMsg.CssClass = "actionErr";
                pnlMsg.Visible = true;
            }
            finally
            {
                bllOrder = null;
                model = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Replaces every occurrence of the first matching token in name with a date picker input
        /// named "dateinput", prefilled in order with the comma-separated parts of value; the last
        /// input takes the remaining parts. DateTime is tested before Date because
        /// "DateTime" also contains "Date". With no token, name is returned as it is.
        /// </summary>
        private string ReplaceDateTimeInputValue(string name, string value)
        {
            string format = string.Empty;
            string format_lower = string.Empty;
            if (name.Contains("DateTime"))
            {
                format_lower = "DateTime";
                format = "{dateFmt:'yyyy/M/d H:mm:ss',minDate:'%y/%M/{%d} 8:00:00',maxDate:'%y/%M/{%d+360} 18:00:00'}";
            }
            else if (name.Contains("Date"))
            {
                format_lower = "Date";
                format = "{dateFmt:'yyyy/M/d',minDate:'%y/%M/{%d}',maxDate:'%y/%M/{%d+360}'}";
            }
            else if (name.Contains("Time"))
            {
                format_lower = "Time";
                format = "{dateFmt:'H:mm:ss'}";
            }
            if (string.IsNullOrEmpty(format_lower))
            {
                return name;
            }
            string[] parts = name.Split(new string[] { format_lower }, StringSplitOptions.None);
            string[] vals = value.Split(',');
            string result = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                // A part is taken for each token in turn, and the last token gets all remaining
                // values. For example, "Date to Date" with "a,b,c" fills "a" and then "b,c". A
                // token with no matching value gets an empty input.
                string part = vals.Length < i ? "" : (i < parts.Length - 1 ? vals[i - 1] : string.Join(",", vals, i - 1, vals.Length - i + 1));
                result += "<input name=\"dateinput\" class=\"Wdate\" type=\"text\" value=\"" + HttpUtility.HtmlAttributeEncode(part) + "\" onClick=\"WdatePicker(" + format + ")\" />" + parts[i];
            }
            return result;
        }

        private string ReplaceDateTimeInput(string name, string value)
        {
            string format = string.Empty;
            string format_lower = string.Empty;
            if (name.Contains("DateTime"))
            {
                format_lower = "DateTime";
            }
            else if (name.Contains("Date"))
            {
                format_lower = "Date";
            }
            else if (name.Contains("Time"))
            {
                format_lower = "Time";
            }
            if (!string.IsNullOrEmpty(format_lower))
            {
                // Any "$" already in the template is removed first, because "$" then marks the
                // token positions to split on. DateTime is replaced before Date and Time so that
                // it counts as a single token.
                format = name.Replace("$", "").Replace("DateTime", "$").Replace("Date", "$").Replace("Time", "$");
                string[] strval = value.Split(',');
                string[] strsql = format.Split('$');
                name = string.Empty;
                for (int i = 0; i < strsql.Length; i++)
                {
                    // Each segment is followed by the matching value, except the last. For
                    // example, "Date to Time" with "x,y" gives "x to y".
                    name += strsql[i] + ((strval.Length > i && i < strsql.Length - 1) ? HttpUtility.HtmlEncode(strval[i]) : "");
                }
            }
            return name;
        }
    }
}
