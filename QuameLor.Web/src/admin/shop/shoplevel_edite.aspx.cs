/*
 * Admin edit form for a shop level record: on the first request it fills the text boxes from a
 * stored record when the query string has a positive id, and attaches client-side validation hints
 * to the inputs. Saving happens on the postback from the save link button. That postback copies
 * the boxes into a new model and either updates or inserts it through the business layer. The
 * record's ID is carried between the two requests only in view state, so whether a save updates or
 * inserts depends on BandInfo having run on the initial load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Shop;
using QuameLor.Common.WebPage;
using QuameLor.Model.Shop;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
namespace QuameLor.Web.admin.shop
{
    public partial class shoplevel_edite : System.Web.UI.Page
    {
        // 添加信息会用到
        #region
        protected System.Web.UI.WebControls.LinkButton lbtnSave;
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.TextBox txtPrice;
        protected System.Web.UI.WebControls.Panel txtPriceTip;
        protected System.Web.UI.WebControls.TextBox txtExpendDays;
        protected System.Web.UI.WebControls.Panel txtExpendDaysTip;
        protected System.Web.UI.WebControls.TextBox txtShopSpace;
        protected System.Web.UI.WebControls.Panel txtShopSpaceTip;
        protected System.Web.UI.WebControls.TextBox txtProCount;
        protected System.Web.UI.WebControls.Panel txtProCountTip;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.Panel txtContentTip;
        protected System.Web.UI.WebControls.TextBox txtAttribute;
        protected System.Web.UI.WebControls.TextBox txtSort;
        protected System.Web.UI.WebControls.Panel txtSortTip;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only outside postbacks matters: on the save postback, BandInfo would
            // otherwise refill the boxes from the stored record before the click handler reads
            // them, and the user's edits would be lost.
            if (!IsPostBack)
            {
                // A missing or non-positive id leaves the form empty, which later sends Save down
                // the insert path.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        /// <summary>
        /// 初始化表单标签属性
        /// </summary>
        private void InitWebControl()
        {
            // 初始化表单标签验证功能
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入类别的名称", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtPrice, "输入该等级店铺的租金费用", "isint", "数字", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.Validate(txtExpendDays, "输入该店铺的有效期", "isint", "数字", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.Validate(txtShopSpace, "输入该店铺所拥有的空间大小", "isint", "数字", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.Validate(txtProCount, "输入该店铺所能上传的商品数量上限", "isint", "数字", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.Validate(txtContent, "输入该店铺的描述", "isnull", "必填", "该项为必填项");

            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "请选择类别优先级，数字越大排序越靠后", "isint", "数字", "该项必须为数字类型");

            // 提交前验证表单
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        #region
        /// <summary>
        /// 保存信息
        /// </summary>
        protected void Save()
        {
            QuameLor.BLL.Shop.ShopLevel bll = new QuameLor.BLL.Shop.ShopLevel();
            QuameLor.Model.Shop.ShopLevel model = new QuameLor.Model.Shop.ShopLevel();
            model.Name = txtName.Text.Trim();
            // Convert.ToDecimal and the Convert.ToInt32 calls below throw FormatException for
            // empty or non-numeric text, using the server's current culture. Any input that gets
            // past the client check therefore stops the save with an exception.
            model.Price = Convert.ToDecimal(txtPrice.Text);
            model.ExpendDays = Convert.ToInt32(txtExpendDays.Text);
            model.ProCount = Convert.ToInt32(txtProCount.Text);
            model.Content = txtContent.Text;
            // Attribute is stored as typed, untrimmed, and InitWebControl attaches no validation
            // to it.
            model.Attribute = txtAttribute.Text;
            model.ShopSpace = Convert.ToInt32(txtShopSpace.Text);
            model.Sort = Convert.ToInt32(txtSort.Text);
            

            // Only BandInfo writes ViewState["ID"]. For example, opening the page with ?id=5
            // stores "5", and every save from that page then updates record 5. A page opened
            // without an id never sets it, so each save calls Add.
            if (ViewState["ID"] != null)//修改
            {
                // The ID was stored as a string, hence the ToString and the conversion back to
                // int.
                model.ID = Convert.ToInt32(ViewState["ID"].ToString());

                bll.Amend(model);//保存更新数据

                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";

            }
            else
            {
                bll.Add(model);//添加
                ltlMsg.Text = "操作成功，已添加该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
        }
        #endregion

        #region
        /// <summary>
        /// 绑定信息
        /// </summary>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Shop.ShopLevel bll = new QuameLor.BLL.Shop.ShopLevel();
            QuameLor.Model.Shop.ShopLevel model = bll.GetModelByID(id);
            txtName.Text = model.Name;
            txtPrice.Text=model.Price.ToString();
            txtExpendDays.Text=model.ExpendDays.ToString();
            txtProCount.Text=model.ProCount.ToString();
            txtContent.Text=model.Content;
            txtAttribute.Text=model.Attribute;
            txtShopSpace.Text=model.ShopSpace.ToString();
            txtSort.Text = model.Sort.ToString();
            // This is the only place the ID is recorded; Save reads it from view state to choose
            // between update and insert.
            ViewState["ID"] = model.ID.ToString();

        }
        #endregion
        /// <summary>
        /// Runs on the postback after Page_Load has skipped its first-request work, so the boxes
        /// still hold the submitted values.
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();///执行保存信息
        }

    }
}
