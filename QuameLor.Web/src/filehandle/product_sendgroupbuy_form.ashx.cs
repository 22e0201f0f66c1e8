/*
 * Handles the form that starts a group buy for a product. The member id and name come from the
 * session. The form fields and one uploaded image fill a Product_SendGroupBuyInfo model with
 * zeroed counts and state 0. Both activity dates must parse before the model is saved through the
 * business layer. Each outcome is reported through PrompteMessageHelper, and on success the member
 * is sent to the product's group-buy page.
 */
using System;
using System.Web;
using System.Web.Services;
using QuameLor.BLL.Product;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;

namespace QuameLor.Web.filehandle
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class product_sendgroupbuy_form : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {

            QuameLor.Web.UI.SysParameter _sp = new QuameLor.Web.UI.SysParameter();

            string strusername = string.Empty;
            int nuid = 0;
       
            //判断用户是否登陆
            if (context.Session["MemberID"] != null)
            {
                // MemberName is read whenever MemberID is present; the login handler sets the two
                // keys together.
                strusername = context.Session["MemberName"].ToString();
                nuid = Convert.ToInt32(context.Session["MemberID"].ToString());
            }
            else
            {
                PrompteMessageHelper.show("您未登陆或注册。");
            }

            //获取页面表单提交的值
            int productid = PageRequest.GetFormInt("hfProductID");
            // Only negative ids are refused here; 0 passes this test.
            if (productid < 0)
            {
                PrompteMessageHelper.show("对不起发起团购失败");
            }

            Product_SendGroupBuyInfo bll_group = new Product_SendGroupBuyInfo(); 
            QuameLor.Model.Product.Product_SendGroupBuyInfo model = new QuameLor.Model.Product.Product_SendGroupBuyInfo();

            model.Name = PageRequest.GetFormString("txtName");//发起人名称
            model.UID = nuid;            //发起人ID
            model.ProductID = productid;   //商品ID
            model.BuyCount = 0;             //购买数量
            model.Deposit = Convert.ToDecimal(0);             //制定价格
            model.Address = PageRequest.GetFormString("txtAddress");
            model.Title = PageRequest.GetFormString("txtTitle");
            model.Synopsis = PageRequest.GetFormString("txtSynopsis");
            model.Content = PageRequest.GetFormString("txtContent");
            Common.Common.UploadFile upload = new Common.Common.UploadFile();
            upload.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";//限制上传文件的格式
            upload.FileLengthLim = 4000;//上传文件的大小
            // The first posted file is used, so the form must post at least one file; indexing an
            // empty Files collection throws.
            upload.MyFile = context.Request.Files[0];
            upload.SavePath = "uploadfiles/groupbuy";
            // HTMLUpLoad works with the limits and save path set above. When it returns true, its
            // FilePath is stored as the image; otherwise its Message is appended to the error
            // text.
            if (upload.HTMLUpLoad())
            {
                model.Images = upload.FilePath;//设置图片路径
            }
            else
            {
                PrompteMessageHelper.show("操作失败，" + upload.Message);
            }
            model.State = 0;                //状态
            model.CreateTime = DateTime.Now;  //创建时间
            model.CreateIP = HttpContext.Current.Request.UserHostAddress;         //创建ip地址
            DateTime activityStartTime, activityEndTime;
            // Both dates are parsed with DateTime.TryParse under the current culture. The end date
            // is parsed only if the start date succeeded, and on failure the method returns before
            // Add.
            if (!DateTime.TryParse(PageRequest.GetFormString("txtActivityTime"), out activityStartTime) || !DateTime.TryParse(PageRequest.GetFormString("txtEndActivityTime"), out activityEndTime))
            {
                PrompteMessageHelper.show("操作失败，团购时间格式不正确。");
                return;
            }
            model.ActivityStartTime = activityStartTime;   //团购开时时间
            model.ActivityEndTime = activityEndTime;      //团购结束时间
            model.ActivityQQ = PageRequest.GetFormString("txtQQ");              //qq
            model.Tel = PageRequest.GetFormString("txtTel");                //联系电话
            model.IDCard = PageRequest.GetFormString("txtidcard");               //身份证
            model.SignupNumber = 0;         //参团人数     
            model.WithSignUpNumber = 0;     //已经加入数量

            // A nonzero result from Add is treated as success.
            if (bll_group.Add(model) != 0)
            {
                 // The success link carries the product id as q_productid, so the member lands on
                 // that product's group-buy page.
                 string productUrl = TemplateAction.Common.UrlStr("product_groupbuy_content", "q_productid=" + productid, "product/");
                 PrompteMessageHelper.showAndGo("恭喜您，发起团购成功，待审核。", productUrl);
            }
            else
            {
                PrompteMessageHelper.show("操作失败，发起团购出现异常！");
            }
        }

        /// <summary>
        /// Returning false gives each request its own handler instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }
}
