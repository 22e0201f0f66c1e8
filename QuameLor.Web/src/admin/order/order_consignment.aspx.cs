/*
 * Admin page that ships one order. The first load shows the order picked by the OrderId query
 * value. The save button moves the order from 配货中 to 已发货, writes an operation log entry and
 * returns to the order detail page.
 */
using System;
using System.Web;

using QuameLor.Web.UI;

using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;

namespace QuameLor.Web.admin.order
{
    /// <summary>
    /// 后台-订单发货：配货中的订单确认发货后物流状态为已发货，会员与后台才能签收
    /// </summary>
    public partial class order_consignment : System.Web.UI.Page
    {
        /// <summary>
        /// load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                int id = PageRequest.GetQueryInt("OrderId");
                hlBack.NavigateUrl = "order_order_info.aspx?OrderId=" + id;

                Orders bll = new Orders();
                Model.Order.Orders model = bll.GetModel(id);
                // If no order has this id, GetModel gives null and the labels stay unfilled.
                if (model != null)
                {
                    // Order fields are HTML-encoded before going into label text, because they
                    // hold consignee input such as name and address.
                    lblOrderId.Text = HttpUtility.HtmlEncode(model.OrderId);
                    lblUserId.Text = HttpUtility.HtmlEncode(model.UserId);
                    lblUserName.Text = HttpUtility.HtmlEncode(model.ConsigneeName);
                    lblAddress.Text = HttpUtility.HtmlEncode(model.ConsigneeAddress);
                    lblLogisticsStatus.Text = new OrdersStatusEnum().OgisticsStatu(model.OgisticsStatus);
                }
            }
        }

        /// <summary>
        /// 确认发货，记入订单操作日志后回到订单详情
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            int id = PageRequest.GetQueryInt("OrderId");
            Orders bll = new Orders();
            // The order is read again on save, so the status test below sees the state at click
            // time, not the state shown when the page loaded.
            Model.Order.Orders model = bll.GetModel(id);
            OrdersStatusEnum.OgisticsStatus status = OrdersStatusEnum.OgisticsStatus.已发货;

            // Short-circuiting keeps Amend from running unless the order exists and is still 配货中.
            // An Amend result of 0 also counts as failure, and in every failing case no log entry
            // is written.
            if (model == null || model.OgisticsStatus != (int)OrdersStatusEnum.OgisticsStatus.配货中 || bll.Amend(id, "OgisticsStatus", (int)status) == 0)
            {
                Script.AlertAndRedirect("修改失败！", "order_order_info.aspx?OrderId=" + id);
                return;
            }

            #region 添加订单操作日志
            OrdersOperation operBLL = new OrdersOperation();
            Model.Order.OrdersOperation operModel = new Model.Order.OrdersOperation();
            operModel.OrdersId = model.OrderId;
            operModel.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
            // The enum member's name, 已发货, is stored as the operation type.
            operModel.OperationType = status.ToString();
            operModel.OperationTime = System.DateTime.Now;
            operModel.OperationIP = Request.UserHostAddress;
            operBLL.Add(operModel);
            #endregion

            // The detail link carries both the numeric id and the order number as OId.
            Script.AlertAndRedirect("操作成功，订单已经发货。", "order_order_info.aspx?OrderId=" + id + "&OId=" + model.OrderId);
        }
    }
}
