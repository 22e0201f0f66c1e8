/*
 * Creates, edits or copies one product record in an admin page. On a first request the page
 * renders the category selectors, brand, unit, member-rank prices, the attribute form and the size
 * tables as HTML strings in Literals. The same request path also answers form-posted requests
 * keyed by "Option", writing only an HTML or text fragment and ending the response. On postback,
 * Save copies the controls and raw form fields into a ProductInfo model, uploads the list and
 * color images, and updates or adds the record; Album then stores extra uploaded pictures.
 * ViewState carries the record ID, image paths, copy flag and size data from bindInfo to Save, so
 * bindInfo must run before an update is saved.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Product;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using System.Text;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
using QuameLor.Web.UI;
using QuameLor.Common.Common;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL.SystemInfo;
using System.Data.SqlClient;
using QuameLor.TemplateAction.Data;
using WebControl = QuameLor.Common.WebPage.WebControl;
using ProductInfoBLL = QuameLor.BLL.Product.ProductInfo;
using ProductInfo = QuameLor.Model.Product.ProductInfo;
using Productclass = QuameLor.BLL.Product.Productclass;
using ProductBrand = QuameLor.BLL.Product.ProductBrand;
using ProductUnitBLL = QuameLor.BLL.Product.ProductUnit;
using ProductPropertyBLL = QuameLor.BLL.Product.ProductPropery;
using ProductAlbumBLL = QuameLor.BLL.Product.ProductAlbum;
using ProductAlbum = QuameLor.Model.Product.ProductAlbum;
using ProSize = QuameLor.Model.Product.ProSize;
using ProSizeProperty = QuameLor.Model.Product.ProSizeProperty;
using MemberRankBLL = QuameLor.BLL.Member.MemberRank;
using ArticleBLL = QuameLor.BLL.SystemInfo.Article;
using ProvincesBLL = QuameLor.BLL.SystemInfo.Provinces;
using Provinces = QuameLor.Model.SystemInfo.Provinces;
using ThumbnailListSettingBLL = QuameLor.BLL.SystemInfo.ThumbnailListSetting;
using ThumbnailListSetting = QuameLor.Model.SystemInfo.ThumbnailListSetting;
using ThumbnailsSettingBLL = QuameLor.BLL.SystemInfo.ThumbnailsSetting;
using ThumbnailsSetting = QuameLor.Model.SystemInfo.ThumbnailsSetting;


namespace QuameLor.Web.admin.product
{
    /// <summary>
    /// Server controls below are matched to the markup by ID. Plain fields such as isCopy start
    /// fresh on every request, so anything Save needs from the first render is kept in ViewState
    /// instead.
    /// </summary>
    public class product_edit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton butSave;
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtArea;
        /// <summary>
        /// Holds the area code chosen for the product; Save stores "0" when it is empty and
        /// bindInfo refills it from pro_Area.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hfid;
        /// <summary>
        /// Declared for the markup but never read or written in this class.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected System.Web.UI.WebControls.Literal ltaBrand;
        protected System.Web.UI.WebControls.Literal liProductCalss;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.TextBox txtNo;
        protected System.Web.UI.WebControls.Literal lraUint;
        protected System.Web.UI.WebControls.TextBox txtMarketPrice;
        protected System.Web.UI.WebControls.Panel txtMarketPriceTip;
        protected System.Web.UI.WebControls.TextBox txtCostPrice;
        protected System.Web.UI.WebControls.Panel txtCostPriceTip;
        protected System.Web.UI.HtmlControls.HtmlTableRow trShopPrice;
        protected System.Web.UI.WebControls.TextBox txtShopPrice;
        protected System.Web.UI.WebControls.Panel txtShopPriceTip;
        protected System.Web.UI.WebControls.TextBox txtStock;
        protected System.Web.UI.WebControls.Panel txtStockTip;
        protected System.Web.UI.WebControls.TextBox txtUpCount;
        protected System.Web.UI.WebControls.Panel txtUpCountTip;
        protected System.Web.UI.WebControls.Literal lblAddInStock;
        protected System.Web.UI.WebControls.TextBox txtAddInStock;
        protected System.Web.UI.WebControls.Panel txtAddInStockTip;
        protected System.Web.UI.WebControls.TextBox txtDonateInteg;
        protected System.Web.UI.WebControls.Panel txtDonateIntegTip;
        protected System.Web.UI.WebControls.RadioButtonList RadioIntg;
        protected System.Web.UI.HtmlControls.HtmlTableRow trIntegral;
        protected System.Web.UI.WebControls.TextBox txtIntegral;
        protected System.Web.UI.WebControls.Panel txtIntegralTip;
        protected System.Web.UI.WebControls.Literal ltaMemberMank;
        protected System.Web.UI.WebControls.TextBox txtStamp;
        protected System.Web.UI.WebControls.Panel txtStampTip;
        protected System.Web.UI.WebControls.TextBox txtProColor;
        protected System.Web.UI.WebControls.Panel txtProColorTip;
        protected System.Web.UI.WebControls.TextBox txtModel;
        protected System.Web.UI.WebControls.TextBox txtWeight;
        protected System.Web.UI.WebControls.DropDownList ddlWeightUnit;
        protected System.Web.UI.WebControls.Panel txtWeightTip;
        protected System.Web.UI.WebControls.RadioButtonList rblIsFiling;
        protected System.Web.UI.WebControls.RadioButtonList rdolstIsAuto;
        protected System.Web.UI.WebControls.TextBox txtFilingTime;
        protected System.Web.UI.WebControls.Panel txtFilingTimeTip;
        protected System.Web.UI.WebControls.TextBox txtDownTime;
        protected System.Web.UI.WebControls.Panel txtDownTimeTip;
        /// <summary>
        /// Each item's checked state is saved as one "1|" or "0|" flag in pro_State, so item order
        /// is part of the stored format.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList chklstState;
        /// <summary>
        /// Encoded like chklstState but into pro_Designation; reordering items changes the meaning
        /// of records already saved.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList chklstMarking;
        protected System.Web.UI.WebControls.RadioButtonList rabListIsGift;
        protected System.Web.UI.WebControls.RadioButtonList invocation;
        protected System.Web.UI.WebControls.RadioButtonList lack;
        protected System.Web.UI.WebControls.RadioButtonList flush;
        protected System.Web.UI.WebControls.FileUpload fuListPic;
        protected System.Web.UI.WebControls.Image imgListPic;
        protected System.Web.UI.WebControls.FileUpload fuColorImg;
        protected System.Web.UI.WebControls.Image imgColorImg;
        protected System.Web.UI.WebControls.FileUpload fuSmallImages;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Panel txtDescriptionTip;
        protected FredCK.FCKeditorV2.FCKeditor txtContent;
        protected System.Web.UI.WebControls.Literal litaAlbum;
        protected System.Web.UI.WebControls.Literal ltRelatingProductSelected;
        protected System.Web.UI.WebControls.Literal ltRelatingArticle;
        protected System.Web.UI.WebControls.TextBox txtContentPageTemplate;
        protected System.Web.UI.WebControls.TextBox txtCategoryTemplates;
        protected System.Web.UI.WebControls.Panel txtCategoryTemplatesTip;
        protected System.Web.UI.WebControls.TextBox txtKey;
        protected System.Web.UI.WebControls.TextBox txtAlarmCount;
        protected System.Web.UI.WebControls.Panel txtAlarmCountTip;
        protected System.Web.UI.WebControls.TextBox txtOnClick;
        protected System.Web.UI.WebControls.Panel txtOnClickTip;
        protected System.Web.UI.WebControls.RadioButtonList rblIsAllowComment;
        protected System.Web.UI.WebControls.TextBox txtOptimizationtitle;
        protected System.Web.UI.WebControls.TextBox txtOptimizationKey;
        protected System.Web.UI.WebControls.TextBox txtOptimizationDescription;
        /// <summary>
        /// Category id of the product; Save writes it to pro_CID, or "0" when the field is empty.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hfProductClassID;
        protected System.Web.UI.WebControls.Literal lrafirstClass;
        protected System.Web.UI.WebControls.Literal lrasecondClass;
        protected System.Web.UI.WebControls.Literal lrathirdClass;
        protected System.Web.UI.WebControls.Literal lratfourClass;
        /// <summary>
        /// Extra category ids passed to pro_CID_Other unchanged in both directions.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hfProductClassIDs;
        protected System.Web.UI.WebControls.Literal ltaProperty;
        /// <summary>
        /// Items are wash-type ids; the ticked ones are joined with commas into pro_WashType.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList cbxWashType;
        /// <summary>
        /// Items are size ids from BindSize; their text is also used by CreatePropertyForm to build
        /// the per-size input rows.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList cbxProSize;
        /// <summary>
        /// Receives the size input form built by CreatePropertyForm.
        /// </summary>
        protected System.Web.UI.WebControls.Literal lblProperty;
        /// <summary>
        /// Receives the size tables and the hfd_sizeProperty hidden field that carries the size
        /// data back to Save.
        /// </summary>
        protected System.Web.UI.WebControls.Literal lblPropertyView;
        /// <summary>
        /// Receives the client script that draws the template file tree.
        /// </summary>
        protected System.Web.UI.WebControls.Literal ltlFileList;

        /// <summary>
        /// 商品分类
        /// </summary>
        private Productclass bll = new Productclass();
        /// <summary>
        /// 系统参数
        /// </summary>
        SysParameter sp = new SysParameter();

        /// <summary> 
        /// 设置是否复制
        /// </summary>
        bool isCopy = false;
        /// <summary>
        /// 加载访问
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All binding happens only on the first request; Save and the size-list handler run on
            // postbacks and depend on ViewState and control state kept from this pass.
            if (!IsPostBack)
            {
                // Template paths can't be typed; the readonly box is filled by the client GetFile
                // picker working on the tree that GetFileList writes.
                txtCategoryTemplates.Attributes.Add("onclick", "GetFile(this)");
                txtCategoryTemplates.Attributes.Add("readonly", "readonly");

                // Same picker setup as the category template box, for the content page template.
                txtContentPageTemplate.Attributes.Add("onclick", "GetFile(this)");
                txtContentPageTemplate.Attributes.Add("readonly", "readonly");

                // Default product number is OrdersText followed by a random number from 100000 to
                // 199999 (Next excludes the upper bound), e.g. the prefix plus "154321"; bindInfo
                // replaces it when an existing product is loaded.
                txtNo.Text = sp.OrdersText + new Random().Next(100000, 199999).ToString();

                // DetectOnlyProiductNo runs once here, before bindInfo fills txtModel, and its
                // "ok"/"error" result is written into the onclick script as a fixed string.
                txtStock.Attributes.Add("onclick", "DetectOnly('" + DetectOnlyProiductNo() + "','" + txtModel.ClientID + "')");

                // Runs before the Option dispatch as well, so requests that end early below still
                // build the file tree.
                GetFileList();

                // A form post with Option and ID but no page state still counts as a first
                // request, which is how the client scripts fetch fragments from this page.
                if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["ID"] != null && !Request.Form["ID"].Trim().Equals(""))
                {
                    string tmpOption = Request.Form["Option"].Trim();
                    if (tmpOption == "first")
                    {
                        // Convert.ToInt32 throws on a non-numeric ID, so the client must send a
                        // category id here.
                        int cid = Convert.ToInt32(Request.Form["ID"].Trim());
                        Response.Write(secondClass(cid, ""));
                    }
                    else if (tmpOption == "Secondarry")
                    {
                        // Returns the third-level list for the chosen second-level category.
                        int cid = Convert.ToInt32(Request.Form["ID"].Trim());
                        Response.Write(thirdClass(cid, ""));
                    }
                    else if (tmpOption == "thirdarry")
                    {
                        // Returns the fourth-level list for the chosen third-level category.
                        int cid = Convert.ToInt32(Request.Form["ID"].Trim());
                        Response.Write(fourClass(cid, ""));
                    }
                    else if (tmpOption == "Vali")
                    {
                        // Vali writes "true" or "false" to say whether this category has child
                        // categories.
                        int id = Convert.ToInt32(Request.Form["ID"].Trim());
                        Vali(id);
                    }
                    else if (tmpOption == "Brand")
                    {
                        // Brand and attribute fragments take the category id as a string and pass
                        // it on unchanged.
                        string cid = Convert.ToString(Request.Form["ID"].Trim());
                        Response.Write(BrandList(cid, ""));
                    }
                    else if (tmpOption=="Property")
                    {
                        string cid = Convert.ToString(Request.Form["ID"].Trim());
                        Response.Write(bindProperty(cid,""));
                    }
                    else if (tmpOption == "delAlbum")
                    {
                        // Deletes one album picture and its files; DelAlbum writes "ok" as the
                        // reply.
                        string alubmid = Convert.ToString(Request.Form["ID"].Trim());
                        DelAlbum(alubmid);
                    }
                    // Ends the response so that only the fragment written above is returned, not
                    // the rest of the page.
                    Response.End();
                }
                else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["Name"] != null && !Request.Form["Name"].Trim().Equals(""))
                {
                    // Reached only when ID is missing or blank; a request that carries both ID and
                    // Name is handled by the branch above.
                    string Name = Request.Form["Name"].ToString();
                    string tmpOption = Request.Form["Option"].Trim();
                    if (tmpOption == "SearchProduct")
                    {
                        // The category id for the product search comes from a separate "cid" form
                        // field.
                        SearchRelatedProduct(Name, QuameLor.Common.WebPage.PageRequest.GetFormInt("cid"));
                    }
                    else if (tmpOption == "SearchAtricle")
                    {
                        SearchRelatedArticle(Name);
                    }
                    // Stops the page after the search select has been written.
                    Response.End();
                }
                else
                {
                    //商品管理
                    ltRelatingProductSelected.Text = "<select name=\"selPro_RelatingProIDSelect\" id=\"selPro_RelatingProIDSelect\" size=\"20\" multiple=\"multiple\" style=\"width: 98%\"></select>";
                    ltRelatingArticle.Text = "<select name=\"selPro_RelatingArtIDSelect\" id=\"selPro_RelatingArtIDSelect\" size=\"20\" multiple=\"multiple\" style=\"width: 98%\"></select>";

                    // Query-string id selects the product to edit or copy; cid selects the
                    // category for a new product.
                    int id = QuameLor.Common.WebPage.PageRequest.GetInt("id");
                    string cid = QuameLor.Common.WebPage.PageRequest.GetString("cid");

                    // Stored as false first so Save always finds a value, even for a new product.
                    this.ViewState["isCopy"] = false;
                    if (id > 0)
                    {
                        // Copy mode is chosen only by the referrer: a request coming from
                        // productstepone_edit.aspx copies product id instead of editing it.
                        isCopy = Request.UrlReferrer == null ? false : (Request.UrlReferrer.ToString().IndexOf("productstepone_edit.aspx") != -1 ? true : false);
                        this.ViewState["isCopy"] = isCopy;

                        // In copy mode the category comes from the source product rather than the
                        // query string.
                        if (isCopy) cid = new QuameLor.BLL.Product.ProductInfo().GetModel(id).pro_CID;
                    }
                    // Convert.ToInt32 throws if cid is non-numeric; an empty or zero cid skips all
                    // category-based widgets.
                    if (!string.IsNullOrEmpty(cid) && Convert.ToInt32(cid) > 0)
                    {
                        // BindSize must fill cbxProSize before CreatePropertyForm and
                        // ShowSizePropery read its items.
                        BindWashType();
                        BindSize(cid);

                        // Brand, attribute and category selectors are first drawn with nothing
                        // selected; bindInfo redraws brand and attributes with saved values when
                        // editing.
                        ltaBrand.Text = BrandList(cid, "");
                        ltaProperty.Text = bindProperty(cid, "");
                        AllBindProductClass(cid);
                        hfProductClassID.Value = cid;
                        // Builds the size input rows from the size items just bound.
                        CreatePropertyForm(cbxProSize, cid);
                        ShowSizePropery(cbxProSize, "", cid);
                    }
                    // Editing or copying: the lists are rebound so bindInfo can tick the saved
                    // wash types and sizes, then every control is filled from the stored record.
                    if (id > 0)
                    {
                        // Repeats the copy detection so cid follows the source product even when
                        // the query string had none.
                        isCopy = Request.UrlReferrer == null ? false : (Request.UrlReferrer.ToString().IndexOf("productstepone_edit.aspx") != -1 ? true : false);
                        if (isCopy) cid = new QuameLor.BLL.Product.ProductInfo().GetModel(id).pro_CID;

                        BindWashType();
                        BindSize(cid);
                        // bindInfo also fills ViewState with the ID and image paths that Save
                        // reuses.
                        bindInfo(cid, id);
                    }
                    else
                    {
                        // New product: the unit list has nothing preselected and the rank price
                        // inputs start empty.
                        bindUnit("");
                        ltaMemberMank.Text = BindRank("");
                    }
                    // Validation hints and the client submit check are attached in every
                    // non-fragment first request.
                    InitWebControl();
                }
            }
        }

        /// <summary>
        /// Returns "ok" when no product has the current txtModel text as its number, otherwise
        /// "error"; the result is used only inside the stock box's onclick script.
        /// </summary>
        private string DetectOnlyProiductNo()
        {

            ProductInfo pro = new ProductInfoBLL().GetProductInfoByNoId(txtModel.Text.ToString());
            if (pro == null)
            {
                return "ok";
            }
            else { return "error"; }
        }

        private void GetFileList()
        {
            FileHelper fileHelper = new FileHelper();
            StringBuilder fileTree = new StringBuilder();
            // The tree root is the site template folder, built from DummyPaht and
            // WebSiteTemplatePath under the application root.
            fileHelper.rootUrl = Server.MapPath("~/" + sp.DummyPaht + sp.WebSiteTemplatePath);
            fileHelper.listFiles(fileHelper.rootUrl, 0);

            // Builds a dTree script: a root node 0 (parent -1), the nodes produced by listFiles,
            // then document.write to render the tree.
            fileTree.AppendLine("<script type=\"text/javascript\">");
            fileTree.AppendLine("d = new dTree('d');");
            fileTree.AppendLine("d.add(0,-1,'请选择模版');");
            fileTree.AppendLine(fileHelper.fileTree.ToString());
            fileTree.AppendLine("document.write(d);");
            // The tree container starts hidden; the template picker shows it when needed.
            fileTree.AppendLine("document.getElementById(\"fileLists\").style.visibility=\"hidden\";");
            fileTree.AppendLine("</script>");
            ltlFileList.Text = fileTree.ToString();
            fileHelper = null;
        }
        /// <summary>
        /// 绑定类别
        /// </summary>
        /// <param name="cid">商品分类</param>
        protected void AllBindProductClass(string cid)
        {
            // Rebuilds all four category columns from the ancestor path of cid, with each column's
            // current level selected.
            Productclass bll = new Productclass();
            QuameLor.Model.Product.Productclass model = bll.GetModelID(int.Parse(cid));
            if (model != null)
            {
                // Example: Parentpath "0,3,12" and cid "45" split to ["0","3","12","45"]; the
                // first column lists children of 0 with 3 selected, the second lists children of 3
                // with 12 selected, the third lists children of 12 with 45 selected, and the
                // fourth is an empty placeholder.
                string[] str = (model.Parentpath + "," + cid).Split(',');
                if (str.Length >= 1)
                {
                    lrafirstClass.Text = ClassList(0, str[1].ToString());
                }
                else
                {
                    lrafirstClass.Text = ClassList(0, "");
                }
                // Columns with no level on the path get an empty select so the four-column layout
                // stays fixed.
                if (str.Length > 2)
                {
                    lrasecondClass.Text = secondClass(int.Parse(str[1].ToString()), str[2].ToString());
                }
                else
                {
                    // Empty second column when the path has no second level.
                    lrasecondClass.Text = "<select size=\"18\" style=\"width: 180px\"></select>";
                }
                if (str.Length > 3)
                {
                    lrathirdClass.Text = thirdClass(int.Parse(str[2].ToString()), str[3].ToString());
                }
                else
                {
                    lrathirdClass.Text = "<select size=\"18\" style=\"width: 180px\"></select>";
                }
                // With five or more entries the fourth column selects the last id on the path.
                if (str.Length > 4)
                {
                    lratfourClass.Text = fourClass(int.Parse(str[3].ToString()), str[str.Length - 1].ToString());
                }
                else
                {
                    lratfourClass.Text = "<select size=\"18\" style=\"width: 180px\"></select>";
                }
            }
        }

        /// <summary>
        /// 获得一级代码
        /// </summary>
        /// <param name="CID"></param>
        /// <param name="selcid"></param>
        protected string ClassList(int CID, string selcid)
        {
            // GetFatherList returns the child rows of CID (columns cid and name); ClassList is
            // called with 0 for the top level.
            DataTable dt = bll.GetFatherList(CID);
            StringBuilder sb = new StringBuilder();
            // The onchange calls firstarry and OptionValue with the chosen id; the id and name
            // distinguish this column from the others.
            sb.Append("<select id=\"firstClass\" name=\"firstClass\" size=\"18\"  style=\"width:180px\" onchange=\"firstarry(this.value);OptionValue(this.value);\">");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The option is selected when its cid text equals selcid; an empty selcid
                    // selects nothing.
                    if (selcid == dt.Rows[i]["cid"].ToString())
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " selected=\"selected\" >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                    else
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }

        /// <summary>
        /// 类别
        /// </summary>
        /// <param name="CID"></param>
        /// <param name="selcid"></param>
        private string secondClass(int CID, string selcid)
        {
            // Same as ClassList, for the second column; its onchange calls Secondarry.
            DataTable dt = bll.GetFatherList(CID);
            StringBuilder sb = new StringBuilder();
            sb.Append("<select id=\"secondClass\" name=\"secondClass\" size=\"18\"  style=\"width:180px\" onchange=\"Secondarry(this.value);OptionValue(this.value);\">");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (selcid == dt.Rows[i]["cid"].ToString())
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " selected=\"selected\" >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                    else
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                }
            }
            sb.Append("</select>");
            return sb.ToString();

        }

        /// <summary>
        /// 三级代码
        /// </summary>
        /// <param name="CID"></param>
        private string thirdClass(int CID, string selcid)
        {
            // Third column; its onchange calls thirdarry.
            DataTable dt = bll.GetFatherList(CID);
            StringBuilder sb = new StringBuilder();
            sb.Append("<select id=\"thirdClass\" name=\"thirdClass\" size=\"18\"  style=\"width:180px\" onchange=\"thirdarry(this.value);OptionValue(this.value);\">");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (selcid == dt.Rows[i]["cid"].ToString())
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " selected=\"selected\" >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                    else
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                }
            }
            sb.Append("</select>");

            return sb.ToString();
        }

        /// <summary>
        /// 四级代码
        /// </summary>
        /// <param name="CID"></param>
        /// <param name="selcid"></param>
        /// <returns></returns>
        private string fourClass(int CID, string selcid)
        {
            // Fourth column, built like the others from the children of CID.
            DataTable dt = bll.GetFatherList(CID);
            StringBuilder sb = new StringBuilder();
            sb.Append("<select id=\"fourClass\" name=\"fourClass\" size=\"18\"  style=\"width:180px\" onchange=\"thirdarry(this.value);OptionValue(this.value);\">");

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (selcid == dt.Rows[i]["cid"].ToString())
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " selected=\"selected\" >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                    else
                    {
                        sb.Append("<option value=" + dt.Rows[i]["cid"].ToString() + " >" + dt.Rows[i]["name"].ToString() + "</option>");
                    }
                }
            }
            sb.Append("</select>");

            return sb.ToString();
        }
        /// <summary>
        /// 判断是否还存在下一级
        /// </summary>
        /// <param name="CID"></param>
        private void Vali(int CID)
        {
            // Serves the "Vali" request: any child row means the category has a further level.
            DataTable dt = bll.GetFatherList(CID);
            if (dt.Rows.Count > 0)
            {
                Response.Write("true");
            }
            else
            {
                Response.Write("false");
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
           // Every save goes through Save.
           Save();

        }

        /// <summary>
        /// 保存
        /// </summary>
        protected void Save()
        {
            // Builds a new model on each save; whether it is updated or added depends on ViewState
            // ID and isCopy at the end.
            ProductInfoBLL productinfoBLL = new ProductInfoBLL();
            ProductInfo productinfo = new ProductInfo();
            // Attribute values posted from the form built by bindProperty, encoded as "id,value|"
            // pairs.
            productinfo.pro_Property = PropertyValue();
            productinfo.pro_CID = hfProductClassID.Value != string.Empty ? hfProductClassID.Value : "0";
            // Reads the selBrand select from BrandList; its placeholder option posts 0.
            productinfo.pro_BrandID = PageRequest.GetFormInt("selBrand");
            productinfo.pro_Name = txtName.Text.Trim();
            productinfo.pro_Model = txtModel.Text.Trim();
            productinfo.pro_NO = txtNo.Text.Trim();
            productinfo.pro_ContentTemplate = txtContentPageTemplate.Text.Trim();
            productinfo.pro_KeyWord = txtKey.Text.Trim();
            // An empty box gives 0; non-numeric text makes Convert.ToDecimal throw, so the client
            // validation must catch it first.
            productinfo.pro_MarketPrice = txtMarketPrice.Text.Trim() != string.Empty ? Convert.ToDecimal(txtMarketPrice.Text.Trim()) : 0;
            productinfo.pro_ShopPrice = txtShopPrice.Text.Trim() != string.Empty ? Convert.ToDecimal(txtShopPrice.Text.Trim()) : 0;
            // Member-rank prices posted from the inputs built by BindRank.
            productinfo.pro_RatingDiscount = MemberMank();
            productinfo.pro_EPoints = txtStamp.Text.Trim() != string.Empty ? Convert.ToDecimal(txtStamp.Text.Trim()) : 0;
            productinfo.pro_DonateIntegral = txtDonateInteg.Text.Trim() != string.Empty ? Convert.ToDecimal(txtDonateInteg.Text.Trim()) : 0;
            SysParameter sysparam = new SysParameter();
            bool IsWatermark = sysparam.IsWatermark;
            // Takes the text after the last '/' of PicHttp as the site picture folder; e.g.
            // PicHttp ending "/pics" gives "pics". Save paths are prefixed with it, and stored
            // paths have it removed so that PicHttp can be prepended when showing them.
            string tmpstrWebSiteUrl = sysparam.PicHttp.Substring(sysparam.PicHttp.LastIndexOf('/') + 1);
            string MidPicPath = tmpstrWebSiteUrl + sysparam.MidPicPath;
            string OriPicPath = tmpstrWebSiteUrl + sysparam.OriPicPath;
            string ListPicPath = tmpstrWebSiteUrl + sysparam.ListPicPath;
            string ColorPicPath = tmpstrWebSiteUrl + sysparam.ColorPicPath;

            int ThumbnailsHeight = sysparam.ThumbnailsHeight;
            int ThumbnailsWidth = sysparam.ThumbnailsWidth;
            // The ImagesThumbnails pair and the watermark settings below are what Album receives.
            int ImagesThumbnailsHeight = sysparam.ThumbnailsHeight;
            int ImagesThumbnailsWidth = sysparam.ThumbnailsWidth;
            int TextWatermarkTransparent = sysparam.TextWatermarkTransparent;
            int ImageWatermarkTransparent = sysparam.ImageWatermarkTransparent;
            string TextOrImagesWatermark = sysparam.TextOrImagesWatermark.ToString();
            string WatermarkText = sysparam.WatermarkText.ToString();
            string WatermarkImage = sysparam.WatermarkImage.ToString();
            string WatermarkPosition = sysparam.WatermarkPosition.ToString();
            string pro_Original = string.Empty;
            string pro_Images = string.Empty;
            string pro_Thumbnail = string.Empty;
            string pro_ColorImg = string.Empty;
            //操作方式
            UploadProcesedImages uploadProcesedImages = new UploadProcesedImages();
            // One processor is reused for both derived images; its source, target and size are set
            // again before each ToThumbnailImage call.
            UploadProcesedImages thumbnailImage = new UploadProcesedImages();

            //小图
            ThumbnailListSettingBLL tmpthumbnailListSettingBLL;
            ThumbnailListSetting tmpthumbnailListSetting;
            //缩略图
            ThumbnailsSettingBLL tmpthumbnailsettingBLL;
            ThumbnailsSetting tmpthumbnailsetting;

            // With a new list picture, the original is saved, then a middle image
            // (ThumbnailsSetting size) and a list image (ThumbnailListSetting size) are made from
            // it; any failure shows the message and returns before the database is touched.
            if (fuListPic.HasFile)
            {

                tmpthumbnailListSettingBLL = new ThumbnailListSettingBLL();
                tmpthumbnailListSetting = tmpthumbnailListSettingBLL.GetModel();
                tmpthumbnailsettingBLL = new ThumbnailsSettingBLL();
                tmpthumbnailsetting = tmpthumbnailsettingBLL.GetModel();
                UploadFile myUpload = new UploadFile();
                myUpload.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                // Extension and length limits are checked by UploadFile.Upload.
                myUpload.FileLengthLim = 5000;
                myUpload.PostedFile = fuListPic;
                myUpload.SavePath = OriPicPath;
                // Upload returning false stops the save; true with HaveLoad false leaves the paths
                // empty, and they later become the sample image.
                if (myUpload.Upload())
                {
                    //处理上传的文件
                    if (myUpload.HaveLoad)
                    {

                        // pro_Original keeps the path without the site folder; pro_Images briefly
                        // holds the full path so it can serve as the thumbnail source.
                        pro_Original = myUpload.FilePath.Replace(tmpstrWebSiteUrl, string.Empty);
                        pro_Images = myUpload.FilePath;

                        thumbnailImage.SourceImagePath = pro_Images;
                        thumbnailImage.ThumbnailImagePath = MidPicPath;
                        thumbnailImage.ThumbnailImageWidth = Convert.ToInt32(tmpthumbnailsetting.ThumbnailsWidth);
                        thumbnailImage.ThumbnailImageHeight = Convert.ToInt32(tmpthumbnailsetting.ThumbnailsHeight);
                        if (thumbnailImage.ToThumbnailImage())
                        { pro_Images = thumbnailImage.FilePath.Replace(tmpstrWebSiteUrl, string.Empty); }
                        else
                        {
                            ltlMsg.Text = "操作失败，" + thumbnailImage.Message;
                            pnlMsg.Visible = true;
                            pnlMsg.CssClass = "actionErr";
                            return;
                        }

                        // The list image is also made from the uploaded original, not from the
                        // middle image.
                        pro_Thumbnail = myUpload.FilePath;
                        thumbnailImage.SourceImagePath = pro_Thumbnail;
                        thumbnailImage.ThumbnailImagePath = ListPicPath;
                        thumbnailImage.ThumbnailImageWidth = Convert.ToInt32(tmpthumbnailListSetting.ImgWidth);
                        thumbnailImage.ThumbnailImageHeight = Convert.ToInt32(tmpthumbnailListSetting.ImgHeight);
                        if (thumbnailImage.ToThumbnailImage())
                        { pro_Thumbnail = thumbnailImage.FilePath.Replace(tmpstrWebSiteUrl, string.Empty); }
                        else
                        {
                            ltlMsg.Text = "操作失败，" + thumbnailImage.Message;
                            pnlMsg.Visible = true;
                            pnlMsg.CssClass = "actionErr";
                            return;
                        }
                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + myUpload.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }
            }
            else
            {
                // Without a new file an edit keeps the stored paths that bindInfo put in
                // ViewState; a new product leaves them empty.
                if (this.ViewState["ID"] != null)
                {
                    pro_Original = this.ViewState["pro_Original"].ToString();
                    pro_Images = this.ViewState["pro_Images"].ToString();
                    pro_Thumbnail = this.ViewState["pro_Thumbnail"].ToString();
                }
            }



            // The color picture is stored as uploaded, without resizing.
            if (fuColorImg.HasFile)
            {

                UploadFile myUpload = new UploadFile();
                myUpload.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                myUpload.FileLengthLim = 5000;
                myUpload.PostedFile = fuColorImg;
                myUpload.SavePath = ColorPicPath;
                if (myUpload.Upload())
                {
                    //处理上传的文件
                    if (myUpload.HaveLoad)
                    {
                        // Stored without the site folder, like the other image paths.
                        pro_ColorImg = myUpload.FilePath.Replace(tmpstrWebSiteUrl, string.Empty);

                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + myUpload.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                    return;
                }

            }
            else
            {
                // Edits keep the stored color picture when no new file is sent.
                if (this.ViewState["ID"] != null)
                {
                    pro_ColorImg = this.ViewState["pro_ColorImg"].ToString();
                }
            }

            productinfo.pro_Original = pro_Original;
            productinfo.pro_Images = pro_Images;
            productinfo.pro_Thumbnail = pro_Thumbnail;

            productinfo.pro_Synopsis = txtDescription.Text;
            productinfo.pro_Content = txtContent.Value;
            productinfo.pro_MetaKeywords = txtOptimizationKey.Text;
            productinfo.pro_MetaDescription = txtOptimizationDescription.Text;
            productinfo.pro_MetaTitle = txtOptimizationtitle.Text;
            // Weight uses the untrimmed text; empty gives 0.
            productinfo.pro_Weight = txtWeight.Text != string.Empty ? Convert.ToDecimal(txtWeight.Text) : 0;
            productinfo.pro_WeightUnit = ddlWeightUnit.SelectedValue != string.Empty ? Convert.ToInt32(ddlWeightUnit.SelectedValue) : 0;

            // New stock is current stock plus the added amount, which may be negative: 20 and -5
            // give 15. Both boxes must hold integer text or Convert.ToInt32 throws.
            productinfo.pro_Stock = Convert.ToInt32(txtStock.Text.Trim()) + Convert.ToInt32(txtAddInStock.Text.Trim());
            // An empty unit selection falls back to a fixed default unit.
            productinfo.pro_Unit = string.IsNullOrEmpty(PageRequest.GetFormString("selUnit")) ? "件" : PageRequest.GetFormString("selUnit");
            productinfo.pro_Alarm = txtAlarmCount.Text != string.Empty ? int.Parse(txtAlarmCount.Text) : 0;
            productinfo.pro_AuditCount = Convert.ToInt32(txtUpCount.Text);
            // Radio lists must have a selection, because Convert.ToInt32 of an empty SelectedValue
            // throws.
            productinfo.pro_Audit = Convert.ToInt32(rblIsFiling.SelectedValue);
            // One flag per checkbox in item order: three items with only the second ticked give
            // "0|1|0|", which bindInfo reads back by index.
            string stat = "";
            for (int i = 0; i < chklstState.Items.Count; i++)
            {
                if (chklstState.Items[i].Selected)
                {
                    stat += "1|";
                }
                else
                {
                    stat += "0|";
                }
            }
            productinfo.pro_State = stat;
            // Same encoding as pro_State, for the marking checkboxes.
            string Mark = "";
            for (int i = 0; i < chklstMarking.Items.Count; i++)
            {
                if (chklstMarking.Items[i].Selected)
                {
                    Mark += "1|";
                }
                else
                {
                    Mark += "0|";
                }
            }
            productinfo.pro_Designation = Mark;

            // These are the "selected" lists; the browser posts all selected values of a multiple
            // select joined by commas.
            productinfo.pro_RelatingArtID = PageRequest.GetFormString("selPro_RelatingArtIDSelect");
            productinfo.pro_RelatingproID = PageRequest.GetFormString("selPro_RelatingProIDSelect");
            // Both timestamps are set to now on every save.
            productinfo.pro_CreateTime = System.DateTime.Now;
            productinfo.pro_UpdateTime = System.DateTime.Now;
            productinfo.pro_OnClicks = txtOnClick.Text != string.Empty ? int.Parse(txtOnClick.Text.Trim()) : 0;
            productinfo.pro_IsAllowComment = Convert.ToInt32(rblIsAllowComment.SelectedValue);
            // Sales count is written as 0 on every save.
            productinfo.pro_SaleNum = 0;
            productinfo.pro_CostPrice = txtCostPrice.Text.Trim() != string.Empty ? Convert.ToDecimal(txtCostPrice.Text.Trim()) : 0;
            // An empty auto-on or auto-off time becomes the current time; other text must parse as
            // a date.
            productinfo.pro_AutoUp = txtFilingTime.Text.Trim() != string.Empty ? Convert.ToDateTime(txtFilingTime.Text.Trim()) : DateTime.Now;

            productinfo.pro_AutoDown = txtDownTime.Text.Trim() != string.Empty ? Convert.ToDateTime(txtDownTime.Text.Trim()) : DateTime.Now;

            productinfo.pro_IsAuto = Convert.ToInt32(rdolstIsAuto.SelectedValue);
            productinfo.pro_SaleType = Convert.ToInt32(RadioIntg.SelectedValue);
            productinfo.pro_IntegralPrice = txtIntegral.Text.Trim() != string.Empty ? Convert.ToDecimal(txtIntegral.Text) : 0;
            // "0" is stored when no area was chosen.
            productinfo.pro_Area = string.IsNullOrEmpty(hfid.Value) ? "0" : hfid.Value;

            productinfo.pro_PutoutID = 0;
            productinfo.pro_PutoutType = 0;
            productinfo.pro_Templates = txtCategoryTemplates.Text;
            productinfo.pro_Color = txtProColor.Text.Trim();
            productinfo.pro_IsGift = Convert.ToInt32(rabListIsGift.SelectedValue);

            // Size and wash-type ids are comma-joined lists such as "2,5", matched again by
            // bindInfo.
            productinfo.pro_Size = GetSizeList();
            productinfo.pro_WashType = GetWashType();
            productinfo.pro_ColorImg = pro_ColorImg;
            // Size data comes from the posted hfd_sizeProperty field, or else from ViewState.
            productinfo.pro_SizeProperty = GetSizeProperty(cbxProSize);
            productinfo.pro_GiftPrice = 0;
            productinfo.IsLack = Convert.ToInt32(lack.SelectedValue);
            productinfo.Pro_isInvocation = Convert.ToInt32(invocation.SelectedValue);
            productinfo.Pro_isFlush = Convert.ToInt32(flush.SelectedValue);
            productinfo.pro_CID_Other = hfProductClassIDs.Value;
            // Empty image paths are replaced with the sample picture; DelAlbum never deletes files
            // whose names end in sample.jpg.
            if (productinfo.pro_Original == "")
            {
                productinfo.pro_Original = "/product/original/sample.jpg";
            }
            if (productinfo.pro_Images == "")
            {
                productinfo.pro_Images = "/product/original/sample.jpg";
            }
            if (productinfo.pro_Thumbnail == "")
            {
                productinfo.pro_Thumbnail = "/product/original/sample.jpg";
            }

            string alumbmsg = "";         
            // Updates only when a record was loaded and this is not a copy; a copy goes to the add
            // branch and gets a new id.
            if (this.ViewState["ID"] != null && !Convert.ToBoolean( this.ViewState["isCopy"]))
            {
                productinfo.pro_ID = Convert.ToInt32(this.ViewState["ID"].ToString());

                // The return value of Update is not checked; the success message is always shown.
                productinfoBLL.Update(productinfo);

                //商品云端相册
                alumbmsg = Album(productinfo.pro_ID, ImagesThumbnailsWidth, ImagesThumbnailsHeight, IsWatermark, ImageWatermarkTransparent, TextWatermarkTransparent, WatermarkPosition, WatermarkImage, WatermarkText, TextOrImagesWatermark);

                ltlMsg.Text = "操作成功，您的商品信息已修改。" + alumbmsg;
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";

                // Reloads the form from the database so ViewState holds the newly saved paths.
                bindInfo(productinfo.pro_CID, productinfo.pro_ID);
            }
            else
            {
                // For a new product the on-shelf count may not exceed txtStock: 10 against 8
                // clears the count and saves nothing. The added-stock box is not part of this
                // check.
                int StocksNumber = Convert.ToInt32(txtUpCount.Text.ToString());
                int StockNumber = Convert.ToInt32(txtStock.Text.ToString());
                if(StocksNumber > StockNumber)
                {
                    ltlMsg.Text = "上架数请不要超过库存数量!。";
                    txtUpCount.Text = string.Empty;
                }
                else
                {
                    // Add returns the new id; a value of 0 or less means failure.
                    int ID = productinfoBLL.Add(productinfo);
                    if (ID > 0)
                    {
                        //商品云端相册
                        alumbmsg = Album(ID, ImagesThumbnailsWidth, ImagesThumbnailsHeight, IsWatermark, ImageWatermarkTransparent, TextWatermarkTransparent, WatermarkPosition, WatermarkImage, WatermarkText, TextOrImagesWatermark);

                        ltlMsg.Text = "操作成功，您的商品信息已经保存。" + alumbmsg;
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionOk";

                        bindInfo(productinfo.pro_CID, ID);
                    }
                    else
                    {
                        ltlMsg.Text = "操作失败。" + alumbmsg;
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                    }
                    txtName.Text = string.Empty;
                    
                    // On success the browser is redirected to the product list for the category,
                    // which ends this response.
                    if (ID > 0) Response.Redirect("product_list.aspx?cid=" + productinfo.pro_CID);
                }
            }

        }
        //商品是否绑定商品属性
        protected string PropertyValue()
        {
            // Builds the "id,value|" string that bindProperty later parses.
            string result = string.Empty;
            // bindProperty writes one hidden ProPropertyID input per attribute row, so several
            // rows arrive as one comma-joined list of ids.
            string KeysID = PageRequest.GetFormString("ProPropertyID");
            if (KeysID.IndexOf(",") > -1)
            {
                string[] KeyIDs = KeysID.Split(',');
                for (int i = 0; i < KeyIDs.Length; i++)
                {
                    string Key = KeyIDs[i];
                    // Each attribute's input is named by its id, so its posted value is read by
                    // that name.
                    string Value = PageRequest.GetFormString(Key);
                    string ID = Key;
                    if (!string.IsNullOrEmpty(Value))
                    {
                        //checkbox 类型不能用豆号隔开
                        if (new ProductPropertyBLL().GetModelID(int.Parse(ID)).Type != 3 || new ProductPropertyBLL().GetModelID(int.Parse(ID)).Type == null)
                            Value = Value.Replace(",", "，");
                        // Commas in non-checkbox values become full-width commas, and pipes become
                        // full-width pipes, so that splitting on '|' and on the first ',' can read
                        // the pair back. Checkbox values (Type 3) keep their commas as the
                        // separator of ticked items. Example: ids "7,9", field 7 "Red" and
                        // checkbox 9 "A,B" give "7,Red|9,A,B|".
                        result += ID + "," + Value.Replace("|", "｜") + "|";
                    }
                }
            }
            else
            {
                // One attribute: KeysID is a single id and is used directly as the field name.
                string Value = PageRequest.GetFormString(KeysID);
                string ID = KeysID;
                if (!string.IsNullOrEmpty(Value))
                {
                    //checkbox 类型不能用豆号隔开
                    if (new ProductPropertyBLL().GetModelID(int.Parse(ID)).Type != 3 || new ProductPropertyBLL().GetModelID(int.Parse(ID)).Type == null)
                        Value = Value.Replace(",", "，");
                    // Same encoding as the multi-attribute branch.
                    result += ID + "," + Value.Replace("|", "｜") + "|";
                }
            }
            return result;
        }
        //商品是否绑定会员等级
        protected string MemberMank()
        {
            // Pairs each rank id with its price as "rankId,price|".
            string jsfd = string.Empty;
            string pricevalue = PageRequest.GetFormString("txtPro_RatingDiscount");
            string selectedvalue = PageRequest.GetFormString("RatingID");
            if (!string.IsNullOrEmpty(selectedvalue))
            {
                // The RatingID hidden inputs and the price inputs share names across the rows
                // BindRank writes, so both lists come in row order with the same length. Example:
                // ids "1,2,3" and prices "90,,80" give "1,90|3,80|".
                string[] mselectedvalue = selectedvalue.Split(',');
                string[] mpricevalue = pricevalue.Split(',');
                for (int i = 0; i < mselectedvalue.Length; i++)
                {
                    // Ranks left empty are skipped and fall back to the rank's default discount.
                    if (mpricevalue[i] != string.Empty)
                    {
                        jsfd = jsfd + mselectedvalue[i] + "," + mpricevalue[i] + "|";
                    }
                }
            }
            return jsfd;
        }
        /// <summary>
        /// 云端相册
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="ImagesThumbnailsWidth"></param>
        /// <param name="ImagesThumbnailsHeight"></param>
        /// <param name="WhetherWater"></param>
        /// <param name="ImageWatermarkTransparent"></param>
        /// <param name="TextWatermarkTransparent"></param>
        /// <param name="WatermarkPosition"></param>
        /// <param name="WatermarkImage"></param>
        /// <param name="WatermarkText"></param>
        /// <param name="TextOrImagesWatermark"></param>
        /// <returns></returns>
        protected string Album(int pid, int ImagesThumbnailsWidth, int ImagesThumbnailsHeight, bool WhetherWater, int ImageWatermarkTransparent, int TextWatermarkTransparent, string WatermarkPosition, string WatermarkImage, string WatermarkText, string TextOrImagesWatermark)
        {
            // Saves extra album pictures for the product and returns the upload and thumbnail
            // messages as <br>-separated text, or "" when pid is not positive.
            SysParameter sysparam = new SysParameter();
            string tmpstrWebSiteUrl = sysparam.PicHttp.Substring(sysparam.PicHttp.LastIndexOf('/') + 1);
            string ListPicPath = tmpstrWebSiteUrl + sysparam.MidPicPath;
            string OriPicPath = tmpstrWebSiteUrl + sysparam.OriPicPath;
            string msg = string.Empty;
            int productid = 0;
            if (pid > 0)
            {
                // When isCopy is set, album rows are tied to the highest pro_ID plus one instead
                // of pid.
                if (isCopy)
                {
                    productid = Convert.ToInt32(SQLServerHelper.GetSingle("SELECT MAX(pro_ID) FROM mx_product"))+1;
                }
                else
                {
                    productid = pid;
                }
            }
            else
            {
                return "";
            }

            HttpFileCollection uploadedFiles = HttpContext.Current.Request.Files;
            ProductAlbumBLL proAlbumBLL = new ProductAlbumBLL();
            ProductAlbum model = new ProductAlbum();

            // Picture captions are one comma-separated "description" field, matched to files by
            // position.
            string[] picmsg = PageRequest.GetFormString("description").Split(',');
            // Only files from index 3 on are stored here; the first three entries of Request.Files
            // are skipped.
            if (uploadedFiles.Count > 2)
            {
                ProductAlbumBLL proalbumnbll = new ProductAlbumBLL();
                ProductAlbum pa = new ProductAlbum();//保存
                UploadProcesedImages thumbnailImage = new UploadProcesedImages();//缩略图

                UploadFile myUpload = new UploadFile();//上传文件
                string tmpThumbnailAddress = string.Empty;//缩略图
                string picOriginalAddress = string.Empty;//图片原始地址

                string ListSampleAddress = ListPicPath;
                string OriginalAddress = OriPicPath;
                string thumbnailAddress = string.Empty;
                string originalAddress = string.Empty;
                string sampleAddress = string.Empty;

                myUpload.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                // Album uploads use a smaller length limit than the page's own image uploads.
                myUpload.FileLengthLim = 4000;
                // Example: five files and description "a,b" store file 3 with "a" and file 4 with
                // "b"; file 3 and file 4 get their caption by position i - 3.
                for (int i = 3; i < uploadedFiles.Count; i++)
                {
                    picOriginalAddress = string.Empty;
                    tmpThumbnailAddress = string.Empty;
                    myUpload.MyFile = uploadedFiles[i];
                    myUpload.SavePath = OriginalAddress;
                    // When HTMLUpLoad returns false the file is skipped with no message.
                    if (myUpload.HTMLUpLoad())
                    {
                        if (myUpload.HaveLoad)
                        {
                            picOriginalAddress = myUpload.FilePath; //适合下载的图片路径
                            thumbnailImage.SourceImagePath = picOriginalAddress;
                            thumbnailImage.ThumbnailImagePath = ListSampleAddress;
                            thumbnailImage.ThumbnailImageWidth = ImagesThumbnailsWidth;
                            thumbnailImage.ThumbnailImageHeight = ImagesThumbnailsHeight;

                            if (thumbnailImage.ToThumbnailImage())
                            {
                                //获得缩略图路径替换站点目录
                                tmpThumbnailAddress = thumbnailImage.FilePath.Substring(thumbnailImage.FilePath.IndexOf('/'));
                            }

                            else
                            {
                                // A failed thumbnail still stores the original, with an empty
                                // thumbnail path, and the message is added to the result.
                                msg = msg + "<br>" + thumbnailImage.Message;
                            }
                        }
                        else
                        {
                            msg = msg + "<br>" + myUpload.Message;
                        }
                    }
                    // One model object is reused for every file; each Add call stores its current
                    // values as a new album row.
                    model.Productid = productid;
                    if (picOriginalAddress != string.Empty)
                    {
                        // The original path is cut from its first '/' and the site folder is
                        // removed, matching how the product images are stored.
                        model.OriginalAddress = picOriginalAddress.Substring(picOriginalAddress.IndexOf('/')).Replace(tmpstrWebSiteUrl, string.Empty);
                        model.ThumbnailAddress = tmpThumbnailAddress;
                        model.Description = picmsg.Length > i - 3 ? picmsg[i - 3] : "";
                        proAlbumBLL.Add(model);
                    }
                }
            }
            return msg;
        }
        /// <summary>
        /// 洗标
        /// </summary>
        protected void BindWashType()
        {

            // Fills the wash-type checkboxes with value ID and text Name; an empty list leaves the
            // control unbound.
            QuameLor.BLL.Product.WashType washtype = new QuameLor.BLL.Product.WashType();
            List<QuameLor.Model.Product.WashType> list = washtype.GetAll();
            if (list.Count != 0)
            {
                cbxWashType.DataSource = list;
                cbxWashType.DataValueField = "ID";
                cbxWashType.DataTextField = "Name";
                cbxWashType.DataBind();
            }
        }
        /// <summary>
        /// 绑定商品尺码
        /// </summary>
        /// <param name="cid"></param>
        protected void BindSize(string cid)
        {
            // isUseTemplates is fixed true, so the horizontal six-column layout below never
            // applies and the markup decides the layout.
            bool isUseTemplates = true;
            List<ProSize> prosizelist = new List<ProSize>();
            QuameLor.BLL.Product.ProSize prosize = new QuameLor.BLL.Product.ProSize();
            List<int> classlist = new List<int>();

            StringBuilder removeRepeat = new StringBuilder();

            // Fills classlist with the category and its parent categories; sizes from all of them
            // are offered.
            new QuameLor.TemplateAction.Data.Product().FindClassAndParents(int.Parse(cid), ref classlist);

            foreach (int classid in classlist)
            {
                List<ProSize> prolist = prosize.GetAll(" 1=1 and cid=" + classid);
                if (prolist.Count != 0)
                {
                    foreach (ProSize model in prolist)
                    {
                        try
                        {
                            // Names are stored wrapped in newlines, so only whole names match; the
                            // first class in classlist that has a name keeps it.
                            if (removeRepeat.ToString().Contains("\n" + model.Name + "\n"))
                            {
                                continue;
                            }
                            removeRepeat.Append("\n" + model.Name + "\n");
                            model.CustomData = model.Name;
                            prosizelist.Add(model);
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
            // Item value is the size id and the item text is the size name copied into CustomData.
            cbxProSize.DataSource = prosizelist;
            cbxProSize.DataValueField = "ID";
            cbxProSize.DataTextField = "CustomData";
            cbxProSize.DataBind();
            if (isUseTemplates == false)
            {
                cbxProSize.RepeatColumns = 6;
                cbxProSize.RepeatDirection = RepeatDirection.Horizontal;
            }
        }
        /// <summary>
        /// Renders size tables for one category: size codes come from the category's size property
        /// row, column headers from its ProSizeProperty list, and cell values from nameValue
        /// ("code,v1,v2|..."). With showNameValueInfo false every cell is hidden and only the
        /// matched codes show as plain text. Returns "" when the category has no size row or no
        /// columns.
        /// </summary>
        protected string BandNameValueInfo(string nameValue, int cid, bool showNameValueInfo)
        {
            // Selects the property row whose field is the size label; its datavalue holds the size
            // codes, one per line.
            string getProSizeP = "select p.cid,p.datavalue,c.name from mx_productproperty as p inner join mx_productclass as c on p.cid=c.cid where p.filed='尺码' and p.cid=" + cid;

            DataSet ds = SQLServerHelper.Query(getProSizeP);
            StringBuilder sb = new StringBuilder();

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string value = ds.Tables[0].Rows[0][1].ToString();
                    StringBuilder sbvalue = new StringBuilder();

                    List<ProSizeProperty> mprosizeplist = new QuameLor.BLL.Product.ProSizeProperty().GetAll("cid=" + cid);

                    if (mprosizeplist.Count > 0)
                    {
                        List<string> mpwidth = new List<string>();

                        String cssclasssize = "line-height:130%;margin:0;display:block;float:left;padding:2pt;border-color:#ABADB3 #DBDFE6 #DBDFE6;border-style:solid;border-width:1px;overflow:hidden;";
                        String cssclassline = "list-style:none;display:block;float:left;clear:both;";

                        // The first column (the codes) is 20pt wide; each value column is 10pt per
                        // character of its name, so a 3-character name gives 30pt.
                        mpwidth.Add("width:20pt;");

                        sb.Append(showNameValueInfo ? string.Format("<ul style=\"display:block;float:none;text-align:center;width:auto;\"><li style=\"{1}\"><span style=\"{0}\">尺码</span>", cssclasssize + mpwidth[0], cssclassline) : string.Empty);

                        foreach (ProSizeProperty property in mprosizeplist)
                        {
                            string width = "width:" + (property.Name.Length * 10).ToString() + "pt;";

                            mpwidth.Add(width);
                            // Columns whose State is not 1 are shown in gray; names are
                            // HTML-encoded.
                            sb.Append(string.Format("<span style=\"{0}{1}\">{2}</span>", property.State == 1 ? string.Empty : "color:gray;", cssclasssize + width + (showNameValueInfo ? string.Empty : "display:none;"), HttpUtility.HtmlEncode(property.Name)));
                        }

                        sb.Append(showNameValueInfo ? "</li>" : "");

                        // Each stored row is "code,v1,v2,..."; rows are matched in stored order
                        // against the code list.
                        string[] values = nameValue.Split(new string[] { "|" }, StringSplitOptions.None);
                        string valueInfo = string.Empty;
                        // The code list uses CRLF line breaks; blank codes are skipped.
                        string[] codeInfos = value.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        string code = string.Empty;
                        int value2Indx = 0;

                        for (int i = 0; i < codeInfos.Length; i++)
                        {
                            try
                            {
                                code = codeInfos[i].Trim();
                                // Stops matching once every stored row has been used.
                                if (string.IsNullOrEmpty(code) || values.Length <= value2Indx)
                                { continue; }

                                string[] projectValue = values[value2Indx].Split(new string[] { "," }, StringSplitOptions.None);

                                int indx = 1;

                                // Example: codes "S","M","L" and nameValue "S,60,90|M,70,100"
                                // print rows for S and M with their values.
                                if (code == projectValue[0].Trim())
                                {
                                    sb.Append(showNameValueInfo ? string.Format("<li style=\"{0}\"><span style=\"{1}\">{2}</span>", cssclassline, cssclasssize + mpwidth[0], code.Trim()) : indx == 1 ? code.Trim() : "");

                                    foreach (ProSizeProperty property in mprosizeplist)
                                    {
                                        try
                                        {
                                            // A row with fewer values than columns reads past its
                                            // end; the catch turns that into an empty cell shown
                                            // as "*".
                                            valueInfo = projectValue[indx].ToString();
                                        }
                                        catch
                                        {
                                            valueInfo = string.Empty;
                                        }

                                        sb.Append(string.Format("<span style=\"{0}\">{1}</span>", cssclasssize + mpwidth[indx] + (showNameValueInfo ? string.Empty : "display:none;"), string.IsNullOrEmpty(valueInfo) ? "*" : HttpUtility.HtmlEncode(valueInfo)));

                                        indx++;
                                    }

                                    sb.Append(showNameValueInfo ? "</li>" : "");
                                    value2Indx++;
                                    // Resetting i restarts the code scan for the next stored row;
                                    // with the loop's own increment the scan resumes at the second
                                    // code.
                                    i = 0;
                                }
                            }
                            catch
                            { continue; }
                        }
                        sb.Append(showNameValueInfo ? "</ul>" : "");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="cid">商品分类</param>
        /// <param name="id">商品编号</param>
        protected void bindInfo(string cid, int id)
        {
            // Fills every control from the stored product and saves the ID, image paths and size
            // data in ViewState for Save; cid decides the brand, attribute and size lists to draw.
            ProductInfoBLL productinfoBLL = new ProductInfoBLL();
            ProductInfo productinfo = productinfoBLL.GetModel(id);
            string Picuri = sp.PicHttp;
            // pro_Area must be numeric; when no city matches, the area box shows a fixed "all"
            // label.
            Provinces city = new ProvincesBLL().GetModel(Convert.ToInt32(productinfo.pro_Area));//查询城市代号
            hfid.Value = productinfo.pro_Area;
            txtArea.Text = city == null ? "全部" : city.CityName;
            ltaBrand.Text = BrandList(cid, productinfo.pro_BrandID.ToString());
            txtName.Text = productinfo.pro_Name;
            txtModel.Text = productinfo.pro_Model;
            liProductCalss.Text = ProductClassName(cid);
            bindUnit(productinfo.pro_Unit);
            txtShopPrice.Text = productinfo.pro_ShopPrice.ToString();
            txtIntegral.Text = productinfo.pro_IntegralPrice.ToString();
            ltaMemberMank.Text = BindRank(productinfo.pro_RatingDiscount);
            txtStock.Text = productinfo.pro_Stock.ToString();
            rblIsFiling.SelectedValue = productinfo.pro_Audit.ToString();
            txtUpCount.Text = productinfo.pro_AuditCount.ToString();
            rdolstIsAuto.SelectedValue = productinfo.pro_IsAuto.ToString();
            txtFilingTime.Text = productinfo.pro_AutoUp.ToString();
            txtDownTime.Text = productinfo.pro_AutoDown.ToString();
            string stat = productinfo.pro_State;
            string[] sta;
            // Reads back the flags written by Save by position; the loop stops at whichever is
            // shorter, the flags or the items.
            sta = stat.Split('|');
            for (int i = 0; i < sta.Length && i < chklstState.Items.Count; i++)
            {
                if (sta[i] == "1")
                {
                    chklstState.Items[i].Selected = true;
                }
            }
            string Mark = productinfo.pro_Designation;
            string[] mark;
            mark = Mark.Split('|');
            for (int i = 0; i < mark.Length && i < chklstMarking.Items.Count; i++)
            {
                if (mark[i] == "1")
                {
                    chklstMarking.Items[i].Selected = true;
                }
            }
            
            txtNo.Text = productinfo.pro_NO;
            txtContentPageTemplate.Text = productinfo.pro_ContentTemplate.ToString();
            txtKey.Text = productinfo.pro_KeyWord;
            txtMarketPrice.Text = productinfo.pro_MarketPrice.ToString();
            txtCostPrice.Text = productinfo.pro_CostPrice.ToString();
            txtStamp.Text = productinfo.pro_EPoints.ToString();
            txtAlarmCount.Text = productinfo.pro_Alarm.ToString();
            txtDonateInteg.Text = productinfo.pro_DonateIntegral.ToString();
            txtWeight.Text = productinfo.pro_Weight.ToString();
            ddlWeightUnit.SelectedValue = productinfo.pro_WeightUnit.ToString();
            txtOnClick.Text = productinfo.pro_OnClicks.ToString();
            rblIsAllowComment.SelectedValue = productinfo.pro_IsAllowComment.ToString();
            txtDescription.Text = productinfo.pro_Synopsis;
            txtContent.Value = productinfo.pro_Content;
            ltaProperty.Text = bindProperty(cid, productinfo.pro_Property);
            txtOptimizationtitle.Text = productinfo.pro_MetaTitle;
            txtOptimizationKey.Text = productinfo.pro_MetaKeywords;
            txtOptimizationDescription.Text = productinfo.pro_MetaDescription;
            txtCategoryTemplates.Text = productinfo.pro_Templates;
            invocation.SelectedValue = productinfo.Pro_isInvocation.ToString();
            lack.SelectedValue = productinfo.IsLack.ToString();
            flush.SelectedValue = productinfo.Pro_isFlush.ToString();
            RadioIntg.SelectedValue = productinfo.pro_SaleType.ToString();
            txtProColor.Text = productinfo.pro_Color == null ? "" : productinfo.pro_Color;
            rabListIsGift.SelectedValue = productinfo.pro_IsGift.ToString();

            string proWashType = productinfo.pro_WashType;
            for (int i = 0; i < cbxWashType.Items.Count; i++)
            {
                // Wrapping both sides in commas matches whole ids: ",3,12," contains ",12," but
                // not ",2,".
                if (("," + proWashType + ",").IndexOf("," + cbxWashType.Items[i].Value + ",") != -1)
                {
                    cbxWashType.Items[i].Selected = true;
                }
            }
            string proSize = productinfo.pro_Size;
            for (int i = 0; i < cbxProSize.Items.Count; i++)
            {
                if (("," + proSize + ",").IndexOf("," + cbxProSize.Items[i].Value + ",") != -1)
                {
                    cbxProSize.Items[i].Selected = true;
                }
            }

            // The color picture is hidden when none is stored.
            imgColorImg.Visible = productinfo.pro_ColorImg != string.Empty;
            imgColorImg.ImageUrl = Picuri + productinfo.pro_ColorImg;

            imgListPic.Visible = true;
            // Stored paths are relative, so PicHttp is prepended to show them.
            imgListPic.ImageUrl = Picuri + productinfo.pro_Thumbnail;

            RelateProductBindInfo(productinfo.pro_RelatingproID);
            RelateArticleBindInfo(productinfo.pro_RelatingArtID);

            // Album and size form are rebuilt after the lists are bound so they reflect this
            // product.
            bindAlbum(id);
            CreatePropertyForm(cbxProSize, cid);

            // Save uses these values to choose an update and to keep the images when no new file
            // is uploaded.
            this.ViewState["ID"] = productinfo.pro_ID;
            this.ViewState["pro_Thumbnail"] = productinfo.pro_Thumbnail;
            this.ViewState["pro_Original"] = productinfo.pro_Original;
            this.ViewState["pro_Images"] = productinfo.pro_Images;
            this.ViewState["pro_ColorImg"] = productinfo.pro_ColorImg;
            this.ViewState["sizeProperty"] = productinfo.pro_SizeProperty;

            // The add-stock box appears only for an existing product; its value is added to stock
            // in Save.
            lblAddInStock.Visible = true;
            txtAddInStock.Visible = true;
            txtAddInStockTip.Visible = true;

            WebControl.Validate(txtAddInStock, "请输入您要入库的数量,为负数的话就是减少", "isnumber", "数字", "该项只能输入数字");

            // Draws the size tables with the stored size data and puts it in the hfd_sizeProperty
            // field.
            ShowSizePropery(cbxProSize, productinfo.pro_SizeProperty, cid);

            hfProductClassIDs.Value = productinfo.pro_CID_Other;
        }

        /// <summary>
        /// 获取上级分类
        /// </summary>
        protected string ProductClassName(string strId)
        {

            // Joins the names returned by GetMoreThanClassName with commas, e.g. rows A, B, C give
            // "A,B,C"; an empty id gives "".
            string productClass = string.Empty;
            if (!string.IsNullOrEmpty(strId))
            {
                Productclass pc = new Productclass();

                DataTable pclist = pc.GetMoreThanClassName(strId);

                for (int i = 0; i < pclist.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(productClass))
                    {
                        productClass = productClass + "," + pclist.Rows[i]["name"].ToString();
                    }
                    else
                        productClass = pclist.Rows[i]["name"].ToString();
                }
            }
            return productClass;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitWebControl()
        {
            // Each call attaches a tip, a validation type, a warning and an error text to one
            // input for the client form check.
            WebControl.Validate(txtName, "输入商品名称的名称", "isnull", "必填", "该项为必填项");

            WebControl.Validate(txtShopPrice, "输入商城价格将作为商城销售的价", "ifisfloat", "必填", "该项为必须为数字");

            WebControl.Validate(txtStock, "输入商品的库存量", "isint", "必填", "该项为必须为数字");

            WebControl.Validate(txtUpCount, "前台商品的可否购买状态取决于您的商品上架数量，可以小于或等于商品库存，请输入正整数", "isint", "必填", "该项为必须为数字");

            WebControl.SetDate(txtFilingTime);

            WebControl.SetDate(txtDownTime);

            WebControl.Validate(txtFilingTime, "商品在前台展示的开始时间", "ifisnull", "选填", "该项为选填项");
            WebControl.Validate(txtDownTime, "商品在前台展示的结束是时间", "ifisnull", "选填", "该项为选填项");

            WebControl.Validate(txtMarketPrice, "输入市场价格将作为商城价格与市场价格进行对比", "ifisfloat", "选填", "该项为必须为数字");
            WebControl.Validate(txtCostPrice, "输入商品的店庆价，如果为0那么就不会在前台显示", "ifisfloat", "选填", "该项为必须为数字");

            WebControl.Validate(txtIntegral, "当您选择了该商品可以使用积分购买时，请输入购买该商品需要支付的积分数,请输入正数", "ifisint", "选填", "该项只能输入数字");

            WebControl.Validate(txtStamp, "使用多少点券可以购买该商品，不填写表示该商品不支持点券购买", "ifisint", "选填", "该项只能输入数字");


            WebControl.Validate(txtAlarmCount, "输入的报警数量当商品销售到该数量提醒管理员补足该商品", "ifisint", "选填", "该项只能输入数字");
            WebControl.Validate(txtDonateInteg, "用户购买该商品否可以获得的积分数，为0表示购买该商品不赠送积分", "ifisint", "选填", "该项只能输入数字");
            WebControl.Validate(txtOnClick, "默认查看次数为0，为了使您了解该商品真正的顾客满意度，建议不要修改", "ifisint", "选填", "该项只能输入数字");
            WebControl.Validate(txtDescription, "输入信息对商品进行简单的介绍,最多字符不能超过1500个字符", "ifisnull", "选填", "该项为选填项");

            WebControl.Validate(txtProColor, "输入该商品的颜色", "ifisnull", "选填", "该项为必填项");

            // The client handler runs CheckSelectProArtical, then the postback goes ahead only
            // when CheckForm returns true.
            butSave.OnClientClick = "CheckSelectProArtical();return CheckForm();";
        }

        /// <summary>
        /// 品牌
        /// </summary>
        /// <param name="CID"></param>
        /// <param name="BID"></param>
        protected string BrandList(string CID, string BID)
        {
            // Renders the selBrand select for a category; the placeholder posts 0, and the option
            // whose bid text equals BID is selected.
            ProductBrand bll = new ProductBrand();
            DataTable dt = bll.GetBrandList(CID);
            StringBuilder sb = new StringBuilder();

            sb.Append("<select name=\"selBrand\" id=\"selBrand\">");
            sb.Append("<option value=\"0\">--选择品牌--</option>");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<option value=\"" + dt.Rows[i]["bid"].ToString() + "\"");
                if (dt.Rows[i]["bid"].ToString() == BID)
                {
                    sb.Append(" selected=\"selected\" ");
                }
                sb.Append(">" + dt.Rows[i]["name"].ToString() + "</option>");
            }

            sb.Append("</select>");
            return sb.ToString();
        }

        /// <summary>
        /// 单位
        /// </summary>
        /// <param name="unit"></param>
        protected void bindUnit(string unit)
        {
            // Unit options use the name as both value and text; the reader is disposed by the
            // using block.
            ProductUnitBLL productUnitBLL = new ProductUnitBLL();
            DataByPage dp = productUnitBLL.GetList();
            StringBuilder sb = new StringBuilder();

            sb.Append("<select name=\"selUnit\" id=\"selUnit\">");
            // The placeholder is always marked selected; a matching unit is marked too, and a
            // single select shows the last option marked selected.
            sb.Append("<option value=\"\" selected=\"selected\">--选择单位--</option>");

            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        if (dr["name"].ToString() == unit)
                        {
                            sb.Append("<option value=\"" + dr["name"].ToString() + "\" selected=\"selected\">" + dr["name"].ToString() + "</option>");
                        }
                        else
                        {
                            sb.Append("<option value=\"" + dr["name"].ToString() + "\">" + dr["name"].ToString() + "</option>");
                        }
                    }
            }
            sb.Append("</select>");
            lraUint.Text = sb.ToString();
        }

        /// <summary>
        /// 会员等级
        /// </summary>
        /// <param name="memberPrice">会员价格</param>
        protected string BindRank(string memberPrice)
        {
            // Writes one table row per member rank, each with a price input and a hidden RatingID;
            // MemberMank pairs them by their shared names.
            string strMemberRank = string.Empty;
            MemberRankBLL memberRankBLL = new MemberRankBLL();
            DataTable dt = memberRankBLL.GetList();
            if (dt.Rows.Count > 0)
            {
                StringBuilder sbMemberRank = new StringBuilder();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(memberPrice))
                    {
                        string m = memberPrice;
                        string[] members;
                        // Looks up this rank's saved price in "rankId,price|" text: "1,90|3,80|"
                        // gives "80" for rank 3 and "" for rank 2.
                        members = m.Split('|');
                        string str = string.Empty;

                        for (int mi = 0; mi < members.Length; mi++)
                        {
                            string mu = members[mi].ToString();
                            string[] s = mu.Split(',');
                            if (s[0].ToString() == dt.Rows[i]["Id"].ToString())
                            {
                                str = s[1].ToString();
                                break;
                            }
                        }

                        sbMemberRank.Append(@"<tr><td  class=""form_table_input_info"">" +
                        dt.Rows[i]["Name"].ToString() + @"价：</td><td><input type=""text""  name=""txtPro_RatingDiscount"" id=""txtPro_RatingDiscount" + i + @""" value='" + str +
                        @"'  Class=""short_input""  tip=""为空表示价格按照等级的默认折扣来计算，也可以直接输入会员可以享受的价格"" validatetype=""ifisfloat"" warning=""选填"" error=""该项为必须为数字""/><input id=""RatingID"" name=""RatingID"" type=""hidden"" value=""" + dt.Rows[i]["Id"].ToString() + @""" /></td><td><div id='txtPro_RatingDiscount" + i + @"Tip' ></div></td></tr>");
                    }
                    else
                    {
                        sbMemberRank.Append(@"<tr><td  class=""form_table_input_info"">" + dt.Rows[i]["Name"].ToString() + @"价：</td><td><input type=""text""  name=""txtPro_RatingDiscount"" id=""txtPro_RatingDiscount" + i +
                       @"""  Class=""short_input""  tip=""为空表示价格按照等级的默认折扣来计算，也可以直接输入会员可以享受的价格"" validatetype=""ifisfloat"" warning=""选填"" error=""该项为必须为数字""/><input id=""RatingID"" name=""RatingID"" type=""hidden"" value=""" + dt.Rows[i]["Id"].ToString() + @""" /></td><td><div id='txtPro_RatingDiscount" + i + @"Tip' ></div></td></tr>");
                    }
                }
                strMemberRank = sbMemberRank.ToString();
            }
            else
            {
                strMemberRank = "";
            }
            return strMemberRank;
        }
        /// <summary>
        /// 绑定属性列表
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private string bindProperty(string cid, string propertyValue)
        {
            // Renders the attribute form for a category and its parents. Saved values are parsed
            // into a dictionary and preselected, and each row gets a hidden ProPropertyID for
            // PropertyValue. Errors are written into the table as a row instead of being thrown.
            StringBuilder builder = new StringBuilder();
            builder.Append(@"<table  class=""form_table_input"" border=""0"" width=""100%"" cellspacing=""0"" cellpadding=""0"">");
            try
            {
                ProductPropertyBLL P = new ProductPropertyBLL();
                List<int> listClass = new List<int>();
                StringBuilder removeRepeat = new StringBuilder();

                Dictionary<string, string> dicSelData = new Dictionary<string, string>();
                #region 获取选中的商品属性数据
                if (!string.IsNullOrEmpty(propertyValue))
                {
                    string[] pvList = propertyValue.Split('|');
                    foreach (string item in pvList)
                    {
                        string tmpItem = item;
                        // The key is the text before the first comma and the value is everything
                        // after it, so checkbox values keep their own commas.
                        if (tmpItem.IndexOf(',') > 0)
                            dicSelData[tmpItem.Substring(0, tmpItem.IndexOf(','))] = tmpItem.Substring(tmpItem.IndexOf(',') + 1);
                    }
                }
                #endregion

                // Attributes of the category and of all its parents are shown in one table.
                new QuameLor.TemplateAction.Data.Product().FindClassAndParents(int.Parse(cid), ref listClass);
                foreach (int classId in listClass)
                {
                    DataTable dt = P.GetProperty(classId.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        try
                        {
                            int dr = dt.Rows.Count;
                            bool isrequire = false;
                            string id = string.Empty;
                            string filed = string.Empty;
                            string datavalue = string.Empty;

                            int index = 0;
                            int count = 5;

                            for (int i = 0; i < dr; i++)
                            {
                                // Size attributes are left out here because sizes have their own
                                // form; removing a row steps i and dr back so the next row is not
                                // skipped.
                                if (dt.Rows[i]["filed"].ToString().Trim().Contains("尺码"))
                                {
                                    dt.Rows.RemoveAt(i);
                                    dr--;
                                    i--;
                                    continue;
                                }
                                // A field name already drawn for an earlier class is skipped, so
                                // the first class in listClass wins.
                                if (removeRepeat.ToString().Contains("\n" + dt.Rows[i]["filed"].ToString() + "\n"))
                                {
                                    dt.Rows.RemoveAt(i);
                                    dr--;
                                    i--;
                                    continue;
                                }
                                removeRepeat.Append("\n" + dt.Rows[i]["filed"].ToString() + "\n");
                                isrequire = dt.Rows[i]["isrequire"].ToString() == "1" ? true : false;
                                id = dt.Rows[i]["id"].ToString();
                                filed = dt.Rows[i]["filed"].ToString();
                                datavalue = dt.Rows[i]["datavalue"].ToString();

                                index = 0;
                                count = 5;

                                builder.Append("<tr isrequire=\"" + (isrequire ? "true" : "false") + "\">");
                                builder.Append("<td class=\"form_table_input_info\">");
                                builder.Append(filed + "：");
                                builder.Append("</td>");
                                builder.Append("<td class=\"form_table_input_content\">");
                                #region 添加表单
                                // Type codes: 1 select, 2 radio buttons, 3 checkboxes, 4 text box,
                                // 5 text area; options come from datavalue, one per line.
                                switch (Convert.ToInt32(dt.Rows[i]["type"].ToString()))
                                {
                                    case 1:
                                        builder.Append("<select name=\"" + id + "\" id=\"" + id + "\">");
                                        builder.Append("<option value='' selected=\"selected\">--请选择" + filed + "--</option>");
                                        foreach (string item in datavalue.Split('\n'))
                                        {
                                            string tmpitem = item;
                                            if (string.IsNullOrEmpty(tmpitem.Trim())) { continue; }
                                            builder.Append("<option value=\"" + tmpitem + "\"");
                                            // Options are compared with the carriage return
                                            // removed, since datavalue lines may end in CRLF.
                                            if (dicSelData.ContainsKey(id) && dicSelData[id] == tmpitem.Replace("\r", ""))
                                            {
                                                builder.Append(" selected=\"selected\" ");
                                            }
                                            builder.Append(">" + tmpitem + "</option>");
                                        }
                                        builder.Append("</select>");
                                        break;
                                    case 2:
                                        foreach (string item in datavalue.Split('\n'))
                                        {
                                            string tmpitem = item;
                                            if (string.IsNullOrEmpty(tmpitem.Trim())) { continue; }
                                            // Element ids are "p" plus the attribute id plus a
                                            // running index, and the label's for attribute uses
                                            // the same id; a line break follows every fifth
                                            // option.
                                            builder.Append("<input type=\"radio\" name=\"" + id + "\" id=\"p" + id + index++ + "\" value=\"" + tmpitem.Replace("\r", "") + "\"");
                                            if (dicSelData.ContainsKey(id) && dicSelData[id] == tmpitem.Replace("\r", ""))
                                            {
                                                builder.Append(" checked=\"checked\" ");
                                            }
                                            builder.Append(" /><label for=\"p" + id + (index - 1) + "\">" + tmpitem.Replace("\r", "") + "</label>");
                                            if (index % count == 0) builder.Append("<br>");
                                        }
                                        break;
                                    case 3:
                                        foreach (string item in datavalue.Split('\n'))
                                        {
                                            string tmpitem = item;
                                            if (string.IsNullOrEmpty(tmpitem.Trim())) { continue; }
                                            builder.Append("<input type=\"checkbox\" name=\"" + id + "\" id=\"p" + id + index++ + "\" value=\"" + tmpitem + "\"");
                                            // A checkbox is checked when the saved value contains
                                            // its option text.
                                            if (dicSelData.ContainsKey(id) && dicSelData[id].IndexOf(tmpitem.Replace("\r", "")) != -1)
                                            {
                                                builder.Append(" checked=\"checked\" ");
                                            }
                                            builder.Append(" /><label for=\"p" + id + (index - 1) + "\">" + tmpitem + "</label>");
                                            if (index % count == 0) builder.Append("<br>");
                                        }
                                        break;
                                    case 4:
                                        builder.Append("<input type=\"text\" id=\"" + id + "\" name=\"" + id + "\"");
                                        if (dicSelData.ContainsKey(id))
                                        {
                                            builder.Append(" value=\"" + dicSelData[id] + "\" ");
                                        }
                                        if (isrequire)
                                        {
                                            builder.Append(" tip=\"请输入" + filed + "\" validatetype=\"isnull\" warning=\"必填\" error=\"该项为必填项\" />");
                                        }
                                        else
                                        {
                                            builder.Append("  />");
                                        }
                                        builder.Append("<div id=\"" + id + "Tip\"></div>");
                                        break;
                                    case 5:
                                        builder.Append("<textarea name=\"" + id + "\" id=\"" + id + "\" cols=\"23\" rows=\"6\"");
                                        if (isrequire)
                                        {
                                            builder.Append(" tip=\"请输入" + filed + "\" validatetype=\"isnull\" warning=\"必填\" error=\"该项为必填项\"");
                                        }
                                        builder.Append(">");
                                        if (dicSelData.ContainsKey(id))
                                        {
                                            builder.Append(dicSelData[id]);
                                        }
                                        builder.Append("</textarea>");
                                        builder.Append("<div id=\"" + id + "Tip\"></div>");
                                        break;
                                }
                                #endregion
                                // Tells PropertyValue which form fields to read back on save.
                                builder.Append("<input type=\"hidden\" name=\"ProPropertyID\" value=\"" + id + "\" />");
                                builder.Append("</td>");

                                builder.Append("<td><div class=\"msgNormal\">" + (isrequire ? "必填" : "可选") + " 控制商品在商品页面显示的" + filed + "</div></td>");
                                builder.Append("</tr>");

                            }
                        }
                        catch (Exception ex)
                        {
                            builder.Append("<tr><td>查询扩展属性时出错，详细信息：" + ex.ToString() + "</td></tr>");
                        }
                    }
                    else
                    {
                        builder.Append("<tr><td> </td></tr>");
                    }
                }
            }
            catch (Exception ex)
            {
                builder.Append("<tr><td>程序错误，详细信息" + ex.ToString() + "</td></tr>");
            }
            builder.Append("</table>");
            return builder.ToString();
        }

        /// <summary>
        /// 云端相册
        /// </summary>
        /// <param name="productid"></param>
        protected void bindAlbum(int productid)
        {
            // Renders one cell per album picture with its caption and a delete link; a row break
            // follows every sixth picture (k = 6, 12, ...).
            ProductAlbumBLL proAlbumBLL = new ProductAlbumBLL();
            DataTable dt = proAlbumBLL.GetProAlbumAll(productid);
            StringBuilder builder = new StringBuilder();
            int k = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                builder.Append("<td align='center'><img width=\"100px\" height=\"100px\" src=\"" + sp.PicHttp + dt.Rows[i]["thumbnailaddress"].ToString() + "\"/><br/>" + dt.Rows[i]["descriptoin"].ToString() + "<br/><span onclick=\"DelProAlbum(this," + dt.Rows[i]["id"].ToString() + "," + isCopy.ToString().ToLower() + ");\"  style=\"cursor:pointer;width:45px\" >删除</span></td>");
                if (k % 6 == 0)
                {
                    builder.Append("</tr><tr>");
                }
                k++;
            }
            litaAlbum.Text = builder.ToString();
        }

        /// <summary>
        /// 相册删除
        /// </summary>
        /// <param name="Alubmid"></param>
        private void DelAlbum(string Alubmid)
        {
            // Deletes the files of one album row, except the shared sample image, then the row,
            // and writes "ok" for the client.
            ProductAlbumBLL ProAlbumBLL = new ProductAlbumBLL();
            ProductAlbum ProAlbum = ProAlbumBLL.GetModelID(Convert.ToInt32(Alubmid));

            SysParameter p = new SysParameter();
            // Stored album paths are relative to the picture folder under DummyPaht, so that
            // folder is mapped first.
            string PicServerPath = Server.MapPath("~" + p.DummyPaht + p.PicHttp.Substring(p.PicHttp.LastIndexOf('/') + 1));
            FileHelper fileHelper = new FileHelper();

            if (!ProAlbum.OriginalAddress.EndsWith("sample.jpg")) fileHelper.DeleteFile(PicServerPath + ProAlbum.OriginalAddress);
            if (!ProAlbum.ThumbnailAddress.EndsWith("sample.jpg")) fileHelper.DeleteFile(PicServerPath + ProAlbum.ThumbnailAddress);
            ProAlbumBLL.Delete(Convert.ToInt32(Alubmid));
            Response.Write("ok");
        }

        /// <summary>
        /// 搜索关联产品
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Cid"></param>
        private void SearchRelatedProduct(string Name, int Cid)
        {
            // Quote, percent, pipe, comma and semicolon become spaces before the name is put into
            // the LIKE filter; "all" lists every audited product in the category filter.
            Name = Name.Trim().Replace('\'', ' ').Replace('%', ' ').Replace('|', ' ').Replace(',', ' ').Replace(';', ' ');
            string Where = Name == "all" ? " and pro_Audit=1 " : " and pro_Audit=1 and pro_Name like '%" + Name + "%'";
            Where += " and " + new QuameLor.TemplateAction.Data.Product().FilterClass(Cid);
            ProductInfoBLL ProBLL = new ProductInfoBLL();
            DataByPage dp = ProBLL.GetList("  pro_ID asc", 50, Where);
            StringBuilder sb = new StringBuilder();
            // Writes the search-result list; Save reads the separate selPro_RelatingProIDSelect
            // list instead.
            sb.Append("<select name=\"selPro_RelatingProID\" id=\"selPro_RelatingProID\" size=\"20\" multiple=\"multiple\" style=\"width:350px;height:280px;\">");
            if (dp.DataReader != null)
            {
                while (dp.DataReader.Read())
                {
                    sb.Append("<option value=\"" + dp.DataReader["pro_ID"].ToString() + "\">" + dp.DataReader["pro_Name"].ToString() + "</option>");
                }
                dp.DataReader.Close();
            }
            sb.Append("</select>");
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// Shows the stored related products as preselected options, so the browser posts them back
        /// on save.
        /// </summary>
        protected void RelateProductBindInfo(string RelationProductID)//绑定商品信息
        {
            ProductInfoBLL ProBLL = new ProductInfoBLL();
            // SafeIdList keeps only integer ids before they go into the IN list.
            DataByPage dp = ProBLL.GetList(" pro_ID desc", 50, " and pro_ID in (" + SafeIdList(RelationProductID) + ")");
            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingProIDSelect\" id=\"selPro_RelatingProIDSelect\" size=\"20\" multiple=\"multiple\" style=\"width:350px;height:280px;\">");
            if (dp.DataReader != null)
            {
                while (dp.DataReader.Read())
                {
                    sb.Append("<option value=\"" + dp.DataReader["pro_ID"].ToString() + "\" selected>" + dp.DataReader["pro_Name"].ToString() + "</option>");
                }
                dp.DataReader.Close();
            }
            sb.Append("</select>");
            ltRelatingProductSelected.Text = sb.ToString();
        }

        /// <summary>
        /// Same search as for products, applied to article titles and limited to articles with
        /// State 1.
        /// </summary>
        private void SearchRelatedArticle(string Name)
        {
            Name = Name.Trim().Replace('\'', ' ').Replace('%', ' ').Replace('|', ' ').Replace(',', ' ').Replace(';', ' ');
            ArticleBLL ArtBLL = new ArticleBLL();
            DataByPage dp = ArtBLL.GetList(Name == "all" ? " and State=1 " : " and State=1 and Title like '%" + Name + "%'");
            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingArtID\" id=\"selPro_RelatingArtID\" size=\"20\" multiple=\"multiple\" style=\"width:350px;height:280px;\">");
            if (dp.DataReader != null)
            {
                while (dp.DataReader.Read())
                {
                    sb.Append("<option value=\"" + dp.DataReader["Id"].ToString() + "\">" + dp.DataReader["Title"].ToString() + "</option>");
                }
                dp.DataReader.Close();
            }
            sb.Append("</select>");
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// Shows the stored related articles as preselected options.
        /// </summary>
        protected void RelateArticleBindInfo(string RelationArticleID)
        {
            ArticleBLL ArtBLL = new ArticleBLL();
            DataByPage dp = ArtBLL.GetList(" and Id in (" + SafeIdList(RelationArticleID) + ")");
            StringBuilder sb = new StringBuilder();
            sb.Append("<select name=\"selPro_RelatingArtIDSelect\" id=\"selPro_RelatingArtIDSelect\" size=\"20\" multiple=\"multiple\" style=\"width:350px;height:280px;\">");
            if (dp.DataReader != null)
            {
                while (dp.DataReader.Read())
                {
                    sb.Append("<option value=\"" + dp.DataReader["Id"].ToString() + "\" selected>" + dp.DataReader["Title"].ToString() + "</option>");
                }
                dp.DataReader.Close();
            }
            sb.Append("</select>");
            ltRelatingArticle.Text = sb.ToString();
        }

        /// <summary>
        /// 只保留数字编号
        /// </summary>
        /// <param name="ids"></param>
        private static string SafeIdList(string ids)
        {
            // Keeps only entries that parse as integers: "3, 7,x,12" gives "3,7,12", and null or
            // empty input gives "".
            List<string> result = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string item in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(item.Trim(), out value)) result.Add(value.ToString());
                }
            }
            return string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Comma-joins the ticked wash-type ids, e.g. "2,5"; nothing ticked gives "".
        /// </summary>
        protected string GetWashType()
        {
            string result = string.Empty;
            for (int i = 0; i < cbxWashType.Items.Count; i++)
            {
                if (cbxWashType.Items[i].Selected)
                {
                    result += cbxWashType.Items[i].Value + ",";
                }
            }
            return result.TrimEnd(',');
        }
        /// <summary>
        /// Comma-joins the ticked size ids in the same way, for pro_Size.
        /// </summary>
        protected string GetSizeList()
        {
            string result = string.Empty;
            for (int i = 0; i < cbxProSize.Items.Count; i++)
            {
                if (cbxProSize.Items[i].Selected)
                {
                    result += cbxProSize.Items[i].Value + ",";
                }
            }
            return result.TrimEnd(',');
        }

        /// <summary>
        /// Builds the size input form: one text box per size property, filled from the first size's
        /// stored values, plus a select that lists every size. The select is inserted in place of a
        /// placeholder token at the end.
        /// </summary>
        private void CreatePropertyForm(CheckBoxList cbx, string cid)
        {
            List<ProSizeProperty> prosizepropertylist = new List<ProSizeProperty>();
            QuameLor.BLL.Product.ProSizeProperty prosizeproperty = new QuameLor.BLL.Product.ProSizeProperty();
            List<int> classlist = new List<int>();
            StringBuilder removeRepeat = new StringBuilder();

            new QuameLor.TemplateAction.Data.Product().FindClassAndParents(int.Parse(cid), ref classlist);

            foreach (int classid in classlist)
            {
                int _cid = classid;
                List<ProSizeProperty> prolist = prosizeproperty.GetAll(" 1=1 and cid=" + _cid);
                if (prolist.Count != 0)
                {
                    foreach (ProSizeProperty model in prolist)
                    {
                        // A name is skipped when its text already occurs in the names collected so
                        // far.
                        if (removeRepeat.ToString().Contains(model.Name))
                        {
                            continue;
                        }
                        removeRepeat.Append(model.Name);
                        prosizepropertylist.Add(model);
                    }
                }
            }


            List<ProSize> prosizelist = new List<ProSize>();
            QuameLor.BLL.Product.ProSize prosize = new QuameLor.BLL.Product.ProSize();
            removeRepeat = new StringBuilder();

            foreach (int classid in classlist)
            {
                int _cid = classid;
                List<ProSize> prolist = prosize.GetAll(" 1=1 and cid=" + _cid);
                if (prolist.Count != 0)
                {
                    foreach (ProSize model in prolist)
                    {
                        if (removeRepeat.ToString().Contains(model.Name))
                        {
                            continue;
                        }
                        removeRepeat.Append(model.Name);
                        prosizelist.Add(model);
                    }
                }
            }

            Dictionary<string, string[]> dic = new Dictionary<string, string[]>();

            if (prosizelist.Count != 0)
            {
                foreach (ProSize model in prosizelist)
                {
                    // Maps each size id to its name split on commas; a name "M,70,100" gives
                    // ["M","70","100"], and entry q + 1 fills the box for property q.
                    dic.Add(model.ID.ToString(), model.Name.Split(new string[] { "," }, StringSplitOptions.None));
                }
            }

            StringBuilder sbform = new StringBuilder();

            string strFormSizeItems = "{$strFormSizeItems}";
            string slctPropertyOptionText = string.Empty;

            for (int i = 0; i < cbx.Items.Count; i++)
            {
                try
                {
                    bool dontshow = false;
                    // The shown size code is the text before the first '|' and then before the
                    // first ','.
                    string showtext = cbx.Items[i].Text.Split(new string[] { "|" }, StringSplitOptions.None)[0].Split(new string[] { "," }, StringSplitOptions.None)[0];
                    // Input rows and the add button are built only for the first size; later sizes
                    // only add options to the select.
                    if (i == 0)
                    {
                        sbform.Append("<tr>");
                        sbform.Append("<td style=\"width:158px\" class=\"form_table_input_info\">尺码：");
                        sbform.Append("</td>");
                        sbform.Append("<td>");
                        sbform.Append(strFormSizeItems);
                        sbform.Append("</td>");
                        sbform.Append("<td>");
                        sbform.Append("<div class=\"msgNormal\">商品的尺码不可更改,请参考左侧列表</div>");
                        sbform.Append("</td>");
                        sbform.Append("</tr>");

                        for (int q = 0; q < prosizepropertylist.Count; q++)
                        {
                            try
                            {
                                sbform.Append("<tr>");
                                sbform.Append("<td class=\"form_table_input_info\">" + prosizepropertylist[q].Name + "：");
                                sbform.Append("</td>");
                                sbform.Append("<td>");
                                // A missing size id or value throws, and the empty catch leaves
                                // that row unfinished.
                                sbform.Append("<input type=\"text\" name=\"" + prosizepropertylist[q].Name + i + "\" value=\"" + dic[cbx.Items[i].Value][q + 1] + "\">");
                                sbform.Append("</td>");
                                sbform.Append("<td>");
                                sbform.Append("<div class=\"msgNormal\">请输入尺码的" + prosizepropertylist[q].Name + "</div>");
                                sbform.Append("</td>");
                                sbform.Append("</tr>");
                            }
                            catch
                            { }
                        }

                        sbform.Append(@"<tr><td></td><td><input type=""button"" onclick=""addProSize(this,'cm')"" value=""添加（尺码" + showtext + @"）"" cm=""" + showtext + @"""></td><td></td></tr>");

                        // The values attribute holds the item text without its leading "code,";
                        // the first option is preselected.
                        slctPropertyOptionText = slctPropertyOptionText + "<option value=\"" + showtext + "\" values=\"" + cbx.Items[i].Text.Replace(showtext + ",", "") + "\" id=\"" + cbx.Items[i].Value + "\" selected=\"selected\">" + showtext + "</option>";
                    }
                    else
                    {
                        slctPropertyOptionText = slctPropertyOptionText + "<option value=\"" + showtext + "\" values=\"" + cbx.Items[i].Text.Replace(showtext + ",", "") + "\" id=\"" + cbx.Items[i].Value + "\">" + showtext + "</option>";
                    }
                }
                catch { continue; }
            }

            lblProperty.Text = sbform.ToString().Replace(strFormSizeItems, "<select onchange=\"selectSizePropertyChange(this)\">" + slctPropertyOptionText + "</select>");
        }
        private string GetSizeProperty(CheckBoxList cbx)
        {
            // Prefers the posted hfd_sizeProperty without its trailing '|', then the value
            // bindInfo stored in ViewState, and otherwise "".
            string result = PageRequest.GetFormString("hfd_sizeProperty");
            if (!string.IsNullOrEmpty(result))
            {
                return result.TrimEnd('|');
            }
            else if (this.ViewState["sizeProperty"] != null)
            {
                return this.ViewState["sizeProperty"].ToString();
            }
            else
            { return string.Empty; }
        }

        protected void ShowSizePropery(CheckBoxList cbx, string property, string cid)
        {
            // The first call draws the category's size table hidden; the loop then adds visible
            // tables for every category in the chain.
            lblPropertyView.Visible = true;

            StringBuilder sbShowProSizeProperty = new StringBuilder();
            string getProSizeP = BandNameValueInfo(property, Convert.ToInt32(cid), false);

            #region 显示关联分类信息
            List<int> classlist = new List<int>();
            StringBuilder removeRepeat = new StringBuilder();
            new QuameLor.TemplateAction.Data.Product().FindClassAndParents(int.Parse(cid), ref classlist);

            foreach (int _cid in classlist)
            {
                getProSizeP = getProSizeP + BandNameValueInfo(property, _cid, true);
            }
            #endregion

            sbShowProSizeProperty.Append("以下表格为现在商品所有的尺码列表，如果要修改请在上面的表单中输入新的值，不输入表示不修改<br/>");
            // The hidden field carries the current size data so that Save and the size-list
            // handler can read it.
            sbShowProSizeProperty.Append("<input id=\"hfd_sizeProperty\" name=\"hfd_sizeProperty\" type=\"hidden\" value=\"" + property + "\" />");

            sbShowProSizeProperty.Append(string.IsNullOrEmpty(getProSizeP) ? "<ul><li>尺码列表记录为空。</li></ul>" : getProSizeP);

            lblPropertyView.Text = sbShowProSizeProperty.ToString();
        }

        protected void cbxProSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the size form for the query-string category and writes the posted size data
            // straight to the product's pro_sizeproperty column.
            string cid = PageRequest.GetQueryString("cid");
            CreatePropertyForm(cbxProSize, cid);
            new ProductInfoBLL().Amend(PageRequest.GetQueryInt("id"),"pro_sizeproperty",PageRequest.GetFormString("hfd_sizeProperty"));
            // After the postback a script clicks the element with id a9 after 250 ms.
            Page.RegisterClientScriptBlock("cbxProSize_SelectedIndexChanged", "<script>setTimeout(function(){ $('#a9').trigger('click')},250)</script>");
        }

        protected void txtUpCount_TextChanged(object sender, EventArgs e)
        {


        }
    }
}
