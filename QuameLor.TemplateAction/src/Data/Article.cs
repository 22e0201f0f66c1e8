/*
 * Supplies article lists and the article channel tree. GetList turns a channel id, flag words, a
 * search keyword and raw conditions into a DataByPage query written with bracketed SQL keywords.
 * It runs that query, copies the rows from the resulting reader into Article models and writes the
 * paging figures back through its ref parameters. ArticleChannelListData_Get walks channels three
 * levels deep by Id prefix, with ids of length 3, 6 and 9 forming the levels. It fills the two
 * public dictionaries with each channel under a positional key and an id key, and with lists per
 * level and per parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuameLor.TemplateAction.Data
{
    using QuameLor.Model.SystemInfo;
    using QuameLor.TemplateAction.Data;
    using System.Data.SqlClient;
    using QuameLor.Common.DataBase;

    /// <summary>
    /// 文章及频道资料库
    /// </summary>
    public class Article
    {
        /// <summary>
        /// Each channel appears twice. It is stored under a positional key such as "1", "1_2" or
        /// "1_2_3", counted 1-based within its parent, and under "id_" plus its Id, such as
        /// "id_001002".
        /// </summary>
        public Dictionary<string, ArticleChannel> ArticleChannelListData = new Dictionary<string, ArticleChannel>();
        /// <summary>
        /// Holds "level1", "level2" and "level3", each with every channel of that depth. It also
        /// holds per-parent lists, such as "1_level2" for the children of the first top channel and
        /// "1_2_level3" for the children of that channel's second child.
        /// </summary>
        public Dictionary<string, List<ArticleChannel>> ArticleChannelListDatas = new Dictionary<string, List<ArticleChannel>>();

        #region 读取列表数据

        /// <summary>
        /// 
        /// Summary	读取列表数据(带分页) (参数中使用ref方式传入值，确保可以同时读取到分页数据，
        /// SqlDataReader关闭后，如果使用 Conn ，则会同时关闭连接。
        /// SqlDataReader reader= DataByPageObj.DataReader; 放到 return 语句中会变成 Connection is busy. 错误。报错在：reader.Read(), 初步判断原因。
        /// </summary>
        /// <param name="q_pagesize">pageSize * 每行项目数 被 4 和 5 整除 例： 16、20、40、80 (注：从页面传入参数时注意)</param>
        /// <param name="q_pagecount"></param>
        /// <param name="q_pageindex"></param>
        /// <param name="q_recordcount"></param>
        /// <param name="conditions"></param>
        /// <param name="keyword"></param>
        /// <param name="key"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public List<Model.SystemInfo.Article> GetList(string q_Id, ref int q_pagesize, ref int q_pagecount, ref int q_pageindex, ref int q_recordcount, string conditions, string keyword, string key, int sort)
        {
            #region 首先验证 pageSize 参数是否正常 !(pageSize % 4 == 0 && pageSize % 5 == 0)

            // Only 0, 20, 40, 60 and 80 pass, being the values from 0 to 80 divisible by both 4
            // and 5. Anything else, such as 16 or 100, is replaced by 16, and the caller sees the
            // new value through ref.
            if (!(q_pagesize >= 0 && q_pagesize <= 80 && q_pagesize % 4 == 0 && q_pagesize % 5 == 0))
            {
                // 传入默认值
                q_pagesize = 16;
            }

            #endregion
            // A sort of 1 or less puts top articles first and then orders by Id; 2 orders by Hits
            // descending; any other value orders by UpdateTime descending. For example, sort 0
            // gives " IsTop desc,Id ".
            string sortstring = sort <= 1 ? " IsTop desc,Id " : 2 == sort ? " Hits desc " : " UpdateTime desc ";
            // The paging inputs are copied into DataByPage before the query and read back from it
            // once a reader is returned.
            DataByPage d = new DataByPage();
            d.PageSize = q_pagesize;
            d.PageCount = q_pagecount;
            d.PageIndex = q_pageindex;
            var list = new List<string>();
            // Each filter below adds one clause to list, and the clauses are joined with and when
            // Sql is built.
            if (!string.IsNullOrEmpty(key))
            {
                var temp = new List<string>();
                // Each flag is found by substring, in Chinese or English; for example, a key of
                // "home" and a key of "ishome" both set ishome.
                var istop = key.Contains("置顶") || key.Contains("istop");
                var ishome = key.Contains("首页") || key.Contains("home");
                var ispic = key.Contains("图片") || key.Contains("ispic");
                var page = key.Contains("分页") || key.Contains("ispage");
                var show = key.Contains("审核") || key.Contains("show");
                if (istop)
                {
                    temp.Add("IsTop='True'");
                }
                if (ishome)
                {
                    temp.Add("IsElite='True'");
                }
                if (ispic)
                {
                    temp.Add("IsPic='True'");
                }
                if (page)
                {
                    temp.Add("IsPageType='True'");
                }
                if (show)
                {
                    temp.Add("State=1");
                }
                if (temp.Count > 0)
                {
                    // A comma anywhere in key joins the flags with AND; otherwise they are joined
                    // with OR. For example, "istop,ispic" gives (IsTop='True' AND IsPic='True'),
                    // while "istop ispic" gives the OR form. A key with no known word adds no
                    // clause.
                    list.Add("(" + string.Join(key.Contains(",") ? " AND " : " OR ", temp.ToArray()) + ")");
                }
            }
            if (!string.IsNullOrEmpty(keyword))
            {
                // Quotes and percent signs become spaces before the keyword is placed inside
                // '%...%'; for example, "50% off" becomes "50  off". The same text is matched
                // against KeyWord, Title, SubTitle and Introduction.
                keyword = keyword.Trim().Replace('\'', ' ').Replace('%', ' ');

                string search = "(";
                search += " KeyWord like '%" + keyword + "%' ";
                search += " OR Title like '%" + keyword + "%' ";
                search += " OR SubTitle like '%" + keyword + "%' ";
                search += " OR Introduction like '%" + keyword + "%' ";
                search += ")";
                list.Add(search);
            }
            if (!string.IsNullOrEmpty(conditions))
            {
                // conditions is used as SQL text after the same replacement, so a caller's
                // condition cannot use quoted strings or %. For example, "Hits>10" passes
                // unchanged, while "Area='x'" becomes "Area= x ".
                conditions = conditions.Trim().Replace('\'', ' ').Replace('%', ' ');
                list.Add(conditions);
            }
            // The channel filter is added only when the channel lookup finds q_Id. An id it does
            // not find leaves articles of all channels in the list.
            if (new QuameLor.BLL.SystemInfo.ArticleChannel().GetModel(q_Id) != null)
            {
                // For the LIKE pattern, quotes are doubled, and [, % and _ are wrapped in brackets
                // so they match literally; for example, "0_1" becomes "0[_]1".
                string channelId = q_Id.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
                // Child channel ids start with their parent's id, so the prefix match selects q_Id
                // and every channel below it. For example, "001" takes "001", "001002" and
                // "001002003". The equality test uses q_Id with only its quotes doubled.
                list.Add("Channel in (select Channel from mx_article where Channel in (select Id from mx_articlechannel where Id like '" + channelId + "%') or Channel = '" + q_Id.Replace("'", "''") + "')");
            }
            // With key "istop" and keyword "news", Sql becomes "[select] * [from] mx_article
            // [where] (IsTop='True') and ( KeyWord like '%news%' ...) [order by]  IsTop desc,Id ".
            // With no filters, the where clause is 1=1.
            d.Sql = "[select] * [from] mx_article" + (list.Count > 0 ? " [where] " + string.Join(" and ", list.ToArray()) : " [where] 1=1 ") + (string.IsNullOrEmpty(sortstring) ? " [order by] UpdateTime desc " : " [order by] " + sortstring);
            d.GetRecordSetByPage();
            List<Model.SystemInfo.Article> a = new List<Model.SystemInfo.Article>();
            // The reader is held in a local variable and disposed in the finally block, even when
            // a row conversion throws.
            SqlDataReader b = d.DataReader;
            try
            {
                // The ref values are written back only when a reader exists. Otherwise they keep
                // the inputs, with q_pagesize possibly already reset to 16, and q_recordcount is
                // left untouched.
                if (b != null)
                {
                    q_pagesize = d.PageSize;
                    q_pagecount = d.PageCount;
                    q_pageindex = d.PageIndex;
                    q_recordcount = d.RecordCount;
                    if (b != null)
                    {
                        while (b.Read())
                        {
                            Model.SystemInfo.Article c = new Model.SystemInfo.Article();
                            // Id, Hits, State, the two dates and the four flags are converted
                            // directly and must not be NULL. The text columns turn NULL into an
                            // empty string.
                            c.Id = Convert.ToInt32(b["Id"]);
                            c.Channel = b["Channel"].ToString();
                            c.Title = b["Title"].ToString();
                            c.SubTitle = b["SubTitle"].ToString();
                            c.KeyWord = b["KeyWord"].ToString();
                            c.CopyFrom = b["CopyFrom"].ToString();
                            c.LinkUrl = b["LinkUrl"].ToString();
                            c.Author = b["Author"].ToString();
                            c.Users = b["Users"].ToString();
                            c.Editor = b["Editor"].ToString();
                            c.Hits = Convert.ToInt32(b["Hits"]);
                            c.Introduction = b["Introduction"].ToString();
                            c.CreateTime = Convert.ToDateTime(b["CreateTime"]);
                            c.UpdateTime = Convert.ToDateTime(b["UpdateTime"]);
                            c.IsTop = Convert.ToBoolean(b["IsTop"]);
                            c.IsElite = Convert.ToBoolean(b["IsElite"]);
                            c.IsPic = Convert.ToBoolean(b["IsPic"]);
                            c.IsPageType = Convert.ToBoolean(b["IsPageType"]);
                            c.State = Convert.ToInt32(b["State"]);
                            c.Area = b["Area"].ToString();
                            a.Add(c);
                        }
                    }
                }
            }
            finally
            {

                if (b != null)
                {
                    b.Dispose();
                }

            }
            return a;
        }

        #endregion

        #region ArticleChannelListData_Get 频道列表

        /// <summary>
        /// GetArticleChannelList
        /// </summary>
        /// <returns></returns>
        public void ArticleChannelListData_Get()
        {
            #region 读取一级

            // Every one of the three level queries passes this topNumber of 100 and orders by sort
            // ascending.
            int topNumber = 100;
            // Top channels are those whose Id has length 3 or less. Their children have length 6
            // and their grandchildren length 9, each found by Id prefix.
            string strConditions = @" len(Id)<=3 ";
            string strSortColumn = "sort asc";
            QuameLor.BLL.SystemInfo.ArticleChannel d = new QuameLor.BLL.SystemInfo.ArticleChannel();
            DataByPage DataByPageObj = d.GetListByWhereAndOrder(strConditions, topNumber, strSortColumn);

            List<ArticleChannel> list1 = new List<ArticleChannel>();
            List<ArticleChannel> list2 = new List<ArticleChannel>();
            List<ArticleChannel> list3 = new List<ArticleChannel>();
            // The readers are nested: reader2 and reader3 are opened and closed for each row while
            // the outer reader is still open, and each is disposed in its own finally block.
            SqlDataReader reader1 = DataByPageObj.DataReader;
            try
            {
                if (reader1 != null)
                {
                    // i, j and k are 1-based positions within the parent. They build keys such as
                    // "2_1_3" for the third grandchild under the first child of the second top
                    // channel.
                    int i = 1;
                    if (reader1 != null)
                    {
                        while (reader1.Read())
                        {
                            ArticleChannel ac1 = new ArticleChannel();
                            ac1.Id = reader1["Id"].ToString();
                            ac1.Name = reader1["Name"].ToString();
                            ac1.Shop = reader1["Shop"].ToString();
                            ac1.Users = reader1["Users"].ToString();
                            ac1.Description = reader1["Description"].ToString();

                            ac1.Type = reader1["Type"].ToString();
                            ac1.ProjectName = reader1["ProjectName"].ToString();
                            ac1.ProjectUtil = reader1["ProjectUtil"].ToString();
                            ac1.Target = reader1["Target"].ToString();
                            ac1.Template = reader1["Template"].ToString();

                            ac1.MeteKey = reader1["MeteKey"].ToString();
                            ac1.MeteDescription = reader1["MeteDescription"].ToString();
                            ac1.Power = reader1["Power"].ToString();

                            // sort and state go through ToString and then Convert.ToInt32, so a
                            // NULL becomes an empty string that Convert.ToInt32 cannot parse. Both
                            // columns must hold numbers.
                            ac1.Sort = Convert.ToInt32(reader1["sort"].ToString());
                            ac1.State = Convert.ToInt32(reader1["state"].ToString());
                            ac1.CustomData = null;

                            // The chained assignment stores the same object under both its
                            // position and its id. The indexer overwrites, so calling this method
                            // again replaces entries with the same key but leaves keys the new
                            // tree no longer produces.
                            ArticleChannelListData[i.ToString()] = ArticleChannelListData["id_" + ac1.Id] = ac1;

                            #region 读取二级
                            // The prefix match with len(Id)=6 keeps only direct children; for
                            // example, under "001" it takes "001004" but not "001004002".
                            strConditions = @" Id like '" + ac1.Id + "%' and len(Id)=6 ";
                            strSortColumn = "sort asc";
                            d = new QuameLor.BLL.SystemInfo.ArticleChannel();
                            DataByPage DataByPageObj2 = d.GetListByWhereAndOrder(strConditions, topNumber, strSortColumn);
                            SqlDataReader reader2 = DataByPageObj2.DataReader;
                            try
                            {
                                if (reader2 != null)
                                {
                                    List<ArticleChannel> list21 = new List<ArticleChannel>();
                                    int j = 1;
                                    while (reader2.Read())
                                    {
                                        ArticleChannel ac2 = new ArticleChannel();
                                        ac2.Id = reader2["Id"].ToString();
                                        ac2.Name = reader2["Name"].ToString();
                                        ac2.Shop = reader2["Shop"].ToString();
                                        ac2.Users = reader2["Users"].ToString();
                                        ac2.Description = reader2["Description"].ToString();

                                        ac2.Type = reader2["Type"].ToString();
                                        ac2.ProjectName = reader2["ProjectName"].ToString();
                                        ac2.ProjectUtil = reader2["ProjectUtil"].ToString();
                                        ac2.Target = reader2["Target"].ToString();
                                        ac2.Template = reader2["Template"].ToString();

                                        ac2.MeteKey = reader2["MeteKey"].ToString();
                                        ac2.MeteDescription = reader2["MeteDescription"].ToString();
                                        ac2.Power = reader2["Power"].ToString();

                                        ac2.Sort = Convert.ToInt32(reader2["sort"].ToString());
                                        ac2.State = Convert.ToInt32(reader2["state"].ToString());
                                        ac2.CustomData = null;

                                        // Second-level keys combine the parent's position with
                                        // this channel's position, for example "1_2".
                                        ArticleChannelListData[i.ToString() + "_" + j.ToString()] = ArticleChannelListData["id_" + ac2.Id] = ac2;

                                        #region 读取三级

                                        // Grandchildren are found the same way with len(Id)=9, one
                                        // query per second-level channel. So the total number of
                                        // queries is 1 plus the number of top channels plus the
                                        // number of second-level channels.
                                        strConditions = @" Id like '" + ac2.Id + "%' and len(Id)=9 ";
                                        strSortColumn = @"sort asc";
                                        d = new QuameLor.BLL.SystemInfo.ArticleChannel();
                                        DataByPage DataByPageObj3 = d.GetListByWhereAndOrder(strConditions, topNumber, strSortColumn);
                                        SqlDataReader reader3 = DataByPageObj3.DataReader;
                                        try
                                        {

                                            if (reader3 != null)
                                            {
                                                List<ArticleChannel> list31 = new List<ArticleChannel>();
                                                int k = 1;
                                                while (reader3.Read())
                                                {
                                                    ArticleChannel ac3 = new ArticleChannel();
                                                    ac3.Id = reader3["Id"].ToString();
                                                    ac3.Name = reader3["Name"].ToString();
                                                    ac3.Shop = reader3["Shop"].ToString();
                                                    ac3.Users = reader3["Users"].ToString();
                                                    ac3.Description = reader3["Description"].ToString();

                                                    ac3.Type = reader3["Type"].ToString();
                                                    ac3.ProjectName = reader3["ProjectName"].ToString();
                                                    ac3.ProjectUtil = reader3["ProjectUtil"].ToString();
                                                    ac3.Target = reader3["Target"].ToString();
                                                    ac3.Template = reader3["Template"].ToString();

                                                    ac3.MeteKey = reader3["MeteKey"].ToString();
                                                    ac3.MeteDescription = reader3["MeteDescription"].ToString();
                                                    ac3.Power = reader3["Power"].ToString();

                                                    ac3.Sort = Convert.ToInt32(reader3["sort"].ToString());
                                                    ac3.State = Convert.ToInt32(reader3["state"].ToString());
                                                    ac3.CustomData = null;

                                                    ArticleChannelListData[i + "_" + j + "_" + k] = ArticleChannelListData["id_" + ac3.Id] = ac3;
                                                    k++;

                                                    list3.Add(ac3);
                                                    list31.Add(ac3);
                                                }
                                                // The per-parent list is stored even when empty, as
                                                // long as the reader existed, so "1_2_level3" can
                                                // map to an empty list.
                                                ArticleChannelListDatas[i + "_" + j + "_level3"] = list31;
                                            }
                                        }
                                        finally
                                        {

                                            if (reader3 != null)
                                            {
                                                reader3.Dispose();
                                            }

                                        }
                                        #endregion
                                        // j advances and ac2 joins the lists only after its
                                        // grandchildren are read, so the level-2 lists keep the
                                        // order in which rows were read.
                                        j++;
                                        list2.Add(ac2);
                                        list21.Add(ac2);
                                    }
                                    ArticleChannelListDatas[i.ToString() + "_level2"] = list21;
                                }
                            }
                            finally
                            {

                                if (reader2 != null)
                                {
                                    reader2.Dispose();
                                }

                            }
                            #endregion

                            // The top-level position moves on only after this channel's whole
                            // subtree has been stored.
                            i++;
                            list1.Add(ac1);
                        }
                    }
                }
            }
            finally
            {
                if (reader1 != null)
                {
                    reader1.Dispose();
                }
            }
            // The three level lists are stored only after every reader has closed. An exception
            // while reading leaves them unstored, while entries already written to
            // ArticleChannelListData remain.
            ArticleChannelListDatas["level1"] = list1;
            ArticleChannelListDatas["level2"] = list2;
            ArticleChannelListDatas["level3"] = list3;

            #endregion
        }

        #endregion
    }
}
