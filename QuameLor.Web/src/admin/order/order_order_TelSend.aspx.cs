/*
 * Loads one order into an admin form, lets the operator edit the consignee, area, payment,
 * delivery and invoice fields, and saves them with an operation log entry. On the first request
 * Page_Load binds the courier list, fills the form through OrderInfo and renders the line items
 * through OrdersProduct. lbtnSave_Click reloads the order by its number, copies the form into it,
 * updates it and then reruns the same three loaders. The province, city and district lists are
 * filled in the browser by GetCity calls that build up in lblScript. The delivery fields have a
 * dropdown mode and a date-template mode, chosen through ViewState["dateinput"].
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;

namespace QuameLor.Web.admin.order 
{
	/// <summary>
	/// order_order_TelSend 的摘要说明。
	/// </summary>
	public partial class order_order_TelSend :System.Web.UI.Page
	{
		#region 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            int OrderId = Common.WebPage.PageRequest.GetQueryInt("OrderId");
            if (!IsPostBack)
            {
                // Cascading lists: changing the province refills the city list, and changing the
                // city refills the district list, through the client-side GetCity function.
                ddlProvince.Attributes.Add("onchange", "GetCity('" + ddlCity.ClientID + "',this.value);");
                ddlCity.Attributes.Add("onchange", "GetCity('" + ddlBorough.ClientID + "',this.value);");

                // Seeds the province list with parent '0'; OrderInfo later appends calls that
                // select the stored province, city and district.
                lblScript.Text = "GetCity('" + ddlProvince.ClientID + "','0');\n";
                litback.Text = "<a href=\"order_order_info.aspx?OrderId=" + OrderId + "\" title=\"返回\">返回</a>";
                // DeliverBind must run before OrderInfo, because OrderInfo sets
                // ddlDeliver.SelectedValue, and a DropDownList cannot select a value that is not
                // among its bound items.
                DeliverBind();
                OrderInfo(OrderId);
                OrdersProduct(OrderId);//订单商品
            }
        }
        #endregion

        #region 订单信息
        /// <summary>
        /// Fills every display and edit control from the order with this numeric id; if GetModel
        /// returns null, the form stays empty and blOrderNo stays blank, which later blocks the
        /// save.
        /// </summary>
        private void OrderInfo(int id)
        {
            QuameLor.BLL.Order.Orders odis = new QuameLor.BLL.Order.Orders();

            QuameLor.Model.Order.Orders mx = odis.GetModel(id);
            if (null != mx)
            {
                //用户信息
                QuameLor.BLL.Member.MemberAccount BMemberAccount = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount MemberAccount = BMemberAccount.GetModel(mx.UserId);
                if (null != MemberAccount)
                {
                    // The user name links to the member page by UID when the account exists;
                    // otherwise only the encoded user id is shown.
                    lbUserName.Text = "<a href='../member/member_view.aspx?uid=" + HttpUtility.UrlEncode(MemberAccount.UID.ToString()) + "'>" + HttpUtility.HtmlEncode(mx.UserId) + "</a>";
                    lbEmail.Text = HttpUtility.HtmlEncode(MemberAccount.Email);
                }
                else
                {
                    lbUserName.Text = HttpUtility.HtmlEncode(mx.UserId);
                }
                //订单信息
                blOrderNo.Text = mx.OrderId;
                QuameLor.Web.UI.OrdersStatusEnum s = new QuameLor.Web.UI.OrdersStatusEnum();
                // The three status codes are turned into display text by OrdersStatusEnum.
                lbOrderStatue.Text = s.OrderStatus(mx.OrderStatus);
                lbLogisticsStatus.Text = s.OgisticsStatu(mx.OgisticsStatus);
                lbPayment.Text = s.PaymentStatus(mx.PaymentStatus);
                lbOrderDateTime.Text = mx.OrderDate.ToString();

                //送货信息
                txtConsigneeName.Text = mx.ConsigneeName;
                txtConsigneeAddress.Text = mx.ConsigneeAddress;
                txtConsigneeModile.Text = mx.ConsigneeTel;
                txtConsigneeTel.Text = mx.ConsigneePhone;
                txtConsigneeZip.Text = mx.ConsigneeZip;

                // Null is shown as an empty box rather than left to the TextBox.
                txtRemark.Text = string.IsNullOrEmpty(mx.Remark) ? "" : mx.Remark;

                //支付方式
                PaymentType(mx.PaymentType);
                
                lbOrderTotalPrice.Text = string.Format("{0:c2}", mx.FactPrice);//成交价
                // Shipping is derived as FactPrice minus TotalPrice; for example, a FactPrice of
                // 120 and a TotalPrice of 100 give 20.00 formatted in the current culture's
                // currency.
                lbCarriage.Text = string.Format("{0:c2}", (Convert.ToDouble(mx.FactPrice) - Convert.ToDouble(mx.TotalPrice)));//邮费
                lbOrderTotalSumPrice.Text = string.Format("{0:c2}", mx.TotalPrice);//原价
                litMoney.Text = string.Format("{0:c2}", mx.FanlPrice);//返余额
                


                //省市选择
                string[] UserIDNameArr = mx.ConsigneeProvince.Split(',');
                // ConsigneeProvince is read as "province,city,district" ids; each GetCity call
                // loads one list under its parent and preselects the stored child.
                lblScript.Text += "GetCity('" + ddlProvince.ClientID + "','0','" + HttpUtility.JavaScriptStringEncode(UserIDNameArr[0]) + "');\n";
                lblScript.Text += "GetCity('" + ddlCity.ClientID + "','" + HttpUtility.JavaScriptStringEncode(UserIDNameArr[0]) + "','" + HttpUtility.JavaScriptStringEncode(UserIDNameArr[1]) + "');\n";
                lblScript.Text += "GetCity('" + ddlBorough.ClientID + "','" + HttpUtility.JavaScriptStringEncode(UserIDNameArr[1]) + "','" + HttpUtility.JavaScriptStringEncode(UserIDNameArr[2]) + "');\n";

                //送货日期

                string Actions = mx.SaleUserType;
                // Fills every placeholder in the Courier template with the comma-separated
                // SaleUserType values, to give the plain text shown in lbDeliver.
                string value = replaceDateTimeInput(mx.Courier, Actions);
                // A multi-character SaleUserType or a placeholder in Courier switches both fields
                // to read-only text with an inline date input. The raw Courier template is kept in
                // view state so the save can write it back unchanged.
                if (mx.SaleUserType.Length > 1 || mx.Courier != value)
                {
                    // Keeps the untouched template so that lbtnSave_Click writes Courier back as
                    // the template, not as the filled text.
                    ViewState["dateinput"] = mx.Courier;
                    // Renders the same template with editable date inputs in place of the
                    // placeholders, prefilled from SaleUserType.
                    lbSaleUserType.Text = replaceDateTimeInputValue(mx.Courier, mx.SaleUserType);
                    drSaleUserType.Visible = false;

                    lbDeliver.Text = HttpUtility.HtmlEncode(value);
                    ddlDeliver.Visible = false;
                }
                else
                {
                    // An empty stored value marks dropdown mode. In that mode the save takes
                    // Courier from ddlDeliver instead.
                    ViewState["dateinput"] = string.Empty;
                    // Dropdown mode: both stored values are selected directly in their lists.
                    drSaleUserType.SelectedValue = mx.SaleUserType;
                    lbSaleUserType.Visible = false;

                    ddlDeliver.SelectedValue = mx.Courier.ToString();
                    lbDeliver.Visible = false;
                }

                // The Invoice number is matched against the radio list's item values as text.
                rdInvoice.SelectedValue = mx.Invoice.ToString();

                txtSaleUserID.Text = mx.SaleUserID;
                txtBusinessmanID.Text = mx.BusinessmanID;
                lbParvalueAndInte.Text = mx.ParvalueAndInte.ToString();
            }
        }

        /// <summary>
        /// Binds every payment platform from TerraceManage into ddlPayMent and selects the order's
        /// platform; when the id is an empty string, the list is left unbound.
        /// </summary>
        private void PaymentType(string PaymentTypeId)
        {
            if (PaymentTypeId != "")
            {
                QuameLor.BLL.SystemInfo.TerraceManage s = new QuameLor.BLL.SystemInfo.TerraceManage();
                List<QuameLor.Model.SystemInfo.TerraceManage> AllModel = new List<QuameLor.Model.SystemInfo.TerraceManage>();
                AllModel = s.GetAll();
                if (AllModel.Count > 0)
                {
                    ddlPayMent.DataSource = AllModel;
                    ddlPayMent.DataTextField = "Tmname";
                    ddlPayMent.DataValueField = "Tmid";
                    ddlPayMent.DataBind();
                }
                QuameLor.Model.SystemInfo.TerraceManage ds = new QuameLor.Model.SystemInfo.TerraceManage();
                // The stored payment type is a string; it is converted to an int for the lookup,
                // and nothing is selected if no platform matches.
                ds = s.GetModelById(QuameLor.Common.Common.StringHelper.StringToInt(PaymentTypeId));
                if (null != ds)
                {
                    ddlPayMent.SelectedValue = ds.Tmid.ToString();
                }
            }
        }
        #endregion

        #region 订单商品
        /// <summary>
        /// Renders the order's line items as an HTML table in litData, with a footer total and the
        /// paging toolbar from DataByPage.
        /// </summary>
        private void OrdersProduct(int orderId)
        {
            QuameLor.Common.WebPage.Table _table = new QuameLor.Common.WebPage.Table();

            QuameLor.BLL.Order.OrderProduct Prolist = new QuameLor.BLL.Order.OrderProduct();
            // orderId is an int, so the filter text can only hold a number.
            QuameLor.Common.DataBase.DataByPage byPage = Prolist.GetListByPage(" and OrderId=" + orderId);
            _table.AddHeadCol("", "商品名称");
            _table.AddHeadCol("", "单价");
            _table.AddHeadCol("", "数量");
            _table.AddHeadCol("", "颜色");
            _table.AddHeadCol("", "尺寸");
            _table.AddHeadCol("", "小计(单位：元)");
            // Closes the header row; each product below adds its six columns and then its own
            // AddRow.
            _table.AddRow();
            double sumprice = 0;
            if (byPage.DataReader != null)
            {
                using (SqlDataReader dr = byPage.DataReader)
                {
                   QuameLor.Web.UI.SysParameter xt = new QuameLor.Web.UI.SysParameter();
                   QuameLor.BLL.Product.ProductInfo Product = new QuameLor.BLL.Product.ProductInfo();
                   QuameLor.Model.Product.ProductInfo m = new QuameLor.Model.Product.ProductInfo();

                    if (dr != null)
                        while (dr.Read())
                        {
                            m = new QuameLor.Model.Product.ProductInfo();
                            // Loads the product once per row; the result is null when the product
                            // no longer exists.
                            m = Product.GetModel(int.Parse(dr["ProId"].ToString()));                       
                            string Type = dr["Type"].ToString().Trim();
                            // Item type codes 0, 1 and 2 become labels; any other value is
                            // appended to the name as it stands.
                            switch (Type)
                            {
                                case "0":
                                    Type = "(普通)";
                                    break;
                                case "1":
                                    Type = "(礼包)";
                                    break;
                                case "2":
                                    Type = "(赠送)";
                                    break;
                                default: break;
                            }
                           string proView = m == null ? "" : "../product/product_edit.aspx?cid=" + m.pro_CID + "&id=" + dr["ProId"].ToString();

                            // The name cell carries a hidden image div, keyed by ProId, that the
                            // tooltip script shows; the image path is prefixed with PicHttp.
                            _table.AddCol("<span id=\"tooltip_" + dr["ProId"].ToString() + "\" class=\"tooltip pic_tooltip\">" + HttpUtility.HtmlEncode(dr["ProName"].ToString()) + Type + "</span><div id=\"data_tooltip_" + dr["ProId"].ToString() + "\" style=\"display:none;\"><img src=\"" + HttpUtility.HtmlAttributeEncode(xt.PicHttp + dr["ProImg"].ToString()) + "\"></div>");
                                // A ParvalueAndInte of "0" means a plain price; any other value is
                                // points charged per unit on top of the price.
                                if (dr["ParvalueAndInte"].ToString().Equals("0"))
                                {
                                    _table.AddCol(string.Format("{0:c2}", dr["ProPrice"]));
                                }
                                else
                                {
                                    _table.AddCol(string.Format("{0:c2}", dr["ProPrice"]) + "+" + dr["ParvalueAndInte"].ToString() + "积分");
                                }
                            _table.AddCol(dr["ProNum"].ToString());
                            _table.AddCol(HttpUtility.HtmlEncode(dr["ProColor"].ToString()));
                            _table.AddCol(HttpUtility.HtmlEncode(dr["ProYardage"].ToString()));
                            if(dr["ParvalueAndInte"].ToString().Equals("0"))
                            {
                                _table.AddCol(string.Format("{0:c2}",Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString())));
                            }
                            else
                            {
                                // Subtotal with points: for example, a price of 10, a quantity of
                                // 3 and 5 points give 30.00 in currency plus 15 points.
                                _table.AddCol(string.Format("{0:c2}", Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString())) + "+" + (Convert.ToInt32(dr["ProNum"].ToString()) * Convert.ToInt32(dr["ParvalueAndInte"].ToString())) + "积分");
                            }
                            _table.AddRow();
                            // The running total adds only money; points are left out.
                            sumprice += (Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString()));
                        }
                    // A single cell spanning all six columns holds the money total.
                    _table.AddCol("6", "<div id='div1' Width='100%'  align='right'>本页合计：" + string.Format("{0:c2}", sumprice) + "</div>");
                    _table.AddRow();
                    string result  = _table.GetTable() + byPage.PageToolBar;
                    byPage.Dispose();
                    byPage = null;
                         litData.Text = result;
                }
            }
            else
            {
                    // Shown when the paging query returns no reader.
                    litData.Text = "没有找到该订单的商品信息";
            }
        }
        #endregion

        /// <summary>
        /// Binds all courier records, with Name as text and ID as value; OrderInfo's dropdown mode
        /// depends on this list.
        /// </summary>
        protected void DeliverBind()
        {
            QuameLor.BLL.Product.Deliver Plist = new QuameLor.BLL.Product.Deliver();
            List<QuameLor.Model.Product.Deliver> PModel = Plist.GetAll();
            ddlDeliver.DataSource = PModel;
            ddlDeliver.DataTextField = "Name";
            ddlDeliver.DataValueField = "ID";
            ddlDeliver.DataBind();
        }

        #region 按钮事件
        /// <summary>
        /// Saves the edited form into the order named by blOrderNo, logs the change, and then
        /// reloads the form from the stored order.
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // blOrderNo is empty when the order was not found on load, so there is nothing to
            // update.
            if (string.IsNullOrEmpty(blOrderNo.Text))
            {
                ltlMsg.Text = "操作失败！请选择订单后再进行此操作。";
                this.pnlMsg.CssClass = "actionErr";
                this.pnlMsg.Visible = true;
                return;
            }

            QuameLor.BLL.Order.Orders aaa = new QuameLor.BLL.Order.Orders();
            // Reloads the current stored order by its order number, so fields the form does not
            // show keep their stored values.
            QuameLor.Model.Order.Orders xx = aaa.GetModel(blOrderNo.Text);

            xx.ConsigneeName = QuameLor.Common.Common.StringHelper.InputTexts(txtConsigneeName.Text);
            xx.ConsigneeAddress = QuameLor.Common.Common.StringHelper.InputTexts(txtConsigneeAddress.Text);
            // The area lists get their options in the browser, so their values are read from the
            // raw form under the rendered control names; these names depend on the naming
            // containers ctl00 and workspace.
            string ProCityQu = Common.WebPage.PageRequest.GetFormString("ctl00$workspace$ddlProvince");
            string ProCityquxian = Common.WebPage.PageRequest.GetFormString("ctl00$workspace$ddlCity");
            string ProCity = Common.WebPage.PageRequest.GetFormString("ctl00$workspace$ddlBorough");

            // All three levels are required; the save stops before any field is written.
            if(ProCityQu.Equals("")||ProCityquxian.Equals("")||ProCity.Equals(""))
            {
                ltlMsg.Text = "操作失败！请选择省市区。";
                this.pnlMsg.CssClass = "actionErr";
                this.pnlMsg.Visible = true;
                return;
            }

            xx.ConsigneeProvince = QuameLor.Common.Common.StringHelper.InputTexts(ProCityQu + "," + ProCityquxian + "," + ProCity);
            xx.ConsigneePhone = QuameLor.Common.Common.StringHelper.InputTexts(txtConsigneeTel.Text);
            xx.ConsigneeTel = QuameLor.Common.Common.StringHelper.InputTexts(txtConsigneeModile.Text);
            xx.ConsigneeZip = QuameLor.Common.Common.StringHelper.InputTexts(txtConsigneeZip.Text);

            xx.PaymentType = ddlPayMent.SelectedValue;
            // In date-template mode, the typed dates come back under the shared field name
            // dateinput, the name replaceDateTimeInputValue gives its inputs.
            xx.SaleUserType = drSaleUserType.Visible ? drSaleUserType.SelectedValue : Common.WebPage.PageRequest.GetFormString("dateinput");
            // In date-template mode, Courier gets the template saved in view state, not the label
            // text.
            xx.Courier = ddlDeliver.Visible ? ddlDeliver.SelectedValue : Convert.ToString(ViewState["dateinput"]);//送货日期
            xx.Invoice = int.Parse(rdInvoice.SelectedValue);
            xx.SaleUserID = QuameLor.Common.Common.StringHelper.InputTexts(txtSaleUserID.Text.Trim());
            xx.BusinessmanID = QuameLor.Common.Common.StringHelper.InputTexts(txtBusinessmanID.Text.Trim());

            xx.Remark = txtRemark.Text.Trim();
            try
            {
                // The log entry is added only if Update does not throw; any exception from this
                // block shows a generic failure message.
                aaa.Update(xx);
                //定单操作日志
                QuameLor.BLL.Order.OrdersOperation postlist = new QuameLor.BLL.Order.OrdersOperation();
                QuameLor.Model.Order.OrdersOperation ooo = new QuameLor.Model.Order.OrdersOperation();
                ooo.OrdersId = blOrderNo.Text.Trim();
                ooo.OperationMerber = QuameLor.Web.UI.AdministrorManager.Get().AdminName + "(管理员)";
                ooo.OperationType = "修改订单";
                ooo.OperationTime = DateTime.Now;
                ooo.OperationIP = Request.UserHostAddress;
                postlist.Add(ooo);

                DeliverBind();
                lblScript.Text = string.Empty; // the area script kept since the last load gives way to the saved area
                // Reloads by the numeric Id so that the form shows what was actually stored.
                OrderInfo(xx.Id);
                OrdersProduct(xx.Id);

                ltlMsg.Text = "操作成功，已保存该信息！";
                this.pnlMsg.CssClass = "actionOk";
                this.pnlMsg.Visible = true;
            }
            catch
            {
                ltlMsg.Text = "操作失败！";                
                this.pnlMsg.CssClass = "actionErr";
                this.pnlMsg.Visible = true;
            }
            finally
            {
                aaa = null;
                xx = null;
                GC.Collect();
            }
        }
        #endregion
	
        /// <summary>
        /// Replaces the first placeholder word in name with date inputs prefilled in order with the
        /// comma-separated parts of value; the last input takes the remaining parts.
        /// DateTime is checked before Date and Time so it is not split into two matches. The picker
        /// allows today up to 360 days ahead.
        /// </summary>
        private  string replaceDateTimeInputValue(string name,string value)
        {
            string attribute = string.Empty;
            string typeTmp = string.Empty;
            if (name.Contains("DateTime"))
            {
                typeTmp = "DateTime";
                attribute = "{dateFmt:'yyyy/M/d H:mm:ss',minDate:'%y/%M/{%d} 8:00:00',maxDate:'%y/%M/{%d+360} 18:00:00'}";
            }
            else if (name.Contains("Date"))
            {
                typeTmp = "Date";
                attribute = "{dateFmt:'yyyy/M/d',minDate:'%y/%M/{%d}',maxDate:'%y/%M/{%d+360}'}";
            }
            else if (name.Contains("Time"))
            {
                typeTmp = "Time";
                attribute = "{dateFmt:'H:mm:ss'}";
            }
            if (string.IsNullOrEmpty(typeTmp))
            {
                return name;
            }
            string[] parts = name.Split(new string[] { typeTmp }, StringSplitOptions.None);
            string[] vals = value.Split(',');
            string result = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                string part = vals.Length < i ? "" : (i < parts.Length - 1 ? vals[i - 1] : string.Join(",", vals, i - 1, vals.Length - i + 1));
                result += "<input name=\"dateinput\" class=\"Wdate\" type=\"text\" value=\"" + HttpUtility.HtmlAttributeEncode(part) + "\" onClick=\"WdatePicker(" + attribute + ")\" />" + parts[i];
            }
            return result;
        }

        private string replaceDateTimeInput(string name,string value)
        { 
            string attribute = string.Empty;
            string typeTmp = string.Empty;
            if (name.Contains("DateTime"))
            {
                typeTmp = "DateTime";
            }
            else if (name.Contains("Date"))
            {
                typeTmp = "Date";               
            }
            else if (name.Contains("Time"))
            {
                typeTmp = "Time";
            }
            if (!string.IsNullOrEmpty(typeTmp))
            {
                attribute = name.Replace("$", "").Replace("DateTime", "$").Replace("Date", "$").Replace("Time", "$");
                string[] values = value.Split(',');
                string[] names = attribute.Split('$');
                name = string.Empty;
                for (int i = 0; i < names.Length; i++)
                {
                    name += names[i] + ((values.Length > i && i < names.Length - 1) ? values[i] : string.Empty);
                }
            }
            return name;
        }
    }
}
