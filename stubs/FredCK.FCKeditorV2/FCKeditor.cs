// Stand-in for the FCKeditor.Net control FredCK.FCKeditorV2.FCKeditor, written for this project (QuameLor).
// It keeps only the members the site uses (Value, FullPage): it renders a plain textarea named with the
// control's UniqueID and reads Value back from the post.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// 编辑器：一个多行文本框
    /// </summary>
    public class FCKeditor : Control, IPostBackDataHandler
    {
        /// <summary>
        /// 编辑的内容（HTML）
        /// </summary>
        public string Value
        {
            get { return (string)ViewState["Value"] ?? string.Empty; }
            set { ViewState["Value"] = value; }
        }

        /// <summary>
        /// 是否编辑整页 HTML（文本框中没有区别）
        /// </summary>
        public bool FullPage
        {
            get { return ViewState["FullPage"] != null && (bool)ViewState["FullPage"]; }
            set { ViewState["FullPage"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"20\" cols=\"100\">");
            writer.Write(HttpUtility.HtmlEncode(Value));
            writer.Write("</textarea>");
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null)
                return false;
            Value = posted;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
