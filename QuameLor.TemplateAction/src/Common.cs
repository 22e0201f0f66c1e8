/*
 * Computes member-specific prices, builds page links and builds an SQL region filter for the
 * template layer. DiscountedPrice loads the member and the member's rank through the BLL. It then
 * applies either a fixed per-rank price or the rank's percentage discount. The two URL overloads
 * read the current HttpContext request and merge one key=value pair into its query. They pass the
 * file name, the ';'-separated pairs and the directory to UrlStr, which returns a .aspx query link
 * or a rewritten .html link depending on SysParameter. SaUrlStr builds the same two forms from
 * WebSetting, and ProvinceStr turns the Substation ParentPath into a WHERE fragment.
 */
using System;
using System.Web;

namespace QuameLor.TemplateAction
{
    using QuameLor.BLL.Member;
    using QuameLor.BLL.SystemInfo;
    using QuameLor.Model.Member;
    using QuameLor.Web.UI;
    using QuameLor.Common;
    using QuameLor.Common.DataBase;

    /// <summary>   
    /// 通用类   
    /// </summary>   
    public class Common
    {
        #region 计算打折价格

        /// <summary>
        /// Returns price unchanged unless the member record exists. If it does, a matching entry in
        /// discountprice wins; otherwise the rank's Discount is used as a percentage. Example:
        /// price 200 with Discount 85 gives 200 * 85 / 100 = 170.
        /// </summary>
        public double DiscountedPrice(int memberid, double price, string discountprice)
        {
            double pricing = price;
            try
            {
                QuameLor.BLL.Member.MemberAccount orders = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount model = orders.GetModel(memberid);
                if (model != null)
                {
                    // UserGroup is converted through its string form, so a value that is not an
                    // integer string throws FormatException.
                    int optionId = int.Parse(model.UserGroup.ToString());
                    QuameLor.BLL.Member.MemberRank selectedValue1 = new QuameLor.BLL.Member.MemberRank();
                    QuameLor.Model.Member.MemberRank model1 = selectedValue1.GetModel(optionId);
                    double discount = 1.0;
                    if (model1 != null)
                    {
                        discount = System.Convert.ToDouble(model1.Discount.ToString());
                    }
                    // discountprice is read as "rankId,price|rankId,price|". The loop stops one
                    // short, so the segment after the last '|' is never read: "3,88|5,80|" yields
                    // only "3,88" and "5,80". A null discountprice throws here.
                    string[] strings = discountprice.Split('|');
                    if (strings.Length > 1)
                    {
                        for (int i = 0; i < strings.Length - 1; i++)
                        {
                            string[] strings2 = strings[i].Split(',');
                            string rankid = strings2[0].ToString();
                            // A matching rank takes the listed price and ends the loop, replacing
                            // any percentage price written for earlier entries. For rank 5 and
                            // "3,88|5,80|" the result is 80.
                            if (System.Convert.ToInt32(rankid) == optionId)
                            {
                                pricing = System.Convert.ToDouble(strings2[1].ToString());
                                break;
                            }
                            else
                            {
                                if (model1 != null)
                                {
                                    // Each non-matching entry writes the percentage price, so when
                                    // no entry matches, that price is the result. Without a rank
                                    // record, pricing keeps the original price.
                                    pricing = price * discount / 100;
                                }
                            }
                        }
                    }
                    else if (model1 != null)
                    {
                        // Text with no '|', including an empty string, forms a single segment, so
                        // the per-rank table is skipped.
                        pricing = price * discount / 100;
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse or lookup failure reaches the caller; no fallback price is returned.
                throw e;
            }
            return pricing;
        }

        #endregion

        #region URL(静态生成的时候，此页面没有参数) 默认值

        /// <summary>   
        /// 
        /// Summary	根据参数生成css URL 地址 此方法是默认
        /// 
        /// </summary>   
        /// <param name="Par"></param>   
        /// <returns></returns> 
        public static string URL(string pra)
        {
            // 带参数访问的URL
            string query = HttpContext.Current.Request.Url.Query;

            // 得到最后文件名
            string filePath = HttpContext.Current.Request.FilePath.ToString();
            // Takes the text after the last '/', so "/shop/list.aspx" gives "list.aspx"; the
            // directory computed below becomes "shop/", with the leading '/' removed and the
            // trailing one kept.
            string fileNames = filePath.Substring(filePath.LastIndexOf("/") + 1, filePath.Length - (filePath.LastIndexOf("/") + 1));
            // Drops the extension to give "list". A name without '.' makes IndexOf return -1 and
            // Substring throw.
            fileNames = fileNames.Substring(0, fileNames.IndexOf('.'));

            // 得到访问路径 QuameLor/attachs/images/201012/
            string path = filePath.Substring(1, filePath.LastIndexOf("/"));

            // 首先存在参数
            if (!string.IsNullOrEmpty(query))
            {
                // 去掉首位的 "?" 符号
                query = query.Substring(1, query.Length - 1);
                if (!string.IsNullOrEmpty(pra))
                {
                    // 旧的参数
                    string[] oldpra = pra.Split('=');
                    // The current query is split on '&' only, so pairs already joined by ';' count
                    // as one pair.
                    string[] newpra = query.Split('&');
                    if (!string.IsNullOrEmpty(oldpra[0]))
                    {
                        // 查询连接符中是否存在将要替换的参数
                        if (Array.Exists(newpra, p => p.Split('=')[0] == oldpra[0]))
                        {
                            // Every pair whose key equals pra's key is replaced by pra. For
                            // example, "Id=2&Nav=Soft" with "Nav=Doc" becomes "Id=2&Nav=Doc".
                            for (int i = 0; i < newpra.Length; i++)
                            {
                                //显示地址栏就是数组里的值了
                                if (newpra[i].Split('=')[0] == oldpra[0])
                                {
                                    // 新的参数
                                    newpra[i] = pra;
                                    query = string.Join("&", newpra);
                                }
                            }
                        }
                        // 目前链接符不存在将要替换的类型则添加到最后面
                        else
                        {
                            // A new key is appended with ';', the separator UrlStr splits on, so
                            // "Id=2" plus "Nav=Doc" gives "Id=2;Nav=Doc".
                            query = query + ";" + pra;
                        }
                    }
                }
            }
            else
            {
                query = pra;
            }
            // '&' is turned into ';' because UrlStr reads ';'-separated pairs.
            string res = UrlStr(fileNames, query.Replace("&", ";"), path);
            return res;
        }

        #endregion

        #region URL 非默认值

        /// <summary>
        /// URL多参数用分号(;)分隔
        /// 原地址ShowSoftList.aspx，参数Nav="Soft"
        /// 修改成URL("Nav=Doc",ShowSoftList);返回为 ShowSoftList.aspx?Nav=Doc;
        /// 修改成URL("Nav=Doc","Soft");返回为 Soft.aspx?Nav=Doc;
        /// </summary>
        /// <param name="pra">"Id=2"</param>
        /// <param name="fileNames">"Soft"</param>
        /// <returns></returns>
        public static string URL(string pra, string fileNames)
        {
            // 带参数访问的URL
            string query = HttpContext.Current.Request.Url.Query;

            // 得到最后文件名
            string filePath = HttpContext.Current.Request.FilePath.ToString();
            // File name and directory are derived as in URL(string), and the current page name is
            // kept unless fileNames overrides it.
            string currFileNames = filePath.Substring(filePath.LastIndexOf("/") + 1, filePath.Length - (filePath.LastIndexOf("/") + 1));
            currFileNames = currFileNames.Substring(0, currFileNames.IndexOf('.'));

            // 得到访问路径 QuameLor/attachs/images/201012/
            string path = filePath.Substring(1, filePath.LastIndexOf("/"));

            // 首先存在参数
            if (!string.IsNullOrEmpty(query))
            {
                // 去掉首位的 "?" 符号
                query = query.Substring(1, query.Length - 1);
                if (!string.IsNullOrEmpty(pra))
                {
                    // 旧的参数
                    string[] oldpra = pra.Split('=');
                    string[] newpra = query.Split('&');
                    if (!string.IsNullOrEmpty(oldpra[0]))
                    {
                        // 查询连接符中是否存在将要替换的参数
                        if (Array.Exists(newpra, p => p.Split('=')[0] == oldpra[0]))
                        {
                            for (int i = 0; i < newpra.Length; i++)
                            {
                                //显示地址栏就是数组里的值了
                                if (newpra[i].Split('=')[0] == oldpra[0])
                                {
                                    // 新的参数
                                    newpra[i] = pra;
                                    query = string.Join("&", newpra);
                                }
                            }
                        }
                        // 目前链接符不存在将要替换的类型则添加到最后面
                        else
                        {
                            query = query + ";" + pra;
                        }
                    }
                }
            }
            else
            {
                query = pra;
            }
            // 若参数中指定了文件
            if (!string.IsNullOrEmpty(fileNames))
            {
                // Only the page name is replaced; the request's directory stays. On
                // "/shop/list.aspx", URL("Nav=Doc","Soft") targets "shop/Soft".
                currFileNames = fileNames;
            }
            string res = UrlStr(currFileNames, query.Replace("&", ";"), path);
            return res;
        }

        #endregion

        #region 采用默认值

        /// <summary>
        /// 
        /// Summary URL 记录 文件名跟参数跟目录
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="urlparameter"></param>
        /// <param name="Path"></param>
        /// <returns></returns>
        public static string UrlStr(string filename, string urlparameter, string Path)
        {
            string url = string.Empty;
            string content = string.Empty;
            string parameter = string.Empty;
            // Two encodings of the same pairs are built. For "Id=2;Nav=Doc", parameter becomes
            // "Id=2&Nav=Doc" and content becomes "-2-Doc".
            if (!string.IsNullOrEmpty(urlparameter))
            {
                string[] paratemer = urlparameter.Split(';');
                for (int i = 0; i < paratemer.Length; i++)
                {
                    if (paratemer[i].Trim() != string.Empty)
                    {
                        // Only segments containing '=' feed content, and only the text between the
                        // first and second '=' is used. Every segment still stays in parameter.
                        if (paratemer[i].IndexOf('=') > -1)
                        {
                            string[] nam = paratemer[i].Split('=');
                            content = content + "-" + nam[1];
                        }
                    }
                }
                parameter = urlparameter.Replace(";", "&");
            }
            SysParameter get = new SysParameter();
            // 取动态输出的PATH
            string DummyPaht = get.DummyPaht + Path;

            // ISRewrite picks the form: false gives DummyPaht + Path + "list.aspx?Id=2&Nav=Doc",
            // and true gives DummyPaht + Path + "list-2-Doc.html", which carries values only, in
            // pair order.
            if (!get.ISRewrite)
            {
                if (!string.IsNullOrEmpty(parameter))
                {
                    url = DummyPaht + filename + ".aspx?" + parameter;
                }
                else
                {
                    url = DummyPaht + filename + ".aspx";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(content))
                {
                    url = DummyPaht + filename + content + ".html";
                }
                else
                {
                    url = DummyPaht + filename + ".html";
                }
            }
            return url;
        }

        #endregion

        #region 静态地址计算

        /// <summary>
        /// Handles parameters as UrlStr does, but the base is WebSetting.WebUrl + "/" + Path. The
        /// .html form is used only when AccessMode equals 1.
        /// </summary>
        public static string SaUrlStr(string filename, string urlparameter, string Path)
        {
            string url = string.Empty;
            string content = string.Empty;
            string parameter = string.Empty;
            if (!string.IsNullOrEmpty(urlparameter))
            {
                string[] paratemer = urlparameter.Split(';');
                for (int i = 0; i < paratemer.Length; i++)
                {
                    if (paratemer[i].Trim() != string.Empty)
                    {
                        if (paratemer[i].IndexOf('=') > -1)
                        {
                            string[] nam = paratemer[i].Split('=');
                            content = content + "-" + nam[1];
                        }
                    }
                }
                parameter = urlparameter.Replace(";", "&");
            }

            string Da = QuameLor.Model.ShopAalliance.SystemInfo.WebSetting.WebUrl + "/" + Path;

            if (!QuameLor.Model.ShopAalliance.SystemInfo.WebSetting.AccessMode.Equals(1))
            {
                if (!string.IsNullOrEmpty(parameter))
                {
                    url = Da + filename + ".aspx?" + parameter;
                }
                else
                {
                    url = Da + filename + ".aspx";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(content))
                {
                    url = Da + filename + content + ".html";
                }
                else
                {
                    url = Da + filename + ".html";
                }
            }
            return url;
        }

        #endregion

        #region 地区SQL计算

        /// <summary>
        /// Returns a condition on field built from a new Substation's ParentPath. The result is
        /// empty when ParentPath is "0," or null, so callers get no filter then.
        /// </summary>
        public static string ProvinceStr(string field)
        {
            string ProvinceSQL = new Substation().ParentPath;
            string str = string.Empty;
            if (ProvinceSQL != "0,")
            {
                if (ProvinceSQL != null)
                {
                    // Exactly "0,1" gives an equality test. Any other value gives a prefix match,
                    // e.g. field "Path" with "0,3," yields "Path like '0,3,%'".
                    if (ProvinceSQL == "0,1")
                    {
                        str = field + "= '" + ProvinceSQL + "'";
                    }
                    else
                    {
                        str = field + " like '" + ProvinceSQL + "%'";
                    }
                }
            }
            return str;
        }

        #endregion
    }
}
