using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using QuameLor.BLL;
using QuameLor.Model;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.BLL.Accessories;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;
using QuameLor.Model.Product;
using QuameLor.Model.SystemInfo;
using QuameLor.Web.UI;
using System.Web;
using System.Web.SessionState;
using QuameLor.Common.Common;
namespace QuameLor.TemplateAction.Data
{
     /// <summary>
    /// 页面数据调用类
    /// </summary>
    [Serializable]
    public class Product
    {
        /// <summary>
        /// Limit shared by several calls. GetList treats requested page sizes above it as a special
        /// case, the brand-list overloads pass it to ProductBrand.GetList, and the parameterless
        /// class loaders use it as the "top" count. Changing it shifts all three at once.
        /// </summary>
        public int RecordCount = 100;

        //调用所有一、二、三、四级地区商品分类
        public Dictionary<string, Productclass> ProductClassListData = new Dictionary<string, Productclass>();
        //调用所有一、二、三、四级地区商品参数属性
        public Dictionary<string, productproperty> ProductPropertyListData = new Dictionary<string, productproperty>();
        //调用所有一、二、三、四级地区商品分类List
        public Dictionary<string, List<Productclass>> ProductClassListDatas = new Dictionary<string, List<Productclass>>();
        //调用所有一、二、三、四级地区商品参数属性List
        public Dictionary<string, List<productproperty>> ProductPropertyListDatas = new Dictionary<string, List<productproperty>>();

        /// <summary>
        /// 转换搜索关键字符串
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns>返回查询条件</returns>
        public string FilterKey(object value)
        {
            // value must not be null, because ToString is called on it before the empty check; an
            // empty string skips all token matching and falls through to the default condition at
            // the end.
            string key = value.ToString();
            if (!string.IsNullOrEmpty(key))
            {
                List<string> searchStrings = new List<string>();
                #region
                // The three arrays are parallel: one index pairs a Chinese token, its English
                // alias and the column expression it tests. The trailing '|' leaves an empty
                // fourteenth element in each, and index 0 is never read below, so only indexes 1
                // to 12 act as tokens.
                string[] keyname = "全部|推荐|热卖|特价|活动专区|最新商品|首页显示|断码|上架|自动|礼品|积分价|清仓|".Split('|');
                string[] keyname2 = "all|recommend|hot|special|activities|latest|home|lack|audit|auto|gift|invocation|flush|".Split('|');
                // The pro_State entries read single characters at positions 1, 3, 5, 7, 9 and 11,
                // since SQL SUBSTRING counts from 1, so that column keeps one flag character at
                // every other position. The remaining entries are whole flag columns compared with
                // 0 or 1.
                string[] searchkey = "1|Substring(pro_State,1,1)|Substring(pro_State,3,1)|Substring(pro_State,5,1)|Substring(pro_State,7,1)|Substring(pro_State,9,1)|Substring(pro_State,11,1)|pro_isLack|pro_Audit|pro_IsAuto|pro_isgift|pro_isInvocation|Pro_isFlush|".Split('|');
                //是否前台搜索
                var isAll = key.Contains(keyname[1]) || key.Contains(keyname2[1]);
                // Matching is a plain substring search over the whole key, so a token is found
                // wherever it appears, including after a "!" or inside a longer word. The flag
                // variables follow array indexes, not their names: isAll tests index 1
                // (推荐/recommend), isRed index 2 (热卖/hot), isHot index 3 (特价/special), and so on up
                // to isflush at index 12.
                var isRed = key.Contains(keyname[2]) || key.Contains(keyname2[2]);
                var isHot = key.Contains(keyname[3]) || key.Contains(keyname2[3]);
                var activity = key.Contains(keyname[4]) || key.Contains(keyname2[4]);
                var isNew = key.Contains(keyname[5]) || key.Contains(keyname2[5]);
                var ishome = key.Contains(keyname[6]) || key.Contains(keyname2[6]);
                var isLack = key.Contains(keyname[7]) || key.Contains(keyname2[7]);
                var isaudit = key.Contains(keyname[8]) || key.Contains(keyname2[8]);
                var isauto = key.Contains(keyname[9]) || key.Contains(keyname2[9]);
                var isgift = key.Contains(keyname[10]) || key.Contains(keyname2[10]);
                var isinvocation = key.Contains(keyname[11]) || key.Contains(keyname2[11]);
                var isflush = key.Contains(keyname[12]) || key.Contains(keyname2[12]);

                // Each matched token adds one equality. It compares with 0 when the same token
                // also appears with a "!" in front, otherwise with 1; with both "hot" and "!hot"
                // present the result is 0. Example: "hot,!lack" adds "Substring(pro_State,3,1)=1"
                // for hot and "pro_isLack=0" for lack.
                if (isAll)
                    searchStrings.Add(searchkey[1] + "=" + (key.Contains("!" + keyname[1]) || key.Contains("!" + keyname2[1]) ? "0" : "1"));
                if (isRed)
                    searchStrings.Add(searchkey[2] + "=" + (key.Contains("!" + keyname[2]) || key.Contains("!" + keyname2[2]) ? "0" : "1"));
                if (isHot)
                    searchStrings.Add(searchkey[3] + "=" + (key.Contains("!" + keyname[3]) || key.Contains("!" + keyname2[3]) ? "0" : "1"));
                if (activity)
                    searchStrings.Add(searchkey[4] + "=" + (key.Contains("!" + keyname[4]) || key.Contains("!" + keyname2[4]) ? "0" : "1"));
                if (isNew)
                    searchStrings.Add(searchkey[5] + "=" + (key.Contains("!" + keyname[5]) || key.Contains("!" + keyname2[5]) ? "0" : "1"));
                if (ishome)
                    searchStrings.Add(searchkey[6] + "=" + (key.Contains("!" + keyname[6]) || key.Contains("!" + keyname2[6]) ? "0" : "1"));
                if (isLack)
                    searchStrings.Add(searchkey[7] + "=" + (key.Contains("!" + keyname[7]) || key.Contains("!" + keyname2[7]) ? "0" : "1"));
                if (isaudit)
                    searchStrings.Add(searchkey[8] + "=" + (key.Contains("!" + keyname[8]) || key.Contains("!" + keyname2[8]) ? "0" : "1"));
                if (isauto)
                    searchStrings.Add(searchkey[9] + "=" + (key.Contains("!" + keyname[9]) || key.Contains("!" + keyname2[9]) ? "0" : "1"));
                if (isgift)
                    searchStrings.Add(searchkey[10] + "=" + (key.Contains("!" + keyname[10]) || key.Contains("!" + keyname2[10]) ? "0" : "1"));
                if (isinvocation)
                    searchStrings.Add(searchkey[11] + "=" + (key.Contains("!" + keyname[11]) || key.Contains("!" + keyname2[11]) ? "0" : "1"));
                if (isflush)
                    searchStrings.Add(searchkey[12] + "=" + (key.Contains("!" + keyname[12]) || key.Contains("!" + keyname2[12]) ? "0" : "1"));
                #endregion

                // A comma anywhere in the key switches the joiner from OR to AND. "recommend hot"
                // gives "(Substring(pro_State,1,1)=1 OR Substring(pro_State,3,1)=1)", while
                // "recommend,hot" gives the same two terms joined with AND. The parentheses keep
                // an OR from binding with the neighbouring "and" terms in GetList.
                if (searchStrings.Count > 0)
                    return "(" + string.Join(key.Contains(",") ? " AND " : " OR ", searchStrings.ToArray()) + ")";//是否为and分隔符
            }
            // Reached both for an empty key and for a key containing no known token, so a listing
            // without flag tokens is still narrowed to rows with pro_Audit=1 rather than left
            // unrestricted.
            return " pro_Audit=1 ";
        }

        /// <summary>
        /// 转换搜索关键词字符串
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns>返回查询条件</returns>
        public string FilterKeyword(object value)
        {
            // Same precondition as FilterKey: a null value throws on ToString, and an empty string
            // returns the neutral condition.
            string keyword = value.ToString();
            if (!string.IsNullOrEmpty(keyword))
            {
                // Trims the text, then turns every single quote and percent sign into a space;
                // everything else is placed as it is inside the LIKE patterns. Example: " red's
                // 50% " becomes "red s 50 " including the trailing space left by the percent sign.
                string filtered = keyword.Trim().Replace('\'', ' ').Replace('%', ' ');

                // Matches the text anywhere in either the name or the keyword column. "boot" gives
                // "(pro_Name like '%boot%' OR pro_KeyWord like '%boot%' )"; the parentheses keep
                // the OR inside this term when GetList joins the terms with "and".
                keyword = "(";
                keyword = keyword + "pro_Name like '%" + filtered + "%' ";
                keyword = keyword + "OR pro_KeyWord like '%" + filtered + "%' ";
                keyword += ")";
                return keyword;
            }
            // An empty keyword adds a condition that is always true, so the and-joined statement
            // stays well formed.
            return " 1=1 ";
        }

        /// <summary>
        /// 转换商品属性值字符串
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns>返回查询条件</returns>
        public string FilterProperty(object value)
        {
            // value must not be null. name_pr and prtModelId_q hold the two halves of a
            // "name,value" pair; they are declared here and reassigned for each pair found.
            string propertystr = value.ToString();
            string name_pr = "";
            string prtModelId_q = "";

            if (!string.IsNullOrEmpty(propertystr))
            {
                // Uses the same quote and percent clean-up as FilterKeyword before the text goes
                // into LIKE patterns.
                string filtered = propertystr.Trim().Replace('\'', ' ').Replace('%', ' ');

                propertystr = "(";

                // Three input shapes are handled. Text without a comma becomes one LIKE over the
                // whole text, even when it contains '|'. A single "a,b" pair becomes pair tests.
                // Several segments separated by '|' become one group of tests per segment.
                if (filtered.Contains(','))
                {
                    if (!filtered.Contains('|'))
                    {
                        // The first pattern requires pro_Property to contain a comma at all. The
                        // name test "%a,%" and the value test "%,b%" are separate LIKEs, so each
                        // is checked on its own anywhere in the column. "12,red" gives
                        // "(pro_Property like '%,%' AND pro_Property like '%12,%' AND pro_Property
                        // like '%,red%')".
                        propertystr += "pro_Property like '%,%'";
                        string[] chid = filtered.Split(',');
                        // Only input that splits into exactly two parts is used; "a,b,c" gives
                        // three parts and leaves just the comma test. An empty name, as in "
                        // ,red", drops the name test but keeps the value test, and an empty value
                        // drops both tests.
                        if (chid.Length == 2)
                        {
                            name_pr = chid[0].Trim();
                            prtModelId_q = chid[1].Trim();

                            if (!string.IsNullOrEmpty(name_pr) && !string.IsNullOrEmpty(prtModelId_q)) propertystr += " AND pro_Property like '%" + name_pr + ",%'";
                            if (!string.IsNullOrEmpty(prtModelId_q)) propertystr += " AND pro_Property like '%," + prtModelId_q + "%'";
                        }
                    }
                    else
                    {
                        // With '|' present the column must contain '|', and every segment appends
                        // its own AND terms. "12,red|13,L" gives "(pro_Property like '%|%' AND
                        // pro_Property like '%12,%' AND pro_Property like '%,red%' AND
                        // pro_Property like '%13,%' AND pro_Property like '%,L%')".
                        propertystr += "pro_Property like '%|%'";
                        string[] chids = filtered.Split('|');
                        foreach (string chidss in chids)
                        {
                            if (chidss.Contains(','))
                            {
                                string[] chid = chidss.Split(',');
                                if (chid.Length == 2)
                                {
                                    name_pr = chid[0].Trim();
                                    prtModelId_q = chid[1].Trim();

                                    if (!string.IsNullOrEmpty(name_pr) && !string.IsNullOrEmpty(prtModelId_q)) propertystr += " AND pro_Property like '%" + name_pr + ",%'";
                                    if (!string.IsNullOrEmpty(prtModelId_q)) propertystr += " AND pro_Property like '%," + prtModelId_q + "%'";

                                }

                            }
                            else
                            {
                                // A segment without a comma is matched whole. An empty segment,
                                // such as the one after a trailing '|', adds like '%%', which
                                // every non-null value satisfies.
                                propertystr += " AND pro_Property like '%" + chidss + "%'";
                            }
                        }
                    }
                }
                else
                {
                    // Plain text such as "cotton" gives "(pro_Property like '%cotton%')". Input
                    // like "a|b" with no comma also lands here as the single pattern '%a|b%',
                    // because the comma test is made first.
                    propertystr = propertystr + "pro_Property like '%" + filtered + "%'";
                }
                

                propertystr += ")";
                return propertystr;
            }
            // Empty input adds no property restriction.
            return " 1=1 ";
        }


        /// <summary>
        /// 转换搜索商品条件字符串
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns>返回查询条件</returns>
        public string FilterCondition(object value)
        {
            // value must not be null. Unlike the other builders, the text is returned as a raw SQL
            // fragment once the listed words are removed. Callers therefore pass complete
            // conditions, as GetProductCorrelation does with " pro_ID in (3,7)".
            string conditions = value.ToString();
            if (!string.IsNullOrEmpty(conditions))
            {
                // Splitting on '.' yields thirteen words. All but the last keep their trailing
                // space, so "or " is removed only where a space follows it, while "declare" is
                // removed wherever it appears. String.Replace here is ordinal and case-sensitive.
                // Example: " pro_ID in (5,7)" contains none of the words and comes back unchanged.
                string[] list = "or .exec .insert .delete .update .count .* .chr .mid .master .truncate .char .declare".Split('.');
                foreach (string st in list)
                {
                    conditions = conditions.Replace(st, "");
                }
                return conditions;
            }
            // Empty conditions add a condition that is always true, so the join in GetList stays
            // valid.
            return " 1=1 ";
        }

        /// <summary>
        /// 查询品牌
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns></returns>
        public string FilterBrand(int value)
        {
            string where = string.Empty;
            // The brand id enters the fragment only when ProductBrand.GetModelID returns a model
            // for it. Any id for which it returns null adds no brand restriction, which is how
            // callers that pass 0 avoid filtering by brand.
            if (new QuameLor.BLL.Product.ProductBrand().GetModelID(value) != null)
            {
                where = "(pro_BrandID=" + value.ToString() + ")";
                return where;
            }
            return " 1=1 ";
        }

        /// <summary>
        /// 查询分类
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns></returns>
        public string FilterClass(int value)
        {
            string where = string.Empty;
            // Covers three levels of the tree: the class itself, classes whose fatherid is the
            // class, and classes whose father has the class as fatherid. For class 5 with child 8
            // and grandchild 20, the cids 5, 8 and 20 match, but a class below 20 does not. An
            // unknown class id adds no restriction.
            if (new QuameLor.BLL.Product.Productclass().GetModelID(value) != null)
            {
                where = "(";
                where += "cid in (select cid from mx_productclass where cid in (select cid from mx_productclass where fatherid=" + value + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + value + ")) or cid=" + value + ")";
                where += ")";
                return where;
            }
            return " 1=1 ";
        }

        /// <summary>
        /// 查询分类（全部）
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns></returns>
        public string FilterClassAll(int value)
        {
            string where = string.Empty;
            // Uses the same three-level tree test as FilterClass and adds products that name the
            // class in cid_other. Because the pattern wraps the id in commas, 5 matches ",3,5,9,"
            // but not ",15,". An entry is matched only when cid_other has a comma on both sides of
            // it.
            if (new QuameLor.BLL.Product.Productclass().GetModelID(value) != null)
            {
                where = "(";
                where += "cid in (select cid from mx_productclass where cid in (select cid from mx_productclass where fatherid=" + value + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + value + ")) or cid=" + value + ")";
                where += " or cid_other like '%," + value + ",%'";
                where += ")";
                return where;
            }
            return " 1=1 ";
        }

        /// <summary>
        /// 查寻递归父级并输出所有实例
        /// </summary>
        /// <param name="value"></param>
        /// <param name="values"></param>
        public void FindClassAndParents(int value, ref List<int> values)
        {
            //递归查找父级ID
            string strSql = "select top 1 fatherid from mx_productclass where cid={0} and isImplement=1";
            // Each level of the recursion reads SQLServerHelper.Connection on its own and closes
            // it in its own finally block. value is an int, so string.Format inserts only digits
            // into the query.
            SqlConnection conn = SQLServerHelper.Connection;
            try
            {
                // Only classes with isImplement=1 are found. If the class does not exist or is not
                // implemented, no row comes back, its id is not added, and the walk ends there.
                SqlDataAdapter sda = new SqlDataAdapter(string.Format(strSql, value), conn);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    // For a class that is not a root, the method adds the current id and then
                    // recurses on the father, so values lists ids from the starting class up to
                    // the root. Example: 12 with father 4, and 4 with father 0, gives [12, 4]. A
                    // class whose fatherid equals its own id matches neither branch, so it is not
                    // added and the walk stops. Nothing else stops the recursion, so the tree must
                    // contain no longer loops.
                    if (Convert.ToInt32(row[0]) > 0 && Convert.ToInt32(row[0]) != value)
                    {
                        values.Add(value);
                        FindClassAndParents(Convert.ToInt32(row[0]), ref values);
                    }
                    else if (Convert.ToInt32(row[0]) <= 0)
                    {
                        // A fatherid of 0 or less marks a root: its id is added and the walk ends.
                        values.Add(value);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only the message is carried into a plain Exception; the SqlException type and
                // its error details are not kept, so callers have to catch Exception here.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on every path, including after the recursive call returns and when the
                // rethrow above leaves the method.
                conn.Close();
            }
        }

        /// <summary>
        /// 查询排序
        /// </summary>
        /// <param name="value">传入参数</param>
        /// <returns>返回排序语句</returns>
        public string FilterSort(int value)
        {
            // Codes of the same magnitude pick the same columns, with the positive code ascending
            // and the negative code descending. Code 1 sorts by pro_ID ascending, and every other
            // value, including 0 and -1, falls to pro_ID descending. Price orders compare market
            // price first, then shop price, then cost price.
            switch (value)
            {
                case 1: return " pro_ID asc ";      //默认
                case -2: return " pro_MarketPrice desc,pro_ShopPrice desc,pro_CostPrice desc ";    //价格：高到低
                case 2: return " pro_MarketPrice asc,pro_ShopPrice asc,pro_CostPrice asc ";    //价格：低到高
                case -3: return " pro_UpdateTime desc ";    //上架时间降序
                case 3: return " pro_UpdateTime asc ";    //上架时间升序
                case -4: return " pro_SaleNum desc ";    //销量降序
                case 4: return " pro_SaleNum asc ";    //销量升序
                default: return " pro_ID desc ";    //默认
            }
        }

        /// <summary>
        /// 查询排序
        /// </summary>
        /// <param name="value">传入参数 排序语句</param>
        /// <returns>返回排序语句</returns>
        public string FilterSort(params string[] value)
        {
            // Joins the given ORDER BY pieces with commas and does not check them.
            // FilterSort("pro_SaleNum desc", "pro_ID desc") gives "pro_SaleNum desc,pro_ID desc",
            // and a call with no arguments gives "".
            return string.Join(",", value);
        }

        /// <summary>
        /// 获取一个产品的详细信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        /// 附加评论信息：评论总数|平均分
        public QuameLor.Model.Product.ProductInfo GetProductInfo(QuameLor.Model.Product.ProductInfo model)
        {
            // Changes the passed model in place and returns the same instance. The list loaders
            // call it once per row, so each listed product pays for all of the lookups below.
            QuameLor.BLL.Product.ProComment comment = new BLL.Product.ProComment();

            // GetPriceById with "d" returns a class price record for the product. When it is null,
            // the prices stored on the product stay as they are.
            Productclass pc = new BLL.Product.Productclass().GetPriceById(model.pro_ID, "d");

            if (pc != null)
            {
                // Class prices replace the product's market and shop prices only while
                // Pro_isInvocation is 0, and only when they are non-null and not zero. A product
                // with any other Pro_isInvocation value keeps both of its own prices.
                if (model.Pro_isInvocation == 0 && pc.OrPrice != null && pc.OrPrice != 0) model.pro_MarketPrice = pc.OrPrice;

                if (model.Pro_isInvocation == 0 && pc.nowPrice != null && pc.nowPrice != 0)model.pro_ShopPrice = pc.nowPrice;

            }

            // The score is the sum of the "compex" values divided by the comment count. When the
            // count is 0 the division is skipped and the average stays 0.
            int count = comment.GetCounyByPid(model.pro_ID);
            int avg = 0;
            if (count != 0)
            {
                avg = comment.GetSumByPid(model.pro_ID, "compex");
                // avg / count is already integer division, so the result is truncated before the
                // conversion: a sum of 14 over 3 comments gives 4.
                avg = Convert.ToInt32(avg / count);
            }
            if (string.IsNullOrEmpty(model.pro_Model))
            {
                // An empty or null pro_Model is replaced on the returned model by the fixed text
                // MX-00000.
                model.pro_Model = "MX-00000";
            }
            // CustomData takes five '|'-separated fields in this order: comment count, average
            // score, question total, the GetSumByProductId result, and a gift package id or 0.
            // Example: "3|4|2|10|0". Template code that splits this string depends on the order.
            string str =count.ToString()+"|"+ avg.ToString();

            DataByPage pagequs = new DataByPage();

            // A page size of 1 keeps the question query to one row, since only its total is used
            // here and the returned list is discarded.
            pagequs.PageSize = 1;


            // GetProductAskReply replaces pagequs through the ref parameter with the pager it
            // loaded, so the RecordCount read next is the total of that query.
            GetProductAskReply(model.pro_ID, ref pagequs);
            str = str + "|" + pagequs.RecordCount;
            pagequs = null;

            str = str + "|" + new Orders().GetSumByProductId(model.pro_ID);

            // Wrapping Groupid in commas before the LIKE makes id 5 match ",5," inside ",3,5,9,"
            // but not the 15. Of the active (State=1) packages of Type 1 that contain the product,
            // the highest id is taken.
            object giftid = SQLServerHelper.GetSingle("select max(id) from mx_giftpackage where (',' + Groupid + ',' LIKE '%," + model.pro_ID + ",%') AND (State = 1) AND (Type = 1)");
            // MAX returns NULL when no package matches. Convert.ToString turns both null and
            // DBNull.Value into "", so that case is written as "0".
            str = str + "|" + (!string.IsNullOrEmpty(Convert.ToString(giftid)) ? Convert.ToString(giftid) : "0");

            model.CustomData = str;
            return model;
        }

        /// <summary>
        /// 按参数查询一个产品列表
        /// </summary>
        /// <param name="q_proId">商品所在栏目</param>
        /// <param name="q_pagesize">每页信息条数</param>
        /// <param name="q_pagecount">页数</param>
        /// <param name="q_pageindex">当前页数</param>
        /// <param name="q_recordcount">总共信息条数</param>
        /// <param name="brand">品牌ID</param>
        /// <param name="conditions">查询条件</param>
        /// <param name="keyword">搜索关键词</param>
        /// <param name="key">搜索关键字</param>
        /// <param name="sort">排序条件</param>
        /// <param name="price1">价格区间1</param>
        /// <param name="price2">价格区间2</param>
        /// <returns>返回商品信息列表</returns>
        public List<QuameLor.Model.Product.ProductInfo> GetList
        (
            int q_proId, ref int q_pagesize, ref int q_pagecount, ref int q_pageindex, ref int q_recordcount, int brand, 
            string conditions, string keyword, string key, int sort, int price1, int price2
        )
        {
            // Worked with RecordCount 100: sizes 0 to 3 become 16, 4 becomes 20, 8 and 12 are
            // kept, 120 becomes 16 because it is above 100 and divisible by 4, 105 becomes 20
            // because it is divisible by 5 but not by 4, and 101 is kept. The second test's "< 5"
            // can only hold for exactly 4, since smaller sizes were caught by the first test.
            if (q_pagesize < 4 || (q_pagesize > RecordCount && q_pagesize % 4 == 0))
                q_pagesize = 16;
            else if (q_pagesize < 5 || (q_pagesize > RecordCount && q_pagesize % 5 == 0))
                q_pagesize = 20;

            string order = FilterSort(sort);
            DataByPage pager = new DataByPage();
            pager.PageSize = q_pagesize;
            // The caller's page count and index go into the pager unchanged. After the query, the
            // ref parameters are overwritten with the pager's values, so the caller sees the
            // corrected size, the page count, the index and the total.
            pager.PageCount = q_pagecount;
            pager.PageIndex = q_pageindex;

            List<string> conditionList = new List<string>();
            // Terms in order: flag tokens, keyword, raw conditions, brand, class including
            // cid_other, then the property filter. The property filter is read straight from the
            // current request's "property" parameter, not from an argument. With an empty key,
            // FilterKey still adds pro_Audit=1.
            conditionList.Add(FilterKey(key));
            conditionList.Add(FilterKeyword(keyword));
            conditionList.Add(FilterCondition(conditions));
            conditionList.Add(FilterBrand(brand));
            conditionList.Add(FilterClassAll(q_proId));
            conditionList.Add(FilterProperty(PageRequest.GetString("property")));
            // 价格区间在分页前筛选，取价与下面逐行的判断相同，记录数与页数也就只计符合的商品
            string nowPrice = "round(case when pro_MarketPrice<>0 and pro_MarketPrice<pro_ShopPrice then pro_MarketPrice when pro_ShopPrice<=0 and pro_CostPrice<=0 then pro_MarketPrice when pro_CostPrice>0 then pro_CostPrice when pro_ShopPrice>0 then pro_ShopPrice else pro_MarketPrice end,0)";
            // The CASE picks the price the row is judged by: the market price when it is not zero
            // and below the shop price; the market price when shop and cost are both zero or less;
            // otherwise the cost price if positive, then the shop price if positive, else the
            // market price. Example: market 0, shop 80, cost 60 gives 60. Market 100, shop 120
            // gives 100. A bound of 0 or less is not added, so 100 and 300 together keep prices
            // from 100 to 300 inclusive.
            if (price1 > 0) conditionList.Add(nowPrice + ">=" + price1);
            if (price2 > 0) conditionList.Add(nowPrice + "<=" + price2);
            // Unlike the unpaged overload, the SQL keywords are written in brackets and the
            // statement is handed to DataByPage rather than executed here. The rows of the
            // requested page are then read through pager.DataReader.
            pager.Sql = "[select] * [from] mx_product [where] " + string.Join(" and ", conditionList.ToArray()) + " [order by] " + order;
            pager.GetRecordSetByPage();

            List<ProductInfo> list = new List<ProductInfo>();
            SqlDataReader dr = pager.DataReader;
            try
            {
                // With a null reader nothing is read and the ref parameters keep their values,
                // though q_pagesize already holds the normalised size from above.
                if (dr != null)
                {
                    q_pagesize = pager.PageSize;
                    q_pagecount = pager.PageCount;
                    q_pageindex = pager.PageIndex;
                    q_recordcount = pager.RecordCount;

                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductInfo model = new ProductInfo();

                            // Numeric and date columns are read through ToString and then
                            // converted, so a NULL becomes "" and the conversion throws; those
                            // columns must hold values. The reads with Convert.ToString further
                            // down accept NULL as an empty string.
                            model.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                            model.pro_Property = dr["pro_Property"].ToString();
                            // The cid column is kept as text in pro_CID. The property and size
                            // lookups later call int.Parse on it, so it must hold a single integer
                            // there.
                            model.pro_CID = dr["cid"].ToString();
                            model.pro_BrandID = Convert.ToInt32(dr["pro_BrandID"].ToString());
                            model.pro_Name = dr["pro_Name"].ToString();
                            model.pro_Model = dr["pro_Model"].ToString();
                            model.pro_NO = dr["pro_NO"].ToString();
                            model.pro_KeyWord = dr["pro_KeyWord"].ToString();
                            model.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"].ToString());
                            model.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"].ToString());
                            model.pro_RatingDiscount = dr["pro_RatingDiscount"].ToString();
                            model.pro_EPoints = Convert.ToDecimal(dr["pro_EPoints"].ToString());
                            model.pro_DonateIntegral = Convert.ToDecimal(dr["pro_DonateIntegral"].ToString());
                            model.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                            model.pro_Images = dr["pro_Images"].ToString();
                            model.pro_Original = dr["pro_Original"].ToString();
                            model.pro_Synopsis = dr["pro_Synopsis"].ToString();
                            model.pro_MetaKeywords = dr["pro_MetaKeywords"].ToString();
                            model.pro_MetaDescription = dr["pro_MetaDescription"].ToString();
                            model.pro_MetaTitle = dr["pro_MetaTitle"].ToString();
                            model.pro_Weight = Convert.ToDecimal(dr["pro_Weight"].ToString());
                            model.pro_WeightUnit = Convert.ToInt32(dr["pro_WeightUnit"].ToString());
                            model.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                            model.pro_Unit = dr["pro_Unit"].ToString();
                            model.pro_Alarm = Convert.ToInt32(dr["pro_Alarm"].ToString());
                            model.pro_AuditCount = Convert.ToInt32(dr["pro_AuditCount"].ToString());
                            model.pro_Audit = Convert.ToInt32(dr["pro_Audit"].ToString());
                            model.pro_State = dr["pro_State"].ToString();
                            model.pro_Designation = dr["pro_Designation"].ToString();
                            model.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                            model.pro_RelatingArtID = dr["pro_RelatingArtID"].ToString();
                            model.pro_CreateTime = Convert.ToDateTime(dr["pro_CreateTime"].ToString());
                            model.pro_UpdateTime = Convert.ToDateTime(dr["pro_UpdateTime"].ToString());
                            model.pro_OnClicks = Convert.ToInt32(dr["pro_OnClicks"].ToString());
                            model.pro_IsAllowComment = Convert.ToInt32(dr["pro_IsAllowComment"].ToString());
                            model.pro_SaleNum = Convert.ToInt32(dr["pro_SaleNum"].ToString());
                            model.pro_CostPrice = Convert.ToDecimal(dr["pro_CostPrice"].ToString());
                            model.pro_AutoUp = Convert.ToDateTime(dr["pro_AutoUp"].ToString());
                            model.pro_AutoDown = Convert.ToDateTime(dr["pro_AutoDown"].ToString());
                            model.pro_IsAuto = Convert.ToInt32(dr["pro_IsAuto"].ToString());
                            model.pro_SaleType = Convert.ToInt32(dr["pro_SaleType"].ToString());
                            model.pro_IntegralPrice = Convert.ToDecimal(dr["pro_IntegralPrice"].ToString());
                            model.pro_Area = dr["pro_Area"].ToString();
                            model.pro_PutoutID = Convert.ToInt32(dr["pro_PutoutID"].ToString());
                            model.pro_PutoutType = Convert.ToInt32(dr["pro_PutoutType"].ToString());
                            model.pro_Color = Convert.ToString(dr["pro_color"]);
                            model.pro_ColorImg = Convert.ToString(dr["pro_colorimg"]);
                            model.pro_WashType = Convert.ToString(dr["pro_washtype"]);
                            model.pro_Size = Convert.ToString(dr["pro_size"]);
                            model.pro_IsGift = Convert.ToInt32(dr["pro_isgift"]);
                            model.pro_SizeProperty = Convert.ToString(dr["pro_sizeproperty"]);
                            model.pro_GiftPrice = Convert.ToDecimal(dr["pro_GiftPrice"]);
                            model.IsLack = Convert.ToInt32(dr["pro_isLack"]);
                            model.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"]);
                            model.Pro_isFlush = Convert.ToInt32(dr["pro_isFlush"]);
                            // The per-row check recomputes the CASE choice in C#. Each price is
                            // first converted to a whole number with Convert.ToInt32, and rows
                            // outside the bounds are skipped with continue. In this overload it
                            // repeats the bounds that the SQL terms above already apply.
                            if (price1 > 0 || price2 > 0)
                            {
                                int m = Convert.ToInt32(model.pro_MarketPrice);//市场价格
                                int s = Convert.ToInt32(model.pro_ShopPrice);//商品价格
                                int c = Convert.ToInt32(model.pro_CostPrice);//成本价格
                                int nowp = m != 0 && m < s ? m : ((s <= 0 && c <= 0) ? m : (c > 0 ? c : (s > 0 ? s : m)));
                                if ((price1 > 0 && nowp < price1) || (price2 > 0 && nowp > price2)) continue;
                            }
                            // Each kept row goes through GetProductInfo, which runs its own
                            // queries (class price, comment count and sum, question total, order
                            // sum, gift id) while this reader is still open.
                            list.Add(GetProductInfo(model));

                        }
                        // The reader is closed after the last row. The finally block below also
                        // disposes it, so a conversion error in the middle of a row still releases
                        // it.
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 按参数查询一个产品列表
        /// </summary>
        /// <param name="q_proId">商品所在栏目</param>
        /// <param name="brand">品牌ID</param>
        /// <param name="conditions">查询条件</param>
        /// <param name="keyword">搜索关键词</param>
        /// <param name="key">搜索关键字</param>
        /// <param name="sort">排序条件</param>
        /// <param name="price1">价格区间1</param>
        /// <param name="price2">价格区间2</param>
        /// <returns>返回商品信息列表</returns>
        public List<QuameLor.Model.Product.ProductInfo> GetList
        (
            int q_proId, int brand,
            string conditions, string keyword, string key, int sort, int price1, int price2
        )
        {
            // No page-size rules and no paging here: the whole matching result comes back in one
            // reader, in the order given by the sort code.
            string order = FilterSort(sort);

            List<string> conditionList = new List<string>();
            conditionList.Add(FilterKey(key));
            conditionList.Add(FilterKeyword(keyword));
            conditionList.Add(FilterCondition(conditions));
            conditionList.Add(FilterBrand(brand));
            conditionList.Add(FilterClassAll(q_proId));
            // Builds the same six terms as the paged overload, so the request's "property"
            // parameter also narrows lists loaded for related products and gift packages.
            conditionList.Add(FilterProperty(PageRequest.GetString("property")));
            // No price term goes into this SQL, so price1 and price2 act only in the per-row check
            // below. The callers in this class pass -1 for both, which turns that check off.
            string sql = "select * from mx_product where " + string.Join(" and ", conditionList.ToArray()) + " order by " + order;

            List<ProductInfo> list = new List<ProductInfo>();
            // Runs the statement directly through SQLServerHelper.ExecuteReader. A null reader
            // yields an empty list.
            SqlDataReader dr = SQLServerHelper.ExecuteReader(sql);
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductInfo model = new ProductInfo();

                            model.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                            model.pro_Property = dr["pro_Property"].ToString();
                            model.pro_CID = dr["cid"].ToString();
                            model.pro_BrandID = Convert.ToInt32(dr["pro_BrandID"].ToString());
                            model.pro_Name = dr["pro_Name"].ToString();
                            model.pro_Model = dr["pro_Model"].ToString();
                            model.pro_NO = dr["pro_NO"].ToString();
                            model.pro_KeyWord = dr["pro_KeyWord"].ToString();
                            model.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"].ToString());
                            model.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"].ToString());
                            model.pro_RatingDiscount = dr["pro_RatingDiscount"].ToString();
                            model.pro_EPoints = Convert.ToDecimal(dr["pro_EPoints"].ToString());
                            model.pro_DonateIntegral = Convert.ToDecimal(dr["pro_DonateIntegral"].ToString());
                            model.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                            model.pro_Images = dr["pro_Images"].ToString();
                            model.pro_Original = dr["pro_Original"].ToString();
                            model.pro_Synopsis = dr["pro_Synopsis"].ToString();
                            model.pro_MetaKeywords = dr["pro_MetaKeywords"].ToString();
                            model.pro_MetaDescription = dr["pro_MetaDescription"].ToString();
                            model.pro_MetaTitle = dr["pro_MetaTitle"].ToString();
                            model.pro_Weight = Convert.ToDecimal(dr["pro_Weight"].ToString());
                            model.pro_WeightUnit = Convert.ToInt32(dr["pro_WeightUnit"].ToString());
                            model.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                            model.pro_Unit = dr["pro_Unit"].ToString();
                            model.pro_Alarm = Convert.ToInt32(dr["pro_Alarm"].ToString());
                            model.pro_AuditCount = Convert.ToInt32(dr["pro_AuditCount"].ToString());
                            model.pro_Audit = Convert.ToInt32(dr["pro_Audit"].ToString());
                            model.pro_State = dr["pro_State"].ToString();
                            model.pro_Designation = dr["pro_Designation"].ToString();
                            model.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                            model.pro_RelatingArtID = dr["pro_RelatingArtID"].ToString();
                            model.pro_CreateTime = Convert.ToDateTime(dr["pro_CreateTime"].ToString());
                            model.pro_UpdateTime = Convert.ToDateTime(dr["pro_UpdateTime"].ToString());
                            model.pro_OnClicks = Convert.ToInt32(dr["pro_OnClicks"].ToString());
                            model.pro_IsAllowComment = Convert.ToInt32(dr["pro_IsAllowComment"].ToString());
                            model.pro_SaleNum = Convert.ToInt32(dr["pro_SaleNum"].ToString());
                            model.pro_CostPrice = Convert.ToDecimal(dr["pro_CostPrice"].ToString());
                            model.pro_AutoUp = Convert.ToDateTime(dr["pro_AutoUp"].ToString());
                            model.pro_AutoDown = Convert.ToDateTime(dr["pro_AutoDown"].ToString());
                            model.pro_IsAuto = Convert.ToInt32(dr["pro_IsAuto"].ToString());
                            model.pro_SaleType = Convert.ToInt32(dr["pro_SaleType"].ToString());
                            model.pro_IntegralPrice = Convert.ToDecimal(dr["pro_IntegralPrice"].ToString());
                            model.pro_Area = dr["pro_Area"].ToString();
                            model.pro_PutoutID = Convert.ToInt32(dr["pro_PutoutID"].ToString());
                            model.pro_PutoutType = Convert.ToInt32(dr["pro_PutoutType"].ToString());
                            model.pro_Color = Convert.ToString(dr["pro_color"]);
                            model.pro_ColorImg = Convert.ToString(dr["pro_colorimg"]);
                            model.pro_WashType = Convert.ToString(dr["pro_washtype"]);
                            model.pro_Size = Convert.ToString(dr["pro_size"]);
                            model.pro_IsGift = Convert.ToInt32(dr["pro_isgift"]);
                            model.pro_SizeProperty = Convert.ToString(dr["pro_sizeproperty"]);
                            model.pro_GiftPrice = Convert.ToDecimal(dr["pro_GiftPrice"]);
                            model.IsLack = Convert.ToInt32(dr["pro_isLack"]);
                            model.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"]);
                            model.Pro_isFlush = Convert.ToInt32(dr["pro_isFlush"]);
                            if (price1 > 0 || price2 > 0)
                            {
                                int m = Convert.ToInt32(model.pro_MarketPrice);//市场价格
                                int s = Convert.ToInt32(model.pro_ShopPrice);//商品价格
                                int c = Convert.ToInt32(model.pro_CostPrice);//成本价格
                                // Uses the same price choice as the paged overload. Here it is the
                                // only place where the price range takes effect.
                                int nowp = m != 0 && m < s ? m : ((s <= 0 && c <= 0) ? m : (c > 0 ? c : (s > 0 ? s : m)));
                                if ((price1 > 0 && nowp < price1) || (price2 > 0 && nowp > price2)) continue;
                            }
                            list.Add(GetProductInfo(model));

                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 得到商品关联
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.ProductInfo> GetProductCorrelation(QuameLor.Model.Product.ProductInfo pimodel)
        {
            // pro_RelatingproID must not be null because Trim is called on it; the list loaders
            // fill it with ToString, which gives "" for NULL. A blank list returns an empty result
            // without querying.
            if (string.IsNullOrEmpty(pimodel.pro_RelatingproID.Trim()))
                return new List<QuameLor.Model.Product.ProductInfo>();
            // The trailing comma is trimmed, so "3,7," becomes " pro_ID in (3,7)", which is passed
            // as the raw conditions and comes back from FilterCondition unchanged. Brand 0, an
            // empty key (so pro_Audit=1 applies), sort 0 (pro_ID descending) and prices -1 (no
            // range) complete the call.
            return GetList(0, 0, " pro_ID in (" + pimodel.pro_RelatingproID.TrimEnd(',') + ")", "", "", 0, -1, -1);
        }

        /// <summary>
        /// 得到商品相关套装信息
        /// </summary>
        /// <param name="pimodel"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public Dictionary<string, QuameLor.Model.Product.ProGiftPackage> GetProductGiftPackage(QuameLor.Model.Product.ProductInfo pimodel, ref Dictionary<string, List<QuameLor.Model.Product.ProductInfo>> list)
        {
            SysParameter sy = new SysParameter();
            QuameLor.BLL.Product.ProductInfo pinfo = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.BLL.Product.ProComment pcomment = new QuameLor.BLL.Product.ProComment();
            QuameLor.Model.Product.ProComment pcmodel = new QuameLor.Model.Product.ProComment();
            BLL.Product.ProGiftPackage gpkg = new BLL.Product.ProGiftPackage();
            Dictionary<string, QuameLor.Model.Product.ProGiftPackage> dict = new Dictionary<string, QuameLor.Model.Product.ProGiftPackage>();
            Dictionary<int, int> key = new Dictionary<int, int>();
            StringBuilder sb = new StringBuilder();
            // Uses the same comma-wrapped Groupid match as GetProductInfo, but takes every active
            // package of any type, ordered by Sort, so the numbering within each type follows
            // Sort.
            sb.Append("select id,GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes from mx_giftpackage where (',' + Groupid + ',' LIKE '%," + pimodel.pro_ID + ",%') AND (State = 1) order by Sort asc");
            SqlDataReader dr = SQLServerHelper.ExecuteReader(sb.ToString());
            try
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ProGiftPackage gpkgmodel = new ProGiftPackage();
                        // The typed getters read by ordinal in the order of the select list and
                        // throw on NULL, so every selected column must hold a value.
                        gpkgmodel.id = dr.GetInt32(0);
                        gpkgmodel.GiftName = dr.GetString(1);
                        gpkgmodel.Groupid = dr.GetString(2);
                        gpkgmodel.GiftPrice = dr.GetDecimal(3);
                        gpkgmodel.Price = dr.GetDecimal(4);
                        gpkgmodel.Type = dr.GetInt32(5);
                        gpkgmodel.State = dr.GetInt32(6);
                        gpkgmodel.Sort = dr.GetInt32(7);
                        gpkgmodel.Notes = dr.GetString(8);
                        // The counter for each type starts at 0 on the first package of that type.
                        // Types arriving as 1, 1, 2 give the keys type_1_0, type_1_1 and type_2_0.
                        key[gpkgmodel.Type] = key.ContainsKey(gpkgmodel.Type) ? key[gpkgmodel.Type] + 1 : 0;
                        // The same key is used in both dictionaries, so template code can pair a
                        // package with its product list.
                        dict[("type_" + gpkgmodel.Type + "_" + key[gpkgmodel.Type])] = gpkgmodel;
                        // The package's product list comes from the unpaged GetList, while this
                        // reader is still open. Entries already in list under other keys are kept,
                        // and an entry under the same key is overwritten.
                        list[("type_" + gpkgmodel.Type + "_" + key[gpkgmodel.Type])] = GetList(0, 0, " pro_ID in (" + gpkgmodel.Groupid.TrimEnd(',') + ")", "", "", 0, -1, -1);
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }

            // The packages are returned; their product lists reach the caller through the ref
            // dictionary.
            return dict;
        }

        /// <summary>
        /// 得到购买该商品的客户也购买的其他商品
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.ProductInfo> GetProductBuySame(QuameLor.Model.Product.ProductInfo pimodel)
        {
            SysParameter sy = new SysParameter();
            QuameLor.BLL.Product.ProductInfo pinfo = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.BLL.Product.ProComment pcomment = new QuameLor.BLL.Product.ProComment();
            QuameLor.Model.Product.ProComment pcmodel = new QuameLor.Model.Product.ProComment();
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();

            // Passes the product id, the number 5 and the class text to GetBuySameProduct. When
            // the DataSet has no table, the method returns an empty list.
            DataSet ds = new BLL.Product.ProductInfo().GetBuySameProduct(pimodel.pro_ID,5,pimodel.pro_CID);
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    QuameLor.Model.Product.ProductInfo model = new QuameLor.Model.Product.ProductInfo();
                    model.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                    model.pro_Property = dr["pro_Property"].ToString();
                    model.pro_CID = dr["cid"].ToString();
                    model.pro_BrandID = Convert.ToInt32(dr["pro_BrandID"].ToString());
                    model.pro_Name = dr["pro_Name"].ToString();
                    model.pro_Model = dr["pro_Model"].ToString();
                    model.pro_NO = dr["pro_NO"].ToString();
                    model.pro_KeyWord = dr["pro_KeyWord"].ToString();
                    model.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"].ToString());
                    model.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"].ToString());
                    model.pro_RatingDiscount = dr["pro_RatingDiscount"].ToString();
                    model.pro_EPoints = Convert.ToDecimal(dr["pro_EPoints"].ToString());
                    model.pro_DonateIntegral = Convert.ToDecimal(dr["pro_DonateIntegral"].ToString());
                    model.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                    model.pro_Images = dr["pro_Images"].ToString();
                    model.pro_Original = dr["pro_Original"].ToString();
                    model.pro_Synopsis = dr["pro_Synopsis"].ToString();
                    model.pro_MetaKeywords = dr["pro_MetaKeywords"].ToString();
                    model.pro_MetaDescription = dr["pro_MetaDescription"].ToString();
                    model.pro_MetaTitle = dr["pro_MetaTitle"].ToString();
                    model.pro_Weight = Convert.ToDecimal(dr["pro_Weight"].ToString());
                    model.pro_WeightUnit = Convert.ToInt32(dr["pro_WeightUnit"].ToString());
                    model.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                    model.pro_Unit = dr["pro_Unit"].ToString();
                    model.pro_Alarm = Convert.ToInt32(dr["pro_Alarm"].ToString());
                    model.pro_AuditCount = Convert.ToInt32(dr["pro_AuditCount"].ToString());
                    model.pro_Audit = Convert.ToInt32(dr["pro_Audit"].ToString());
                    model.pro_State = dr["pro_State"].ToString();
                    model.pro_Designation = dr["pro_Designation"].ToString();
                    model.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                    model.pro_RelatingArtID = dr["pro_RelatingArtID"].ToString();
                    model.pro_CreateTime = Convert.ToDateTime(dr["pro_CreateTime"].ToString());
                    model.pro_UpdateTime = Convert.ToDateTime(dr["pro_UpdateTime"].ToString());
                    model.pro_OnClicks = Convert.ToInt32(dr["pro_OnClicks"].ToString());
                    model.pro_IsAllowComment = Convert.ToInt32(dr["pro_IsAllowComment"].ToString());
                    model.pro_SaleNum = Convert.ToInt32(dr["pro_SaleNum"].ToString());
                    model.pro_CostPrice = Convert.ToDecimal(dr["pro_CostPrice"].ToString());
                    model.pro_AutoUp = Convert.ToDateTime(dr["pro_AutoUp"].ToString());
                    model.pro_AutoDown = Convert.ToDateTime(dr["pro_AutoDown"].ToString());
                    model.pro_IsAuto = Convert.ToInt32(dr["pro_IsAuto"].ToString());
                    model.pro_SaleType = Convert.ToInt32(dr["pro_SaleType"].ToString());
                    model.pro_IntegralPrice = Convert.ToDecimal(dr["pro_IntegralPrice"].ToString());
                    model.pro_Area = dr["pro_Area"].ToString();
                    model.pro_PutoutID = Convert.ToInt32(dr["pro_PutoutID"].ToString());
                    model.pro_PutoutType = Convert.ToInt32(dr["pro_PutoutType"].ToString());
                    model.pro_Color = Convert.ToString(dr["pro_color"]);
                    model.pro_ColorImg = Convert.ToString(dr["pro_colorimg"]);
                    model.pro_WashType = Convert.ToString(dr["pro_washtype"]);
                    model.pro_Size = Convert.ToString(dr["pro_size"]);
                    model.pro_IsGift = Convert.ToInt32(dr["pro_isgift"]);
                    model.pro_SizeProperty = Convert.ToString(dr["pro_sizeproperty"]);
                    model.pro_GiftPrice = Convert.ToDecimal(dr["pro_GiftPrice"]);
                    model.IsLack = Convert.ToInt32(dr["pro_isLack"]);
                    model.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"]);
                    model.Pro_isFlush = Convert.ToInt32(dr["pro_isFlush"]);

                    // Rows are mapped as in GetList, with no price filter, and each one is
                    // enriched through GetProductInfo.
                    list.Add(GetProductInfo(model));
                }
            }

            return list;
        }

        /// <summary>
        /// 读取cookies中浏览过的商品信息
        /// </summary>
        /// <param name="cookieStartsWith">Cookie key开头</param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.ProductInfo> GetProductCookies(string cookieStartsWith)
        {
            // The cookie name is the prefix encrypted with DEncryptHelper.Encrypt, and
            // AddProductCookies derives its cookie name the same way. Reading finds what writing
            // stored only if both use the same prefix and Encrypt gives the same output for the
            // same input.
            string cookiePreKey = "quamelor";
            if (string.IsNullOrEmpty(cookieStartsWith))
                cookieStartsWith = "quamelor_productinfobyidbrow";
            cookieStartsWith = DEncryptHelper.Encrypt(cookieStartsWith, cookiePreKey);

            HttpCookieCollection coll = HttpContext.Current.Request.Cookies;
            int cookieCount = coll.Count;

            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            // Every request cookie whose name starts with the derived name is read. Its value, the
            // comma-separated id list kept by AddProductCookies, is passed to
            // GetProductInfoByIdBrow, and the products from all matching cookies are appended in
            // cookie order.
            for (int i = 0; i < cookieCount; i++)
            {
                HttpCookie cookie = coll[i];
                if (cookie.Name.StartsWith(cookieStartsWith))
                {
                    List<QuameLor.Model.Product.ProductInfo> panswerlist = new QuameLor.BLL.Product.ProductInfo().GetProductInfoByIdBrow(cookie.Value.ToString());
                    if (panswerlist.Count > 0)
                    {
                        foreach (QuameLor.Model.Product.ProductInfo item in panswerlist)
                        {
                            list.Add(item);
                        }

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 追加商品信息到cookies
        /// </summary>
        /// <param name="cookieStartsWith">Cookie key开头</param>
        /// <param name="pimodel">商品信息</param>
        public void AddProductCookies(string cookieStartsWith, QuameLor.Model.Product.ProductInfo pimodel)
        {
            string cookiePreKey = "quamelor";
            if (string.IsNullOrEmpty(cookieStartsWith))
                cookieStartsWith = "quamelor_productinfobyidbrow";
            cookieStartsWith = DEncryptHelper.Encrypt(cookieStartsWith, cookiePreKey);
            // Looks up the exact derived name. A missing cookie starts a new history; an existing
            // one has the id appended.
            HttpCookie brow = HttpContext.Current.Request.Cookies[cookieStartsWith];//维护已浏览过的商品的cookies
            if (brow == null)
            {
                // A new cookie holds only the current id and expires seven days from now.
                brow = new HttpCookie(cookieStartsWith);
                brow.Value = pimodel.pro_ID.ToString();
                brow.Expires = System.DateTime.Now.AddDays(7);
            }
            else
            {
                // Wrapping both the value and the id in commas stops duplicates without matching
                // partial ids. Value "3,15" with id 5 becomes "3,15,5"; id 15 leaves it unchanged.
                // Ids stay in the order of first visit.
                if (!("," + brow.Value + ",").Contains("," + pimodel.pro_ID.ToString() + ","))
                {
                    brow.Value = brow.Value + "," + pimodel.pro_ID.ToString();
                }
            }
            // The cookie domain is set to the request host, and the cookie is then appended to the
            // response so the browser stores the updated value.
            brow.Domain = HttpContext.Current.Request.Url.Host;
            HttpContext.Current.Response.AppendCookie(brow);
        }

        /// <summary>
        /// 获取商品咨询的列表数据
        /// </summary>
        /// <param name="pro_ID">商品ID</param>
        /// <param name="pager">分页信息</param>
        /// <returns></returns>
        public List<ProAskReply> GetProductAskReply(int pro_ID, ref DataByPage pager)
        {
            // Loads the product's active (State=1) questions through the BLL. The caller's page
            // size is copied over, and the page index is clamped to 0 or above.
            DataByPage all = new QuameLor.BLL.Product.ProAskReply().GetList(" State=1 and ProId =" + pro_ID.ToString());
            all.PageSize = pager.PageSize;
            all.PageIndex = Math.Max(0, pager.PageIndex);
            // The caller's pager is replaced by the loaded one, so after the call it carries the
            // record count and paging state of this query. GetProductInfo depends on this to read
            // the question total.
            pager = all;
            List<ProAskReply> list = new List<ProAskReply>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProAskReply model = new ProAskReply();
                            model.askId = Convert.ToInt32(dr["askId"].ToString());
                            model.Title = dr["Title"].ToString();
                            model.Body = dr["Body"].ToString();
                            model.CreateDate = Convert.ToDateTime(dr["CreateDate"].ToString());
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.uId = Convert.ToInt32(dr["uId"].ToString());
                            model.userId = dr["userId"].ToString();
                            model.State = Convert.ToInt32(dr["State"].ToString());
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取商品相册列表
        /// </summary>
        /// <param name="pager">分页信息</param>
        /// <returns></returns>
        public List<ProductAlbum> GetProductIndexAlbum(ref DataByPage pager)
        {
            // pager.Sql is used as the where condition together with the caller's page size and
            // OrderBy. The index is clamped to 0 or above, and the caller's pager is then replaced
            // by the loaded one.
            DataByPage all = new ProIndexAlbum().GetListByWhereAndOrder(pager.Sql, pager.PageSize, pager.OrderBy);
            all.PageIndex = Math.Max(0, pager.PageIndex);
            pager = all;
            List<ProductAlbum> list = new List<ProductAlbum>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductAlbum model = new ProductAlbum();
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.Name = dr["albumname"].ToString();
                            model.ThumbnailAddress = dr["firstpic"].ToString();
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取商品相册图片列表
        /// </summary>
        /// <param name="pro_ID">商品ID</param>
        /// <returns></returns>
        public List<ProductAlbum> GetProductAlbumList(int pro_ID)
        {
            // Loads every album picture of the product as a DataTable and maps each row. There is
            // no paging, and the picture order is the order of the table.
            DataTable dt = new BLL.Product.ProductAlbum().GetProAlbumAll(pro_ID);
            List<ProductAlbum> list = new List<ProductAlbum>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                ProductAlbum model = new ProductAlbum();
                model.ID = Convert.ToInt32(dr["id"].ToString());
                model.Productid = Convert.ToInt32(dr["productid"].ToString());
                model.Description = dr["descriptoin"].ToString();
                model.OriginalAddress = dr["originaladdress"].ToString();
                model.ThumbnailAddress = dr["thumbnailaddress"].ToString();
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 取自定义的digg图
        /// </summary>
        /// <param name="pagesize">文章记录数</param>
        /// <param name="where">条件</param>
        /// <param name="order">排序条件</param>
        /// <returns></returns>
        public List<ProductAlbum> GetProductIndexAlbum(int pagesize, ref string where, string order)
        {
            List<ProductAlbum> list = new List<ProductAlbum>();
            // where is both input and output: it goes in as the condition and comes back holding
            // the loaded pager's PageToolBar, so callers must not reuse it as a filter afterwards.
            DataByPage all = new ProIndexAlbum().GetListByWhereAndOrder(where, pagesize, order);
            where = all.PageToolBar;
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductAlbum model = new ProductAlbum();
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.Name = dr["albumname"].ToString();
                            model.ThumbnailAddress = dr["firstpic"].ToString();
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 取公司案例轮显示翻图
        /// </summary>
        /// <param name="pagesize">文章记录数</param>
        /// <param name="where">条件</param>
        /// <param name="order">排序条件</param>
        /// <returns></returns>
        public List<ProductAlbum> GetProductIndexPhoto(int pagesize, ref string where, string order)
        {
            List<ProductAlbum> list = new List<ProductAlbum>();
            // Uses the same in-and-out pattern for where as GetProductIndexAlbum, against the
            // photo table.
            DataByPage all = new ProductIndexPhoto().GetListByWhereAndOrder(where, pagesize, order);
            where = all.PageToolBar;
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductAlbum model = new ProductAlbum();
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.Name = dr["name"].ToString();
                            model.ThumbnailAddress = dr["picurl"].ToString();
                            // picurl goes into ThumbnailAddress and linkurl into OriginalAddress,
                            // so template code reads the link from OriginalAddress.
                            model.OriginalAddress = dr["linkurl"].ToString();
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 得到商品相关属性
        /// </summary>
        /// <returns></returns>
        public List<productproperty> GetProductPropertyList(ProductInfo pimodel)
        {
            List<productproperty> list = new List<productproperty>();
            List<int> idlist = new List<int>();//存放所有父级栏目Id
            StringBuilder sb = new StringBuilder();
            // Collects the class chain from the product's own class up to the root; pro_CID must
            // parse as a single integer. Because the child comes first, a field defined on the
            // product's own class takes precedence over a parent's field of the same name.
            FindClassAndParents(int.Parse(pimodel.pro_CID), ref idlist);//根据当前实例进行递归查询
            foreach (int id in idlist)
            {
                DataTable dtproduct = new BLL.Product.ProductPropery().GetProperty(id.ToString());//需要匹配言的商品参数

                // pro_Property entries are separated by '|' and have the form "propertyId,value".
                // A trailing '|' is trimmed first so that no empty last entry remains.
                string[] PropertyIdArr = pimodel.pro_Property.TrimEnd('|').Split('|');//存放其相关属性选中的条目
                // pro_SizeProperty entries are also separated by '|', and each entry starts with
                // the size followed by a comma.
                string[] PropertySizeIdArr = pimodel.pro_SizeProperty.TrimEnd('|').Split('|');
                for (int j = 0; j < dtproduct.Rows.Count; j++)
                {
                    DataRow dr = dtproduct.Rows[j];
                    //若包含了该属性字段后就跳出本次循环，避免重复录入属性
                    if (sb.ToString().Contains(dr["filed"].ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        // sb concatenates every field name taken so far. The test above is a
                        // substring search over that text, so a later field is skipped when its
                        // name appears anywhere inside it, not only as a whole name.
                        sb.Append(dr["filed"].ToString());//累加
                        productproperty prtmodel = new productproperty();
                        prtmodel.ID = Convert.ToInt32(dr["id"].ToString());
                        prtmodel.CID = dr["cid"].ToString();
                        prtmodel.Filed = dr["filed"].ToString();
                        // The newline-separated option list becomes comma-separated text. Trim
                        // first removes leading and trailing line breaks, and "S\r\nM\r\n\r\nL"
                        // becomes "S,M,,L".
                        prtmodel.Datavalue = dr["datavalue"].ToString().Trim().Replace("\r\n", ",");//给参数值datavalue进行赋值
                        prtmodel.Type = Convert.ToInt32(dr["type"].ToString());
                        prtmodel.IsRequire = Convert.ToInt32(dr["isrequire"].ToString());
                        prtmodel.Sort = Convert.ToInt32(dr["sort"].ToString());
                        prtmodel.State = Convert.ToInt32(dr["state"].ToString());
                        string havadv = string.Empty;//已选择的属性值

                        //后台添加商品的时候，尺寸参数应该避免重复，前台就不应该出现重复的属性的


                        List<string> psValue = new List<string>();
                        foreach (String s in prtmodel.Datavalue.Split(','))//分解数值
                        {
                            //防止没填写数据数组赋值出现空所以添加if判断
                            if (string.IsNullOrEmpty(s.Trim())) continue;
                            psValue.Add(s);
                        }

                        // Blank options are dropped before rejoining, so "S,M,,L" becomes "S,M,L".
                        // psValue keeps the same options for the size match below.
                        prtmodel.Datavalue = string.Join(",", psValue.ToArray());

                        // Fields whose name contains 尺码 take their selected values from
                        // pro_SizeProperty; every other field takes its selection from
                        // pro_Property.
                        if (prtmodel.Filed.Contains("尺码"))
                        {
                            //首先过滤掉已经不存在的属性
                            string hasadvvalues = string.Empty;
                            string[] thePropertySizeIdArr = null;

                            foreach (string tem in PropertySizeIdArr)
                            {
                                string dz = tem;
                                thePropertySizeIdArr = dz.Split(',');

                                // Keeps the first part of each size entry when it is one of the
                                // options. With pro_SizeProperty "M,10|L,5|M,3|XL,0" and options
                                // S,M,L, the result is "M,L": the second M is already present, and
                                // XL is not an option.
                                if (thePropertySizeIdArr.Length > 0 && psValue.IndexOf(thePropertySizeIdArr[0]) != -1)
                                {
                                    // The duplicate check is a substring test on the collected
                                    // text, so with options XL and L, an L that follows an XL is
                                    // treated as already present.
                                    if (!hasadvvalues.Contains(thePropertySizeIdArr[0])) hasadvvalues = hasadvvalues + thePropertySizeIdArr[0] + ",";
                                }

                            }

                            havadv = hasadvvalues.TrimEnd(',');
                        }
                        else
                        {
                            //try{}，与其说是捕捉错误，不如说是绕过错误
                            //将某个商品参数id与品牌参数type进行匹配，查找结果应只有一个
                            try
                            {
                                // For other fields the selection is the text after the first comma
                                // of the entry that starts with "<id>,". If several entries match,
                                // the last one wins. pro_Property "7,Cotton|9,Red" with id 9 gives
                                // "Red"; the comma in the prefix keeps id 9 from matching
                                // "19,Blue".
                                foreach (string item in PropertyIdArr)
                                {
                                    if (!string.IsNullOrEmpty(item.Trim()) && item.StartsWith(prtmodel.ID.ToString() + ","))
                                    {
                                        havadv = item.Substring(item.IndexOf(',') + 1);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Datavalue finally packs options and selection around one '|', for
                        // example "S,M,L|M,L", or "S,M,L|" when nothing is selected. Readers split
                        // on that '|'.
                        prtmodel.Datavalue = prtmodel.Datavalue + "|" + havadv;////串联参数值
                        list.Add(prtmodel);

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 得到商品相关属性
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public List<productproperty> GetProductPropertyList(Productclass pimodel)
        {
            List<productproperty> list = new List<productproperty>();
            List<int> idlist = new List<int>();
            StringBuilder sb = new StringBuilder();
            // Walks the chain from the class itself. With no product there is no selection part,
            // and blank options are not removed: Datavalue keeps the raw newline-to-comma text, so
            // consecutive line breaks leave empty entries.
            FindClassAndParents(int.Parse(pimodel.ID.ToString()), ref idlist);
            foreach (int id in idlist)
            {
                DataTable dtproduct = new BLL.Product.ProductPropery().GetProperty(id.ToString());
                for (int j = 0; j < dtproduct.Rows.Count; j++)
                {
                    DataRow dr = dtproduct.Rows[j];
                    if (sb.ToString().Contains(dr["filed"].ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        sb.Append(dr["filed"].ToString());
                        productproperty prtmodel = new productproperty();
                        prtmodel.ID = Convert.ToInt32(dr["id"].ToString());
                        prtmodel.CID = dr["cid"].ToString();
                        prtmodel.Filed = dr["filed"].ToString();
                        prtmodel.Datavalue = dr["datavalue"].ToString().Trim().Replace("\r\n", ",");
                        prtmodel.Type = Convert.ToInt32(dr["type"].ToString());
                        prtmodel.IsRequire = Convert.ToInt32(dr["isrequire"].ToString());
                        prtmodel.Sort = Convert.ToInt32(dr["sort"].ToString());
                        prtmodel.State = Convert.ToInt32(dr["state"].ToString());
                        list.Add(prtmodel);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 得到商品相关套装尺码
        /// </summary>
        /// <returns></returns>
        public List<ProSizeProperty> GetProductProSizePropertyList(ProductInfo pimodel)
        {
            List<ProSizeProperty> list = new List<ProSizeProperty>();
            List<int> idlist = new List<int>();
            StringBuilder sb = new StringBuilder();
            FindClassAndParents(int.Parse(pimodel.pro_CID), ref idlist);
            foreach (int id in idlist)
            {
                // Size definitions come per class in the chain, filtered by "cid=" plus the id. A
                // name already found in a child is skipped by the same substring test, and the
                // returned items are added to the list as GetAll gave them.
                List<ProSizeProperty> dtproduct = new BLL.Product.ProSizeProperty().GetAll("cid=" + id);
                for (int j = 0; j < dtproduct.Count; j++)
                {
                    ProSizeProperty prtmodel = dtproduct[j];
                    if (sb.ToString().Contains(prtmodel.Name))
                    {
                        continue;
                    }
                    else
                    {
                        sb.Append(prtmodel.Name);

                        list.Add(prtmodel);

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 得到商品相关套装尺码
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public List<ProSizeProperty> GetProductProSizePropertyList(Productclass pimodel)
        {
            List<ProSizeProperty> list = new List<ProSizeProperty>();
            List<int> idlist = new List<int>();
            StringBuilder sb = new StringBuilder();
            // Same size collection as the ProductInfo overload, starting from the given class
            // instead of a product's class.
            FindClassAndParents(int.Parse(pimodel.ID.ToString()), ref idlist);
            foreach (int id in idlist)
            {
                List<ProSizeProperty> dtproduct = new BLL.Product.ProSizeProperty().GetAll("cid=" + id);
                for (int j = 0; j < dtproduct.Count; j++)
                {
                    ProSizeProperty prtmodel = dtproduct[j];
                    if (sb.ToString().Contains(prtmodel.Name))
                    {
                        continue;
                    }
                    else
                    {
                        sb.Append(prtmodel.Name);
                        list.Add(prtmodel);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 得到商品相关文章
        /// </summary>
        /// <returns></returns>
        public List<Model.SystemInfo.Article> GetProductCorrelationArticleList(ProductInfo pimodel)
        {
            // The leading 0 keeps the IN list non-empty. An empty pro_RelatingArtID gives "Id in
            // (0)", and ",3,4" gives "Id in (0,3,4)". The fragment starts with " and " as this
            // GetList call receives it.
            DataByPage all = new BLL.SystemInfo.Article().GetList(" and Id in (0" + pimodel.pro_RelatingArtID + ")");
            List<Model.SystemInfo.Article> list = new List<Model.SystemInfo.Article>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            Model.SystemInfo.Article model = new Model.SystemInfo.Article();
                            model.Id = Convert.ToInt32(dr["Id"].ToString());
                            model.Channel = dr["Title"].ToString();
                            model.Title = dr["Title"].ToString();
                            model.SubTitle = dr["SubTitle"].ToString();
                            model.KeyWord = dr["KeyWord"].ToString();
                            model.CopyFrom = dr["CopyFrom"].ToString();
                            model.LinkUrl = dr["LinkUrl"].ToString();
                            model.Author = dr["Author"].ToString();
                            model.Users = dr["Users"].ToString();
                            model.Editor = dr["Editor"].ToString();
                            model.Hits = Convert.ToInt32(dr["Hits"].ToString());
                            model.Introduction = dr["Introduction"].ToString();
                            model.CreateTime = Convert.ToDateTime(dr["CreateTime"].ToString());
                            model.UpdateTime = Convert.ToDateTime(dr["UpdateTime"].ToString());
                            // ToString on a bit column gives "True" or "False", which
                            // Convert.ToBoolean parses. A NULL gives "" and throws.
                            model.IsTop = Convert.ToBoolean(dr["IsTop"].ToString());
                            model.IsElite = Convert.ToBoolean(dr["IsElite"].ToString());
                            model.IsPic = Convert.ToBoolean(dr["IsPic"].ToString());
                            model.IsPageType = Convert.ToBoolean(dr["IsPageType"].ToString());
                            model.State = Convert.ToInt32(dr["State"].ToString());
                            model.Area = dr["Area"].ToString();
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取商品咨询的列表数据
        /// </summary>
        /// <param name="pimodel">商品信息</param>
        /// <param name="pagesize">每页记录数</param>
        /// <returns></returns>
        public List<ProAskReply> GetProductAskReply(ProductInfo pimodel, int pagesize)
        {
            // Reads from ProductAsk rather than the ProAskReply source used by the other overload.
            // The page size is set on the returned pager, and no page index or paging state goes
            // back to the caller.
            DataByPage all = new BLL.Product.ProductAsk().GetList(" 1=1 and State=1 and ProId =" + pimodel.pro_ID.ToString());
            all.PageSize = pagesize;
            List<ProAskReply> list = new List<ProAskReply>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProAskReply model = new ProAskReply();
                            model.askId = Convert.ToInt32(dr["askId"].ToString());
                            model.Title = dr["Title"].ToString();
                            model.Body = dr["Body"].ToString();
                            model.CreateDate = Convert.ToDateTime(dr["CreateDate"].ToString());
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.uId = Convert.ToInt32(dr["uId"].ToString());
                            model.userId = dr["userId"].ToString();
                            model.State = Convert.ToInt32(dr["State"].ToString());
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取商品评论的列表数据
        /// </summary>
        /// <param name="pimodel">商品信息</param>
        /// <param name="pager">分页信息</param>
        /// <returns></returns>
        public List<ProComment> GetProductComment(ProductInfo pimodel, ref DataByPage pager)
        {
            BLL.Product.ProComment comment = new BLL.Product.ProComment();
            // pager.Sql is appended right after the product id, so it must be empty or begin with
            // " and ". The caller's pager is then replaced by the loaded one.
            DataByPage all = comment.GetListByWhereAndOrder(" State=1 and pid =" + pimodel.pro_ID.ToString() + pager.Sql, pager.PageSize, pager.OrderBy);
            pager = all;
            List<ProComment> list = new List<ProComment>();
            string sizes = null; // 偏小、合适、偏大所占的百分比，每个商品只算一次
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProComment model = new ProComment();
                            model.aboutsize = Convert.ToInt32(dr["aboutsize"].ToString());
                            model.body = dr["body"].ToString();
                            model.compex = Convert.ToInt32(dr["compex"].ToString());
                            model.cosy = Convert.ToInt32(dr["cosy"].ToString());
                            model.createdate = Convert.ToDateTime(dr["createdate"].ToString());
                            model.ID = Convert.ToInt32(dr["id"].ToString());
                            model.isindex = Convert.ToInt32(dr["isindex"].ToString());
                            model.outward = Convert.ToInt32(dr["outward"].ToString());
                            model.pid = Convert.ToInt32(dr["pid"].ToString());
                            model.state = Convert.ToInt32(dr["state"].ToString());
                            model.title = dr["title"].ToString();
                            model.uid = Convert.ToInt32(dr["uid"].ToString());
                            model.userid = dr["userid"].ToString();
                            // The size percentages are computed on the first row only, and the
                            // same string goes onto every comment. Each aboutsize level's count is
                            // divided by the total and multiplied by 100, then rounded by
                            // Convert.ToInt32. Ten comments at levels 1, 2, 3 counted 2, 7, 1 give
                            // "20,70,10", and one of each out of 3 gives "33,33,33". The order in
                            // the string is level 1, 2, 3.
                            if (sizes == null)
                            {
                                decimal count = Convert.ToDecimal(comment.GetCounyByPid(pimodel.pro_ID));
                                int s5 = Convert.ToInt32((Convert.ToDecimal(comment.GetCountByLevel(pimodel.pro_ID, 3, "aboutsize")) / count) * 100);
                                int s4 = Convert.ToInt32((Convert.ToDecimal(comment.GetCountByLevel(pimodel.pro_ID, 2, "aboutsize")) / count) * 100);
                                int s3 = Convert.ToInt32((Convert.ToDecimal(comment.GetCountByLevel(pimodel.pro_ID, 1, "aboutsize")) / count) * 100);
                                sizes = s3 + "," + s4 + "," + s5;
                            }
                            model.CustomData = sizes;
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 获取商品竞拍信息
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public QuameLor.Model.Product.ProductAuction GetProductAuction(QuameLor.Model.Product.ProductInfo pimodel)
        {
            // Returns null when the product has no auction record. Otherwise Price is replaced by
            // the highest bid price whenever maxValues returns a non-empty string; a product
            // without bids keeps its starting price.
            QuameLor.Model.Product.ProductAuction model = new QuameLor.BLL.Product.ProductAuction().GetModelProductID(pimodel.pro_ID);
            if (model != null)
            {
                //此处对起拍价需要获得最高投标价产生的价格给与替换显示
                string maxPrice = new QuameLor.BLL.Product.Product_Auction_Bid().maxValues("price", pimodel.pro_ID.ToString());
                if (!string.IsNullOrEmpty(maxPrice)) model.Price = Convert.ToDecimal(maxPrice);
            }
            return model;
        }

        /// <summary>
        /// 获取商品积分换购信息
        /// </summary>
        /// <param name="pimodel"></param>
        /// <returns></returns>
        public QuameLor.Model.Product.Product_IntegratePurchas GetProductIntegratePurchas(QuameLor.Model.Product.ProductInfo pimodel)
        {
            // Passes the BLL result through unchanged, without further lookups.
            QuameLor.Model.Product.Product_IntegratePurchas model = new QuameLor.BLL.Product.Product_IntegratePurchas().GetModelProductID(pimodel.pro_ID);
            return model;
        }
        /// <summary>
        /// 查询产品品牌
        /// </summary>
        /// <returns></returns>
        public List<ProductBrand> GetProductBrandList()
        {
            BLL.Product.ProductBrand pb = new BLL.Product.ProductBrand();
            // Loads every brand through GetList with no arguments. bid, sort and isrecommend are
            // parsed with int.Parse, so they must hold integer text.
            DataByPage all = pb.GetList();
            List<ProductBrand> list = new List<ProductBrand>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductBrand model = new ProductBrand();
                            model.ID = int.Parse(dr["bid"].ToString());
                            model.Name = dr["name"].ToString();
                            model.CID = dr["cid"].ToString();
                            model.Sort = int.Parse(dr["sort"].ToString());
                            model.Description = dr["description"].ToString();
                            model.Attirbute = dr["attirbute"].ToString();
                            model.Images = dr["image"].ToString();
                            model.Isrecommend = int.Parse(dr["isrecommend"].ToString());
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;

        }

        /// <summary>
        /// 查询产品品牌
        /// </summary>
        /// <param name="q_proId">商品所在栏目</param>
        /// <returns></returns>
        public List<ProductBrand> GetProductBrandList(int q_proId)
        {
            BLL.Product.ProductBrand pb = new BLL.Product.ProductBrand();
            // Loads the brands linked to the class id, passed as text to GetBrandList, and maps
            // them like the other brand lists.
            DataTable brandList = pb.GetBrandList(q_proId.ToString());
            List<ProductBrand> list = new List<ProductBrand>();
            for (int i = 0; i < brandList.Rows.Count; i++)
            {
                DataRow dr = brandList.Rows[i];
                ProductBrand model = new ProductBrand();
                model.ID = int.Parse(dr["bid"].ToString());
                model.Name = dr["name"].ToString();
                model.CID = dr["cid"].ToString();
                model.Sort = int.Parse(dr["sort"].ToString());
                model.Description = dr["description"].ToString();
                model.Attirbute = dr["attirbute"].ToString();
                model.Images = dr["image"].ToString();
                model.Isrecommend = int.Parse(dr["isrecommend"].ToString());
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 查询产品品牌
        /// </summary>
        /// <param name="q_proId">商品所在栏目</param>
        /// <param name="includeChildClass">是否包含商品所在栏目的下级栏目</param>
        /// <returns></returns>
        public List<ProductBrand> GetProductBrandList(int q_proId, bool includeChildClass)
        {
            string where = string.Empty;
            // The class filter is used only when asked for and when the class exists. It then
            // gives " and (cid in ...)" over the class, its children and its grandchildren,
            // without cid_other; otherwise where stays empty and brands are not narrowed by class.
            if (includeChildClass && new BLL.Product.Productclass().GetModelID(q_proId) != null)
            {
                where = " and " + FilterClass(q_proId);
            }

            BLL.Product.ProductBrand pb = new BLL.Product.ProductBrand();

            // The brands are sorted ascending by sort, with RecordCount and the optional class
            // condition passed to GetList.
            DataByPage all = pb.GetList(" sort asc ", RecordCount, where);
            List<ProductBrand> list = new List<ProductBrand>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductBrand model = new ProductBrand();
                            model.ID = int.Parse(dr["bid"].ToString());
                            model.Name = dr["name"].ToString();
                            model.CID = dr["cid"].ToString();
                            model.Sort = int.Parse(dr["sort"].ToString());
                            model.Description = dr["description"].ToString();
                            model.Attirbute = dr["attirbute"].ToString();
                            model.Images = dr["image"].ToString();
                            model.Isrecommend = int.Parse(dr["isrecommend"].ToString());
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 查询产品品牌
        /// </summary>
        /// <param name="conditions">查询条件</param>
        /// <returns>返回该分类同级的品牌列表</returns>
        public List<ProductBrand> GetProductBrandList(string conditions)
        {
            BLL.Product.ProductBrand pb = new BLL.Product.ProductBrand();

            // " and " is put in front of conditions, so conditions must be a complete, non-empty
            // SQL condition.
            DataByPage all = pb.GetList(" sort asc ", RecordCount, " and " + conditions);
            List<ProductBrand> list = new List<ProductBrand>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            ProductBrand model = new ProductBrand();
                            model.ID = int.Parse(dr["bid"].ToString());
                            model.Name = dr["name"].ToString();
                            model.CID = dr["cid"].ToString();
                            model.Sort = int.Parse(dr["sort"].ToString());
                            model.Description = dr["description"].ToString();
                            model.Attirbute = dr["attirbute"].ToString();
                            model.Images = dr["image"].ToString();
                            model.Isrecommend = int.Parse(dr["isrecommend"].ToString());
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 查询产品订单
        /// </summary>
        /// <returns></returns>
        public List<QuameLor.Model.Order.Orders> GetProductOrders(int q_proId)
        {
            Orders order = new Orders();
            OrderProduct op = new OrderProduct();

            // Loads the order lines of the product and turns each line into its full order.
            DataByPage all = op.GetListByPage(" and ProId=" + q_proId.ToString());
            List<QuameLor.Model.Order.Orders> list = new List<QuameLor.Model.Order.Orders>();
            SqlDataReader dr = all.DataReader;
            try
            {
                if (dr != null)
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            QuameLor.Model.Order.Orders model = new QuameLor.Model.Order.Orders();
                            // The (int) cast needs OrderId to come back as an int; each line runs
                            // one extra query through GetModel.
                            model = order.GetModel((int)dr["OrderId"]);
                            // CustomData holds "ProId|ProName|ProNum" for the line, for example
                            // "12|Boot|2".
                            model.CustomData = dr["ProId"].ToString() + "|" + dr["ProName"].ToString() + "|" + dr["ProNum"].ToString();
                            list.Add(model);
                        }
                        dr.Close();
                    }
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 商品分类数据处理
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="channelCount">默认取输出数据个数</param>
        public void ProductClassListDataGet(int channelCount, string @where)
        {
            // {0} becomes "top n" when channelCount is positive and is left empty otherwise; {1}
            // is the where text as given. The limit applies to all levels together in sort order,
            // so it can cut off deeper classes.
            string strSql = "select {0} cid,fatherid,name,parentpath from mx_productclass where {1} order by sort asc";
            SqlConnection conn = SQLServerHelper.Connection;
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(string.Format(strSql, channelCount > 0 ? "top " + channelCount : "", @where), conn);
                DataSet ds = new DataSet();
                sda.Fill(ds);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    List<Productclass> level1 = new List<Productclass>();
                    List<Productclass> level2 = new List<Productclass>();
                    List<Productclass> level3 = new List<Productclass>();
                    List<Productclass> level4 = new List<Productclass>();

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        Productclass model = GetProductClass(row);
                        // Depth is the number of comma-separated parts in parentpath: one part is
                        // level 1 and four parts are level 4. Deeper classes are left out of every
                        // dictionary.
                        string[] levelList = model.Parentpath.Split(',');
                        if (levelList.Length == 1)
                            level1.Add(model);
                        else if (levelList.Length == 2)
                            level2.Add(model);
                        else if (levelList.Length == 3)
                            level3.Add(model);
                        else if (levelList.Length == 4)
                            level4.Add(model);
                    }
                    ds.Dispose();

                    // The flat lists per level are stored under "level1" to "level4". The
                    // dictionaries are never cleared, so keys from an earlier call on the same
                    // instance stay unless this call rewrites them. With no rows at all, nothing
                    // is written.
                    ProductClassListDatas["level1"] = level1;
                    ProductClassListDatas["level2"] = level2;
                    ProductClassListDatas["level3"] = level3;
                    ProductClassListDatas["level4"] = level4;
                    // Position keys count from 1 in sort order: top classes get "1", "2", and so
                    // on, and children get keys like "1_2", "1_2_3" and "1_2_3_4". Example: the
                    // first child of the second top class is at ProductClassListData["2_1"] and in
                    // ProductClassListDatas["2_level2"].
                    int l1 = 1;
                    foreach (Productclass pc_l1 in level1)
                    {
                        // Each class is also stored under "id_<cid>", so template code can reach
                        // it either by position or by id.
                        ProductClassListData[l1.ToString()] = ProductClassListData["id_" + pc_l1.ID] = pc_l1;
                        // Properties are stored under the same position key and under "cid_<cid>".
                        // Each class runs GetProductPropertyList, which walks its own chain with
                        // FindClassAndParents and queries the definitions of every ancestor.
                        ProductPropertyListDatas[l1.ToString()] = ProductPropertyListDatas["cid_" + pc_l1.ID] = GetProductPropertyList(pc_l1);

                        int l2 = 1;
                        List<Productclass> level2s = new List<Productclass>();
                        foreach (Productclass pc_l2 in level2)
                        {
                            // Children are matched on Fatherid against a loaded parent. A class
                            // whose father was not loaded, because of the where text or the top
                            // limit, appears only in its flat level list.
                            if (pc_l2.Fatherid == pc_l1.ID)
                            {
                                ProductClassListData[l1 + "_" + l2] = ProductClassListData["id_" + pc_l2.ID] = pc_l2;
                                ProductPropertyListDatas[l1 + "_" + l2] = ProductPropertyListDatas["cid_" + pc_l2.ID] = GetProductPropertyList(pc_l2);
                                int l3 = 1;
                                List<Productclass> level3s = new List<Productclass>();
                                foreach (Productclass pc_l3 in level3)
                                {
                                    if (pc_l3.Fatherid == pc_l2.ID)
                                    {
                                        ProductClassListData[l1 + "_" + l2 + "_" + l3] = ProductClassListData["id_" + pc_l3.ID] = pc_l3;
                                        ProductPropertyListDatas[l1 + "_" + l2 + "_" + l3] = ProductPropertyListDatas["cid_" + pc_l3.ID] = GetProductPropertyList(pc_l3);

                                        int l4 = 1;
                                        List<Productclass> level4s = new List<Productclass>();
                                        foreach (Productclass pc_l4 in level4)
                                        {
                                            if (pc_l4.Fatherid == pc_l3.ID)
                                            {
                                                ProductClassListData[l1 + "_" + l2 + "_" + l3 + "_" + l4] = ProductClassListData["id_" + pc_l4.ID] = pc_l4;
                                                ProductPropertyListDatas[l1 + "_" + l2 + "_" + l3 + "_" + l4] = ProductPropertyListDatas["cid_" + pc_l4.ID] = GetProductPropertyList(pc_l4);

                                                l4++;
                                                level4s.Add(pc_l4);
                                            }
                                        }
                                        // The child list is stored even when empty, so a "_level4"
                                        // key exists for each level-3 class reached through loaded
                                        // parents.
                                        ProductClassListDatas[l1 + "_" + l2 + "_" + l3 + "_level4"] = level4s;
                                        l3++;
                                        level3s.Add(pc_l3);
                                    }
                                }
                                ProductClassListDatas[l1 + "_" + l2 + "_level3"] = level3s;
                                l2++;
                                level2s.Add(pc_l2);
                            }
                        }
                        // The top class's child list goes under "<l1>_level2" before the counter
                        // moves to the next top class.
                        ProductClassListDatas[l1 + "_level2"] = level2s;
                        l1++;
                    }
                }
            }
            catch (SqlException ex)
            {
                // As in FindClassAndParents, only the message survives, so callers see a plain
                // Exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The connection is closed on every path, including after the property lookups
                // inside the loop.
                conn.Close();
            }
        }

        /// <summary>
        /// 商品分类数据处理
        /// </summary>
        public void ProductClassListData_Get(int channelCount)
        {
            // Takes classes that are implemented or recommended;
            // ProductClassListData_Recommend_Get requires both.
            ProductClassListDataGet(channelCount, "isImplement=1 or isrecommend=1");
        }

        /// <summary>
        /// 商品分类数据处理
        /// </summary>
        public void ProductClassListData_Get()
        {
            // Uses RecordCount as the top count, so by default at most 100 classes across all
            // levels are loaded.
            ProductClassListData_Get(this.RecordCount);
        }


        /// <summary>
        /// 商品分类数据处理
        /// </summary>
        public void ProductClassListData_Recommend_Get(int channelCount)
        {
            // Loads only classes with both flags set. Calling it on an instance that already ran
            // ProductClassListData_Get leaves any keys this call does not rewrite.
            ProductClassListDataGet(channelCount, "isImplement=1 and isrecommend=1");
        }

        /// <summary>
        /// 商品分类数据处理
        /// </summary>
        public void ProductClassListData_Recommend_Get()
        {
            ProductClassListData_Recommend_Get(this.RecordCount);
        }
        /// <summary>
        /// 获取类别信息
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns></returns>
        public Productclass GetProductClass(DataRow dr)
        {
            Productclass model = new Productclass();
            // cid and fatherid go through Convert.ToInt32, which throws on NULL, so both columns
            // must hold values; parentpath is read as text and split by the caller.
            model.ID = Convert.ToInt32(dr["cid"]);
            model.Fatherid = Convert.ToInt32(dr["fatherid"]);
            model.Name = dr["name"].ToString();
            model.Parentpath = dr["parentpath"].ToString();
            return model;
        }


    }
}
