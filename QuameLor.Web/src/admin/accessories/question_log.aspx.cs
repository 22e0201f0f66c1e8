/*
 * Shows the stored answers or vote tallies for one question, chosen by the ID and QuestType in the
 * query string, and lets the admin reset them. For QuestType 1 or 2, the QuestionDiscription text
 * is split on commas and each HTML-encoded piece gets its own row under a heading. Any other type
 * stores "label,count" pairs joined by '|'. Page_Load sums the counts, and GetResult turns each
 * pair into a row with a percentage bar. btnSubmit_Click blanks the text or zeroes every count,
 * saves the record and redirects to the same page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL.Accessories;

namespace QuameLor.Web.admin.accessories
{
    public partial class question_log : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strID = Request.QueryString["ID"];
            Question pb = new Question();
            string strContent = pb.GetModelById(Convert.ToInt32(strID)).QuestionDiscription;
            if (Request.QueryString["QuestType"] == "1" || Request.QueryString["QuestType"] == "2")
            {
                // The same record is fetched again, so the heading and the comma-split rows
                // beneath it show the same text.
                string strjj = pb.GetModelById(Convert.ToInt32(strID)).QuestionDiscription;
                this.Get(strContent, strjj);
            }
            else
            {
                //计算总票数(将IP里面的数据拿出来 计算（它全部的和）)
                string[] strChooice = strContent.Split('|');
                // Every '|' piece must hold a comma followed by a number, or the split or
                // conversion throws. Example: "A,3|B,1" gives a total of 4.
                decimal decNumAll = (decimal)0;
                foreach (string str in strChooice)
                {
                    //截取|分隔符
                    decNumAll += Convert.ToDecimal(str.Split(',')[1]);

                }
                this.GetResult(strContent, decNumAll);
            }
        }
        /// <summary>
        /// 结果
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="decNumAll"></param>
        public void GetResult(string strContent, decimal decNumAll)
        {
            string[] strChooices = strContent.Split('|');
            string strResult = "";
            foreach (string str in strChooices)
            {
                decimal decNumItem;
                string stritem = str.Split(',')[0].ToString();
                decNumItem = Convert.ToDecimal(str.Split(',')[1]);
                // With a total of 4, the pair "B,1" gives 1/4 = 0.25, and multiplied by 100 that
                // is 25.00.
                decimal strPercent = this.GetPercent(decNumItem, decNumAll)*100;
                string bb=strPercent.ToString();
                // The text is cut, not rounded, to five characters. For example, 1 of 3 gives
                // 33.333… and becomes "33.33", which is used for both the bar width in percent and
                // its label.
                if (bb.Length > 5)
                {
                    bb = bb.Substring(0, 5);
                }
                
                // Each row holds the label, the count followed by 票, and an image whose width
                // attribute is the percentage.
                strResult += "<tr><td width=100 style=font-size:9pt;text-align:center>" + stritem + "</td><td width=50 style= font-size: 9pt; color=red;text-align:center>" + decNumItem + "票</td><td style=font-size:9pt><img src=/App_Themes/admin/style/images/201007/1_11.jpg height=10 width=" + bb + "%>" + bb + "%</td><td></td></tr>\n";
            }
            if (strResult == null)
            {
                strResult = "";
            }
            lblLog.Text = strResult;
        }
        /// <summary>
        /// 投票
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="strjj"></param>
        public void Get(string strContent,string strjj)
        {
            string[] t = strContent.Split(',');
            string strResult = "";
            // The heading row and every entry row are HTML-encoded before they go into the label.
            strResult = "<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>问题："+HttpUtility.HtmlEncode(strjj)+"</td></tr>\n";
            foreach (string str in t)
            {
                strResult += "<tr><td width=100 colspan=3 style=font-size:9pt;text-align:center>" + HttpUtility.HtmlEncode(str) + "</td></tr>\n";
            }
            lblLog.Text = strResult;
        }
        /// <summary>
        /// 求ip票数总和
        /// </summary>
        /// <param name="strNum"></param>
        /// <returns></returns>
        public decimal GetNumAll(string strNum)
        {
            // Adds up the part before the comma of each '|' piece as an integer, whereas the total
            // in Page_Load adds the part after the comma.
            decimal decResult = (decimal)0;
            string[] strChooice = strNum.Split('|');
            foreach (string str in strChooice)
            {
                //截取|分隔符
                decResult += Convert.ToInt32(str.Split(',')[0].ToString());
            }
            return decResult;
        }
        /// <summary>
        /// 求ip票数比例
        /// </summary>
        /// <param name="decItem"></param>
        /// <param name="decNumAll"></param>
        /// <returns></returns>
        public decimal GetPercent(decimal decItem, decimal decNumAll)
        {
            // A zero total is treated as one so the division cannot throw. When all counts are
            // zero, every item gets 0.
            if (decNumAll == 0)
            {
                decNumAll += 1;
            }
            decimal decPercent = decItem / decNumAll;
            return decPercent;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string strID = Request.QueryString["ID"];
            string QuestType = Request.QueryString["QuestType"];
            Question pb = new Question();
            QuameLor.Model.Accessories.Question model = pb.GetModelById(Convert.ToInt32(strID));
            if (Request.QueryString["QuestType"] == "1" || Request.QueryString["QuestType"] == "2")
            {
                // Types 1 and 2 are reset by replacing the whole text with a single space.
                model.QuestionDiscription = " ";
            }
            else
            {
                // Keeps each label and sets its count to 0, adding a leading space to each label.
                // For example, "A,3|B,1" becomes " A,0| B,0".
                string[] strChooice = model.QuestionDiscription.Split('|');
                string str = "";
                foreach (string str2 in strChooice)
                {
                    //截取|分隔符
                    string str3 = " " + str2.Split(',')[0].ToString() + ",0";
                    //拼接“”
                    if (str == "")
                    {
                        str = str3;
                    }
                    else
                    {
                        str = str + "|" + str3;
                    }
                }
                model.QuestionDiscription = str;
            }
            pb.Update(model);
            // The redirect carries the same ID and QuestType, so the page reloads and shows the
            // reset values.
            HttpContext.Current.Response.Redirect("question_log.aspx?ID=" + strID + "&QuestType=" + QuestType);
        }
    }
}
