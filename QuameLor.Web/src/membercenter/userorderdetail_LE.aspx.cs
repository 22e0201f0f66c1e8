/*
 * Shows a signed-in member the detail of one of their orders and lets them confirm receipt.
 * Page_Load handles two kinds of request. A form post with "Option" and a positive "id" is an AJAX
 * call that goes to ConfirmOrder and ends the response. Any other request fills a YZS template
 * view with member data, product-class navigation data, session values and the order's fields,
 * then renders the "me_orderdetail" template. The order fields are filled only when the order
 * belongs to the current member. GetAddress, PaymentType and OrdersProduct turn stored ids and
 * order rows into display text for that view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Model.Order;
using QuameLor.BLL.Order;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.Common.DataBase;
using QuameLor.Common;

namespace QuameLor.Web.membercenter
{
    public partial class OrderDetail : System.Web.UI.Page
    {
        /// <summary>
        /// The bll and model pair serves the display path, and the obll and omodel pair serves the
        /// confirm-receipt path, so each request uses only one pair.
        /// </summary>
        BLL.Order.Orders bll = new BLL.Order.Orders();
        Model.Order.Orders model = new Model.Order.Orders();
        Model.Order.Orders omodel = new Model.Order.Orders();
        BLL.Order.Orders obll = new BLL.Order.Orders();

        /// <summary>
        /// 会员ID
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Site settings used throughout: the virtual root (DummyPaht), the template folder and the
        /// site's HTTP prefix used for payment links.
        /// </summary>
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, but only the display branch uses it, to load the member's
            // account, colour, info, rank and style records.
            uid = MemberInfo.GetMemeberId();
            //是否为ajax请求
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {



                // Any option other than "confirm" falls through to Response.End with an empty
                // body.
                string option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (option == "confirm")
                {
                    ConfirmOrder(id);
                }
                // Response.End stops page processing here, so the template branch never runs for
                // an AJAX post.
                Response.End();
            }
            else
            {
                BLL.Member.MemberAccount account = new BLL.Member.MemberAccount();
                BLL.Member.MemberColor color = new BLL.Member.MemberColor();
                BLL.Member.MemberInfo info = new BLL.Member.MemberInfo();
                BLL.Member.MemberRank rank = new BLL.Member.MemberRank();
                BLL.Member.MemberStyle style = new BLL.Member.MemberStyle();
                Model.Member.MemberAccount ModelAccount = account.GetModel(uid);
                Model.Member.MemberColor ModelColor = color.GetModelByID(uid);
                Model.Member.MemberInfo ModelInfo = info.GetModel(uid);
                // The rank comes from the account's UserGroup, and rank 0 is requested when the
                // member has no account record.
                Model.Member.MemberRank ModelRank = rank.GetModel(ModelAccount == null ? 0 : Convert.ToInt32(ModelAccount.UserGroup));
                Model.Member.MemberStyle ModelStyle = style.GetModelByID(uid);
                #region 注册模板文件后的工作
                YZS.ViewEngine.TplView Tv = new YZS.ViewEngine.TplView();
                string dummypath = sp.DummyPaht;
                string PathReplaceStr = sp.WebSiteTemplatePath;
                // Builds the template root with exactly one trailing slash. For example, "/" plus
                // "tpl/default/" gives "/tpl/default/". It is set through the type name, so every
                // TplView shares it.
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
                // Classes are keyed "id_" plus their ID. An unknown or missing q_proId yields an
                // empty class model instead of an exception.
                Model.Product.Productclass QueryProductClassModel = ProductClassListData.Keys.Contains("id_" + Param_proId) ? ProductClassListData["id_" + Param_proId] : new Model.Product.Productclass();
                // The requested id is replaced by the resolved class's ID, so later code sees only
                // an id that matched or the empty model's ID.
                Param_proId = QueryProductClassModel.ID;
                Tv.Assign("QueryProductClass", QueryProductClassModel);
                Tv.Assign("sp", sp);
                Tv.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                string gradeStr = "1";
                // Each class is exposed to the template under its dictionary key. gradeStr ends as
                // the last key, in enumeration order, whose class has the queried ID. It stays "1"
                // when none matches.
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
                    ProductClassModels.Add(ProductClassListData[String.Join("_", gradeStrs.ToArray())]);
                    gradeStrs.RemoveAt(gradeStrs.Count - 1);
                }
                ProductClassModels.Reverse();
                Tv.Assign("QueryProductClasses", ProductClassModels);
                foreach (KeyValuePair<string, List<Model.Product.Productclass>> pc in ProductClassListDatas)
                    Tv.Assign("Head_ProductClasses_" + pc.Key, pc.Value);
                foreach (KeyValuePair<string, List<Model.Product.productproperty>> pc in ProductStatic.ProductPropertyListDatas)
                    Tv.Assign("Head_ProductProperty_" + pc.Key, pc.Value);
                #endregion
                #region Session
                // Each session entry becomes a template variable named after its session key, so
                // the template can read any session value directly.
                for (int i = 0; i < Session.Keys.Count; i++)
                    Tv.Assign(Session.Keys[i], Session[i]);
                #endregion
                Tv.Assign("MemberAccount", ModelAccount);
                Tv.Assign("MemberColor", ModelColor);
                Tv.Assign("MemberInfo", ModelInfo);
                Tv.Assign("MemberRank", ModelRank);
                Tv.Assign("MemberStyle", ModelStyle);

                // The order is chosen by the query-string id. Its fields are shown only if the
                // UserId stored on the order equals the current member's name.
                int _OrderId = QuameLor.Common.WebPage.PageRequest.GetQueryInt("q_orderId");                
                model = bll.GetModel(_OrderId);
                if (model != null && model.UserId == MemberInfo.GetMemeberName())
                {
                    //订单读取
                    Tv.Assign("OrderId", model.OrderId);
                    Tv.Assign("UserId", model.UserId);
                    //用户名及邮箱
                    account = new BLL.Member.MemberAccount();
                    // Reloads the account by the order's user name to fetch the e-mail. Nothing is
                    // assigned when no account matches.
                    ModelAccount = account.GetModel(model.UserId);
                    if (ModelAccount != null)
                    {
                        Tv.Assign("Email", ModelAccount.Email);
                    }
                    Tv.Assign("RecName", model.ConsigneeName);
                    Tv.Assign("Tel", model.ConsigneeTel);

                    // ConsigneeProvince holds three comma-separated region ids (province, city,
                    // area). Fewer than three parts throws here.
                    string[] strAddress = model.ConsigneeProvince.Split(',');
                    Tv.Assign("City", GetAddress(strAddress[0], strAddress[1], strAddress[2]));
                    Tv.Assign("Address", model.ConsigneeAddress);
                    Tv.Assign("Zip", model.ConsigneeZip);
                    Tv.Assign("Phone", model.ConsigneePhone);


                    string SaleUserType = model.SaleUserType;
                    #region 送货时间类型
                    // Codes "0" to "3" map to delivery-time wording. Any other value leaves
                    // SaleUserType unassigned in the template.
                    switch (SaleUserType)
                    {
                        case "0":
                            Tv.Assign("SaleUserType", "工作日、双休日与假日均可送货");
                            break;
                        case "1":
                            Tv.Assign("SaleUserType", "只有双休日、假日送货（工作日不用送货）");
                            break;
                        case "2":
                            Tv.Assign("SaleUserType", "只有工作日送货（双休日、假日不用送）");
                            break;
                        case "3":
                            Tv.Assign("SaleUserType", "学校地址（该地址白天没人，请尽量安排其他时间送货）");
                            break;
                    }
                    #endregion
                    Tv.Assign("DeliveryMode", model.Courier);
                    Tv.Assign("OrderDateTime", model.OrderDate.ToString());
                    // Shows "否" only when Invoice is exactly 0. A null or any non-zero value shows
                    // "是".
                    Tv.Assign("Invoice", model.Invoice == 0 && model.Invoice != null ? "否" : "是");

                    // Without an invoice, both tax ids show "无". With one, an empty stored id also
                    // shows "无".
                    if (model.Invoice.Equals(0))
                    {
                        Tv.Assign("SaleUserID", "无");
                        Tv.Assign("BusinessmanID", "无");
                    }
                    else
                    {
                        Tv.Assign("SaleUserID", model.SaleUserID != "" ? model.SaleUserID : "无");
                        Tv.Assign("BusinessmanID", model.BusinessmanID != "" ? model.BusinessmanID : "无");
                    }
                    //交易状态显示控制
                    QuameLor.Web.UI.OrdersStatusEnum orderStatus = new OrdersStatusEnum();
                    string ordersStatus = orderStatus.OrderStatus(model.OrderStatus);
                    // Only a completed order has its SuccessTime appended to the status text.
                    if (ordersStatus.Equals("交易完成"))
                    {
                        Tv.Assign("OrderStatue", ordersStatus + "(时间：" + model.SuccessTime + ")");
                    }
                    else
                    {
                        Tv.Assign("OrderStatue", ordersStatus);
                    }                    
                    Tv.Assign("LogisticsStatus", orderStatus.OgisticsStatu(model.OgisticsStatus));
                    Tv.Assign("Payment", orderStatus.PaymentStatus(model.PaymentStatus));
                    Tv.Assign("PaymentMode", PaymentType(model.PaymentType));
                    // The "c2" format prints a currency amount with two decimals, using the
                    // current culture's symbol.
                    Tv.Assign("OrderTotalSumPrice", String.Format("{0:c2}", model.TotalPrice).ToString());
                    Tv.Assign("Carriage", String.Format("{0:c2}", model.Carriage).ToString());
                    Tv.Assign("OrderTotalPrice", String.Format("{0:c2}", model.FactPrice).ToString());
                    Tv.Assign("ParvalueAndInte", model.ParvalueAndInte.ToString());
                    Tv.Assign("litMoney", string.Format("{0:c2}", model.FanlPrice));
                    //是否确认收货
                    if (model.OgisticsStatus == QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus.已发货.GetHashCode())
                    {
                        Tv.Assign("qianshou", string.Format("<a href=\"javascript:;\" onclick=\"ConfirmOrder({0})\">我要签收</a>", model.Id));
                    }
                    else
                    {
                        Tv.Assign("qianshou", "无效");
                    }
                    //是否马上支付
                    if (model.PaymentStatus == OrdersStatusEnum.PaymentStatu.未付款.GetHashCode())
                    {
                        // Payment types "36" and "37" get an online-payment link. Any other unpaid
                        // type just shows the unpaid label.
                        if (model.PaymentType == "36" || model.PaymentType == "37")
                        {
                            decimal _FactPrice = new decimal();
                            // A non-zero FanlPrice takes precedence over FactPrice as the amount
                            // to pay.
                            if (model.FanlPrice != 0)
                            {
                                _FactPrice = (decimal)model.FanlPrice;
                            }
                            else
                            {
                                _FactPrice = model.FactPrice.Value;
                            }
                            string _PayUrl = string.Empty;
                            switch (model.PaymentType)
                            {

                                // The "36" link passes only the order number. The "37" link also
                                // passes the computed amount in the query string.
                                case "36":
                                    _PayUrl = sp.SiteHttp + sp.DummyPaht + "onlinepayment/chinabank/Send.aspx?oid=" + model.OrderId;
                                    break;
                                case "37":
                                    _PayUrl = sp.SiteHttp + sp.DummyPaht + "onlinepayment/alipay/Default.aspx?OrderId=" + model.OrderId + "&FactPrice=" + _FactPrice;
                                    break;
                            }

                            Tv.Assign("fukuan", string.Format("<a href={0} target=\"_blank\" title=\"点击在线支付\">马上支付</a>", _PayUrl));
                        }
                        else
                        {
                            // Enum ToString yields the member's name, so the template shows the
                            // status word itself.
                            Tv.Assign("fukuan", OrdersStatusEnum.PaymentStatu.未付款.ToString());
                        }
                    }
                    else
                    {
                        Tv.Assign("fukuan", OrdersStatusEnum.PaymentStatu.已付款.ToString());
                    }

                }
                
                //商品表格信息
                Tv.Assign("litData", OrdersProduct(_OrderId));
                // Gives the template direct data access alongside the assigned values.
                Tv.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                // The template file path comes from the mould record named "me_orderdetail".
                Tv.Display(new BLL.SystemInfo.MouldInfo().GetModelName("me_orderdetail").WebPagePath, false, true);
                #endregion

            }



        }

        /// <summary>
        /// 还原省市区完整地址
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        private string GetAddress(string province, string city, string area)
        {
            // Each of the three ids is looked up separately, and the names that are found are
            // joined with "-". With all three found, the result is "Province-City-Area". A missing
            // province gives "City-Area", and a missing area leaves a trailing "-". A non-numeric
            // id makes Convert.ToInt32 throw.
            string _Address = string.Empty;
            QuameLor.BLL.SystemInfo.Provinces ProvincesBll = new QuameLor.BLL.SystemInfo.Provinces();
            QuameLor.Model.SystemInfo.Provinces ProvincesModel = new QuameLor.Model.SystemInfo.Provinces();
            ProvincesModel = ProvincesBll.GetModel(Convert.ToInt32(province));
            if (ProvincesModel != null)
            {
                _Address = _Address + ProvincesModel.CityName + "-";
            }

            ProvincesModel = ProvincesBll.GetModel(Convert.ToInt32(city));
            if (ProvincesModel != null)
            {
                _Address = _Address + ProvincesModel.CityName + "-";
            }

            ProvincesModel = ProvincesBll.GetModel(Convert.ToInt32(area));
            if (ProvincesModel != null)
            {
                _Address += ProvincesModel.CityName;
            }

            return _Address;
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string Courier(int id)
        {
            // Returns the delivery method's name, or an empty string when no record has that id.
            string courierStr = string.Empty;

            BLL.Product.Deliver deliver = new QuameLor.BLL.Product.Deliver();
            Model.Product.Deliver deliverModel = deliver.GetModelByID(id);
            if (deliverModel != null)
            {
                courierStr = deliverModel.Name;
            }
            return courierStr;
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        /// <param name="PaymentTypeId"></param>
        /// <returns></returns>
        private string PaymentType(string PaymentTypeId)
        {
            // An empty id returns an empty string without a lookup. Otherwise the result is the
            // terrace's Tmgarden and Tmname joined with "-", or empty when no record matches.
            if (PaymentTypeId != "")
            {
                QuameLor.BLL.SystemInfo.TerraceManage bll = new BLL.SystemInfo.TerraceManage();
                QuameLor.Model.SystemInfo.TerraceManage model = new QuameLor.Model.SystemInfo.TerraceManage();
                model = bll.GetModelById(QuameLor.Common.Common.StringHelper.StringToInt(PaymentTypeId));
                if (model != null)
                {
                    return model.Tmgarden + "-" + model.Tmname;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 绑定订单商品表格
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        private string OrdersProduct(int orderId)
        {
            // Builds an HTML table with six columns, one row per order line, plus a spanning total
            // row. The paging toolbar from the query result is appended below it.
            Common.WebPage.Table table = new Common.WebPage.Table();
            BLL.Order.OrderProduct op = new BLL.Order.OrderProduct();
            DataByPage data = op.GetListByPage(" and OrderId=" + orderId);
            table.AddHeadCol("", "商品名称");
            table.AddHeadCol("", "单价");
            table.AddHeadCol("", "数量");
            table.AddHeadCol("", "颜色");
            table.AddHeadCol("", "尺寸");
            table.AddHeadCol("", "小计(单位：元)");
            // Closes the header row, so the first AddCol calls below start a data row.
            table.AddRow();
            if (data.DataReader != null)
            {
                using (System.Data.SqlClient.SqlDataReader dr = data.DataReader)
                {
                    double sum = 0.00d;
                    int sumPoint = 0;
                    SysParameter sp = new SysParameter();
                    BLL.Product.ProductInfo pinfoBll = new QuameLor.BLL.Product.ProductInfo();
                    QuameLor.Model.Product.ProductInfo pinfoModel;
                    if (dr != null)
                        while (dr.Read())
                        {
                            pinfoModel = new QuameLor.Model.Product.ProductInfo();
                            // The product link falls back to "#" when the product record no longer
                            // exists. The row still shows the name stored on the order line.
                            pinfoModel = pinfoBll.GetModel(int.Parse(dr["ProId"].ToString()));
                            string ProductUrl = "#";
                            if (pinfoModel != null)
                            {
                                ProductUrl = TemplateAction.Common.UrlStr("product_content", "q_proId=" + dr["ProId"].ToString(), "product/");
                            }
                            table.AddCol("<a href=" + ProductUrl + " target=_blank>" + dr["ProName"].ToString() + "</a>");                            
                            // A line with non-zero points shows price plus points, for example
                            // "¥12.00+50积分".
                            if(dr["ParvalueAndInte"].ToString().Equals("0"))
                            {
                                table.AddCol(String.Format("{0:c2}", dr["ProPrice"]));
                            }
                            else{
                                table.AddCol(String.Format("{0:c2}", dr["ProPrice"])+"+"+ dr["ParvalueAndInte"].ToString()+"积分");
                            }                            
                            table.AddCol(dr["ProNum"].ToString());
                            table.AddCol(dr["ProColor"].ToString());
                            table.AddCol(dr["ProYardage"].ToString());                            
                            if(dr["ParvalueAndInte"].ToString().Equals("0"))
                            {
                                // The subtotal is unit price times quantity. With points, quantity
                                // times points is appended and added to sumPoint. For example,
                                // price 10, quantity 3 and 5 points give "¥30.00+15积分" and add 15
                                // to sumPoint.
                                table.AddCol(String.Format("{0:c2}", Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString())));
                            }
                            else
                            {
                                table.AddCol(String.Format("{0:c2}", Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString()))+"+" +Convert.ToInt32(dr["ProNum"].ToString())*Convert.ToInt32(dr["ParvalueAndInte"].ToString())+"积分");
                                sumPoint += Convert.ToInt32(dr["ProNum"].ToString()) * Convert.ToInt32(dr["ParvalueAndInte"].ToString());
                            }
                            
                            table.AddRow();                            
                            // The money total includes every line, whether or not it carries
                            // points.
                            sum += Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString());
                        }
                    // The points total is shown only when at least one line had points. The cell
                    // spans all six columns.
                    if (sumPoint.Equals(0))
                    {
                        table.AddCol("6", "<div id='div1' Width='100%'  align='right'>本订单金额合计：" + String.Format("{0:c2}", sum) + "&nbsp;</div>");
                    }
                    else
                    {
                        table.AddCol("6", "<div id='div1' Width='100%'  align='right'>本订单金额合计：" + String.Format("{0:c2}", sum)+"+本订单积分合计："+sumPoint+"分" + "&nbsp;</div>");
                    }                    
                    table.AddRow();
                    string table_str = table.GetTable() + data.PageToolBar;
                    // Disposes the paged result after its toolbar has been read into the output
                    // string.
                    data.Dispose(); data = null;
                    return table_str;
                }
            }
            else
            {
                // Returned when the query produced no reader, in place of the table.
                return "没有找到该订单的商品信息";
            }

        }


        /// <summary>
        /// 确认订单，用户收到货之后确认订单
        /// </summary>
        /// <param name="orderId"></param>
        protected void ConfirmOrder(int orderId)
        {
            // Confirms receipt only when the order is shipped and the order's UserId equals the
            // current member's name. It then sets the status to signed and saves the order. The
            // caller receives the plain text "ok" or "err", and the response ends right after in
            // Page_Load.
            omodel = obll.GetModel(orderId);
            if (omodel.OgisticsStatus == QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus.已发货.GetHashCode() && omodel.UserId == MemberInfo.GetMemeberName())
            {
                omodel.Id = orderId;
                omodel.OgisticsStatus = QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus.已签收.GetHashCode();
                obll.Update(omodel);
                Response.Write("ok");
            }
            else
            {
                Response.Write("err");
            }
        }

    }
}
