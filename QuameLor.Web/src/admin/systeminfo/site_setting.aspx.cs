/*
 * Admin page that loads the single site-settings record into a form, saves the edited form back
 * through the settings business layer, uploads logo and banner images, and switches the bundled
 * forum on or off. Page_Load attaches validators on every request but fills the form only on the
 * first request, so a postback keeps the user's edits. Save copies every field into a fresh model,
 * then lets OpenBBS correct the forum flag before AddOrUpdate stores it. Enabling the forum runs
 * CheckWebConfig_Forum_ConnectionString, which tests the forum database and rewrites the forum's
 * XML config files. The shared sp object supplies the image, site and forum URLs these steps use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using System.Xml;
using System.Data.SqlClient;
using System.Security.Cryptography;
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.systeminfo
{
    /// <summary>
    /// Code-behind for the settings form; all state apart from sp lives in the page controls and is
    /// rebuilt on each request.
    /// </summary>
    public class site_setting : System.Web.UI.Page
    {
        /// <summary>
        /// Control fields are bound from the page markup by ID; each input is paired with a ...Tip
        /// panel placed beside it.
        /// </summary>
        protected LinkButton btnSubmit;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected HiddenField txtId;
        protected TextBox txtWebSiteName;
        protected Panel txtWebSiteNameTip;
        protected TextBox txtWebSiteTitle;
        protected Panel txtWebSiteTitleTip;
        protected TextBox txtTel;
        protected Panel txtTelTip;
        protected TextBox txtShopTel;
        protected Panel txtShopTelTip;
        protected TextBox txtServerTel;
        protected Panel txtServerTelTip;
        protected TextBox txtWebRecord;
        protected Panel txtWebRecordTip;
        protected TextBox txtFax;
        protected Panel txtFaxTip;
        protected TextBox txtEmail;
        protected Panel txtEmailTip;
        protected TextBox txtWebSiteDomain;
        protected Panel txtWebSiteDomainTip;
        protected TextBox txtWebSitePath;
        protected Panel txtWebSitePathTip;
        protected TextBox txtTemplatePath;
        protected Panel txtTemplatePathTip;
        protected TextBox txtLogoPath;
        protected FileUpload FileUpload1;
        protected Button btnFileUpload;
        protected Panel txtLogoPathTip;
        protected TextBox txtBannerPath;
        protected FileUpload FileUpload2;
        protected Button btnFileUpload2;
        protected Panel txtBannerPathTip;
        protected TextBox txtMeteKey;
        protected Panel txtMeteKeyTip;
        protected TextBox txtMeteInfo;
        protected Panel txtMeteInfoTip;
        protected CheckBox ckbCloseWebSite;
        protected TextBox txtCloseWebSiteInfo;
        protected Panel txtCloseWebSiteInfoTip;
        protected TextBox txtBbsPath;
        protected Panel txtBbsPathTip;
        protected CheckBox ckbCloseBBS;
        protected TextBox txtCloseBBSInfo;
        protected Panel txtCloseBBSInfoTip;
        protected RadioButtonList ddlPublicMethod;
        protected FredCK.FCKeditorV2.FCKeditor txtUsersAgreement;

        /// <summary>
        /// Site parameters read by the upload handlers (PicHttp), OpenBBS (IsOpenBBS) and the forum
        /// check (BbsPath, SiteHttp); a new instance is created with each page object.
        /// </summary>
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();

        /// <summary>
        /// InitWebControl runs on every request, postbacks included, so the validators and the
        /// onsubmit hook are always present; GetModel runs only on the first request, so a postback
        /// from Save or an upload does not overwrite the values the user typed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            InitWebControl();
            
            if (!this.Page.IsPostBack)
            {
                GetModel();
            }
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 获取一个WebSetting的实体
        /// </summary>
        private void GetModel()
        {
            // The message panel starts hidden; only Save or a failed upload makes it visible.
            pnlMsg.Visible = false;
            QuameLor.Model.SystemInfo.WebSetting model = null;
            QuameLor.BLL.SystemInfo.WebSetting bll = new QuameLor.BLL.SystemInfo.WebSetting();
            try
            {
                model = bll.GetModel();

                // With no stored record the form keeps its markup defaults and txtId stays empty.
                if (model != null)
                {
                    txtId.Value = model.Id.ToString();
                    // Doubled slashes are collapsed for display, e.g. "/upload//logo.jpg" shows as
                    // "/upload/logo.jpg"; Save applies the same replacement.
                    txtBannerPath.Text = model.BannerPath.Replace("//", "/");
                    txtCloseBBSInfo.Text = model.CloseBBSInfo;
                    txtCloseWebSiteInfo.Text = model.CloseWebSiteInfo;
                    txtEmail.Text = model.Email;
                    txtFax.Text = model.Fax;
                    txtLogoPath.Text = model.LogoPath.Replace("//", "/");
                    txtMeteInfo.Text = model.MeteInfo;
                    txtMeteKey.Text = model.MeteKey;
                    txtTel.Text = model.Tel;
                    // The stored template path carries a "templates/" prefix that is removed for
                    // editing and added back in Save, so "templates/default" is shown as
                    // "default".
                    txtTemplatePath.Text = model.TmplatePath.Replace("templates/","");
                    txtUsersAgreement.Value = model.UsersAgreement;
                    txtWebSiteDomain.Text = model.WebSiteDomain;
                    txtWebSiteName.Text = model.WebSiteName;
                    txtWebSitePath.Text = model.WebSitePath;
                    txtWebSiteTitle.Text = model.WebSiteTitle;
                    // The flags are stored as integers; only 1 counts as closed, and any other
                    // value leaves the box unchecked.
                    ckbCloseBBS.Checked = model.CloseBBS.Equals(1) ? true : false;
                    ckbCloseWebSite.Checked = model.CloseWebSite.Equals(1) ? true : false;
                    // A stored value that matches no list item makes this setter throw; control
                    // then jumps to the empty catch, so the three fields below are not filled.
                    ddlPublicMethod.SelectedValue = model.PublicMethod.ToString();
                    txtBbsPath.Text = model.BbsPath;
                    txtShopTel.Text = model.ShopTel;
                    txtServerTel.Text = model.ServiceTel;
                    txtWebRecord.Text = model.WebRecord;
                }
            }
            catch
            {

            }
            finally
            {
                model = null;
                bll = null;

            }


        }


        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // A new model is built from the form on every save; the Id is taken from the hidden
            // field that GetModel wrote and is passed to AddOrUpdate with the rest.
            QuameLor.Model.SystemInfo.WebSetting model = new QuameLor.Model.SystemInfo.WebSetting();

            QuameLor.BLL.SystemInfo.WebSetting bll = new QuameLor.BLL.SystemInfo.WebSetting();
            try
            {
                {
                    model.Id = StringHelper.StringToInt(txtId.Value);
                    model.BannerPath = txtBannerPath.Text.Replace("//", "/");
                    model.CloseBBSInfo =txtCloseBBSInfo.Text ;
                    model.CloseWebSiteInfo = txtCloseWebSiteInfo.Text ;
                    model.Email = txtEmail.Text ;
                    model.Fax = txtFax.Text ;
                    model.LogoPath = txtLogoPath.Text.Replace("//", "/");                                     
                    model.MeteInfo = txtMeteInfo.Text ;
                    model.MeteKey =txtMeteKey.Text ;
                    model.Tel = txtTel.Text ;
                    // This restores the prefix that GetModel removed, e.g. an input of "default"
                    // is stored as "templates/default".
                    model.TmplatePath = "templates/" + txtTemplatePath.Text;
                    model.UsersAgreement = txtUsersAgreement.Value;
                    model.WebSiteDomain =txtWebSiteDomain.Text;
                    model.WebSiteName =txtWebSiteName.Text;
                    model.WebSitePath =txtWebSitePath.Text;
                    model.WebSiteTitle =txtWebSiteTitle.Text;
                    // A checked box stores 1 and an unchecked box stores 0, matching the Equals(1)
                    // test in GetModel.
                    model.CloseBBS = ckbCloseBBS.Checked ? 1 : 0;
                    model.CloseWebSite = ckbCloseWebSite.Checked ? 1 : 0;
                    model.PublicMethod = StringHelper.StringToInt(ddlPublicMethod.SelectedValue);
                    // Only these last four fields are trimmed; the earlier ones are saved exactly
                    // as typed.
                    model.BbsPath = txtBbsPath.Text.Trim();
                    model.ShopTel = txtShopTel.Text.Trim();
                    model.ServiceTel = txtServerTel.Text.Trim();
                    model.WebRecord = txtWebRecord.Text.Trim();
                    
                    //写入论坛参数
           
                    OpenBBS(ref model);

                    // OpenBBS has already run and may have turned CloseBBS back to 1 when the
                    // forum could not be enabled, so the stored flag reflects the real forum
                    // state.
                    bll.AddOrUpdate(model);
                    ltlMsg.Text = "操作成功，已经保存了您的设置";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading the form, from OpenBBS or from AddOrUpdate ends here,
                // and the full exception text is shown in the panel with the error style.
                ltlMsg.Text = "操作失败<br/>" + ex.ToString();
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
            finally
            {
                model = null;
                bll = null;
            }
        }

        /// <summary>
        /// 初使控件
        /// </summary>
        private void InitWebControl()
        {
            // Each call passes the control, the hint shown beside it, a rule keyword ("isnull",
            // "isphone_1", "isemail" or "no") and two further messages; optional fields pass "no"
            // with empty messages. After the last call, the form's onsubmit is set to return
            // CheckForm(), so the browser submit is cancelled whenever that script returns false.
            WebControl.Validate(this.txtWebSiteName, "给网站起一个名字，建议20个字符以内", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtWebSiteTitle, "网站的标题，显示在浏览器的标题栏", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtTel, "您的联系电话，方便您网站的用户联系到您", "isphone_1", "", "");
            WebControl.Validate(this.txtShopTel, "网站首位显示的订购热线电话", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtServerTel, "网站底部显示的客户服务电话", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtWebRecord, "网站备案号", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtFax, "输入您的传真机号码，方便您网站的用户联系到您", "isphone_1", "", "");
            WebControl.Validate(this.txtEmail, "您的邮箱，方便您网站的用户联系到您,以及接受系统给您发的信息", "isemail", "必填", "该项为必填项，并符合邮件格式");
            WebControl.Validate(this.txtWebSiteDomain, "您网站的地址或者域名，HTTP地址以\"http://\"开始<br/>比如：http://www.demo-shop.example.", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtWebSitePath, "该处是指您网站的安装路径，相对于根目录的路径<br/>虚拟目录安装路径以\" / \"开始与结尾,根目录直接填写\" / \"", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtTemplatePath, "为防止别人猜测到模板存放地址，您可以在此输入多层目录做为网站模板的根目录。目录的格式如下：/templates/default", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtLogoPath, "您网站或者公司的徽标，用于显示在页面的左上角作为您网站的标志,如果该项不填写则显示默认的LOGO", "no", "", "");
            WebControl.Validate(this.txtBannerPath, "为您的网站做一个广告条吧", "no", "", "");
            WebControl.Validate(this.txtMeteKey, "为了让搜索引擎尽快找到您的网站，请在此填写您网站的关键词", "no", "", "");
            WebControl.Validate(this.txtMeteInfo, "对Key的叙述", "no", "", "");
            WebControl.Validate(this.txtCloseWebSiteInfo, "您关闭网站的原因，在您关闭网站时，该信息将显示在网站的首页上", "no", "", "");
            WebControl.Validate(this.txtCloseBBSInfo, "您关闭BBS的原因，当您关闭BBS时，该信息将显示在BBS的首页上", "no", "", "");
            WebControl.Validate(this.txtBbsPath, "输入您网站中论坛的链接地址", "no", "", "");
            //客户端验证脚本调用
            this.Form.Attributes.Add("onsubmit", "return CheckForm();");

        }

        /// <summary>
        /// logo上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnFileUpload_Click(object sender, EventArgs e)
        {
            // When no file was chosen nothing happens and no message is shown.
            if (FileUpload1.HasFile)
            {
                // This takes the text after the last '/' in PicHttp, e.g. "x/y/pics" gives "pics";
                // a PicHttp ending in '/' gives an empty folder name.
                string path = sp.PicHttp.Substring(sp.PicHttp.LastIndexOf('/') + 1);
                UploadFile uf = new UploadFile();
                // Only these image extensions are accepted, the size limit is 4000 in UploadFile's
                // units, and the file is saved under the fixed name logo.jpg whatever its original
                // name.
                uf.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                uf.FileLengthLim = 4000;
                uf.PostedFile = FileUpload1;
                uf.SavePath = path + "/";
                uf.FileName = "logo.jpg";
                uf.FileSaveMethod="";

                // The text box is updated only when both Upload() and HaveLoad are true; either
                // failure shows uf.Message in the error panel.
                if (uf.Upload())
                {
                    if (uf.HaveLoad)
                    {
                        // Every occurrence of the folder name is removed from the returned path
                        // and doubled slashes are collapsed; the result only fills the text box
                        // and is stored when Save runs.
                        txtLogoPath.Text = uf.FilePath.Replace(path,string.Empty).Replace("//", "/");
                    }
                    else
                    {
                        ltlMsg.Text = "操作失败，" + uf.Message;
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + uf.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
            }
        }
        /// <summary>
        /// Same flow as the logo upload, but it saves under banner.jpg and fills txtBannerPath.
        /// </summary>
        protected void btnFileUpload2_Click(object sender, EventArgs e)
        {
            if (FileUpload2.HasFile)
            {
                string path = sp.PicHttp.Substring(sp.PicHttp.LastIndexOf('/') + 1);
                UploadFile uf = new UploadFile();
                uf.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                uf.FileLengthLim = 4000;
                uf.PostedFile = FileUpload2;
                uf.SavePath = path + "/";
                uf.FileName = "banner.jpg";
                uf.FileSaveMethod = "";

                if (uf.Upload())
                {
                    if (uf.HaveLoad)
                    {
                        txtBannerPath.Text = uf.FilePath.Replace(path, string.Empty).Replace("//", "/");
                    }
                    else
                    {
                        ltlMsg.Text = "操作失败，" + uf.Message;
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + uf.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
            }
        }

        #region 论坛(开启或关闭)

        /// <summary>
        /// Called by Save before storing. Enabling is tried only when the form asks for an open
        /// forum and sp.IsOpenBBS reports it is not open yet; an open request for a forum that is
        /// already open changes nothing. Closing writes "1" into the Closed node of the forum's
        /// general.config.
        /// </summary>
        protected void OpenBBS(ref QuameLor.Model.SystemInfo.WebSetting model)
        {
            //开启论坛
            if (model.CloseBBS == 0 && !sp.IsOpenBBS)
            {
                //检测web.config文件是否添加了连接数据库字符串
                bool isSucceed = CheckWebConfig_Forum_ConnectionString();

                // A failed check forces the flag back to closed, e.g. a forum database that cannot
                // be opened makes the record save with CloseBBS = 1.
                model.CloseBBS = isSucceed ? 0 : 1;


            }
            else if (model.CloseBBS == 1)//关闭论坛
            {
                // Any failure to load or save the config, including a missing Closed node, is
                // swallowed, and the setting is still saved as closed.
                try
                {
                    string FileName = Server.MapPath("~/Forum.DNT/config/general.config");
                    XmlDocument doc = new System.Xml.XmlDocument();
                    // A null XmlResolver keeps Load from fetching external DTDs or entities
                    // referenced by the config file.
                    doc.XmlResolver = null;
                    doc.Load(FileName);
                    XmlNode CloseBBS = doc.SelectSingleNode("//Closed");
                    CloseBBS.InnerText = "1";
                    doc.Save(FileName);
                
                }
                catch
                {
 
                }
            }

        }

        /// <summary>
        /// Returns 32 uppercase hex characters: 16 bytes from the cryptographic random generator,
        /// formatted by BitConverter as dash-separated pairs such as "0A-1F-…" with the dashes
        /// removed.
        /// </summary>
        private static string NewSecret()
        {
            byte[] bytes = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(bytes);
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// Returns true only when the forum database opens and the forum config files are updated.
        /// The steps run in order: read Dbconnectstring from DNT.config, open that connection, set
        /// CookieDomain and Closed in general.config, then register this site in api.config unless
        /// it is already listed.
        /// </summary>
        private bool CheckWebConfig_Forum_ConnectionString()
        {
            string webconfigstring = Server.MapPath("~/Forum.DNT/Web.config");
            if (!string.IsNullOrEmpty(webconfigstring))
            {

                string iniString = Server.MapPath("~/Forum.DNT/DNT.config");
                if (!string.IsNullOrEmpty(iniString))
                {
                    XmlDocument doc = new System.Xml.XmlDocument();
                    doc.XmlResolver = null;
                    // This load sits outside the try, so a missing or malformed DNT.config throws
                    // out of this method and is reported by Save's catch.
                    doc.Load(iniString);
                    XmlNode node = doc.SelectSingleNode("//Dbconnectstring");
                    if (node == null)
                    {
                        return false;
                    }
                    try
                    {
                        using (SqlConnection Conn = new SqlConnection(node.InnerText))
                        {

                            //判断是否能打开数据库，能打开表示数据库连接字符串正确！
                            //开启论坛数据库
                            if (Conn == null) return false;

                            // Opening the connection is the actual test: a bad connection string
                            // or an unreachable server throws, the catch swallows it, and the
                            // method returns false.
                            Conn.Open();
                            iniString = Server.MapPath("~/Forum.DNT/config/general.config");
                            doc = new System.Xml.XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(iniString);
                            node = doc.SelectSingleNode("//CookieDomain");
                            if (node == null)
                            {
                                return false;
                            }
                            //域名是当前访问的域名
                            string bbsPath = sp.BbsPath.Replace("http://", "").Replace("https://", "");
                            if (!string.IsNullOrEmpty(bbsPath))
                            {
                                if (bbsPath.IndexOf(':') > 0)
                                    bbsPath = bbsPath.Substring(0, bbsPath.IndexOf(':'));

                                // When that host occurs inside SiteHttp past index 0, the cookie
                                // domain is widened to everything from its first dot, e.g.
                                // "bbs.site.tld" becomes ".site.tld"; a host with no dot makes
                                // Substring(-1) throw, and the method returns false.
                                if (sp.SiteHttp.IndexOf(bbsPath) > 0) bbsPath = bbsPath.Substring(bbsPath.IndexOf('.'));//如果a.example.com访问的当前域司所以是.example.com
                                node.InnerText = bbsPath;

                            }


                            // Closed is set to "0" in the same document as the cookie domain, and
                            // both changes are written by the single save below.
                            node = doc.SelectSingleNode("//Closed");
                            node.InnerText = "0";
                            // general.config is written before api.config is read, so a later
                            // failure leaves the forum marked open on disk even though the method
                            // returns false.
                            doc.Save(iniString);

                            iniString = Server.MapPath("~/Forum.DNT/config/api.config");
                            doc = new System.Xml.XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(iniString);
                            node = doc.SelectSingleNode("//AppCollection");
                            if (node == null)
                            {
                                return false;
                            }
                            // If an entry already carries the fixed app name, nothing is added and
                            // true is returned, so enabling the forum repeatedly does not create
                            // duplicate registrations.
                            foreach (XmlNode n in doc.SelectNodes("//ApplicationInfo//AppName"))
                                //检验是否存在
                                if (n.InnerText == "QuameLor-Forum-DNT")
                                {
                                    Conn.Close();
                                    return true;
                                }

                            // The new ApplicationInfo entry holds the site URL, a fresh API key
                            // (MD5 of a new GUID), a new secret, callback and sync URLs that point
                            // at the site's forum handler, and fixed mode and type values.
                            XmlElement ApplicationInfo = doc.CreateElement("ApplicationInfo");
                            //AppName
                            XmlElement AppName = doc.CreateElement("AppName");
                            AppName.InnerText = "QuameLor-Forum-DNT";
                            ApplicationInfo.AppendChild(AppName);
                            //AppUrl
                            AppName = doc.CreateElement("AppUrl");
                            AppName.InnerText = sp.SiteHttp;
                            ApplicationInfo.AppendChild(AppName);

                            //APIKey
                            AppName = doc.CreateElement("APIKey");
                            AppName.InnerText = QuameLor.Common.Common.DEncryptHelper.MD5(System.Guid.NewGuid().ToString());
                            ApplicationInfo.AppendChild(AppName);


                            //SECRET
                            AppName = doc.CreateElement("Secret");
                            AppName.InnerText = NewSecret();
                            ApplicationInfo.AppendChild(AppName);


                            //CallbackUrl
                            AppName = doc.CreateElement("CallbackUrl");
                            // TrimEnd avoids a double slash when SiteHttp ends in "/" before the
                            // handler path is appended.
                            AppName.InnerText = sp.SiteHttp.TrimEnd('/') + "/filehandle/Forum.DNT.ashx";
                            ApplicationInfo.AppendChild(AppName);

                            //SyncUrl
                            AppName = doc.CreateElement("SyncUrl");
                            AppName.InnerText = sp.SiteHttp.TrimEnd('/') + "/filehandle/Forum.DNT.ashx";
                            ApplicationInfo.AppendChild(AppName);


                            //SyncMode
                            AppName = doc.CreateElement("SyncMode");
                            AppName.InnerText = "1";
                            ApplicationInfo.AppendChild(AppName);

                            //SyncList
                            AppName = doc.CreateElement("SyncList");

                            ApplicationInfo.AppendChild(AppName);

                            //AppType
                            AppName = doc.CreateElement("ApplicationType");
                            AppName.InnerText = "1";
                            ApplicationInfo.AppendChild(AppName);


                            //IPAddresses
                            AppName = doc.CreateElement("IPAddresses");
                            // The address recorded is the remote address of the admin browser
                            // making this request.
                            AppName.InnerText = Request.ServerVariables["REMOTE_ADDR"];
                            ApplicationInfo.AppendChild(AppName);

                            //添加一个论坛的api信息
                            node.AppendChild(ApplicationInfo);


                            doc.Save(iniString);

                            Conn.Close();

                            return true;

                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Reached when either mapped path is empty or when an exception inside the try was
            // swallowed.
            return false;
        }
        #endregion
    }

}
