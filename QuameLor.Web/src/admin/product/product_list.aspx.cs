/*
 * Implements an admin product list page that answers two kinds of AJAX requests and otherwise
 * renders a paged HTML table of products. On a first (non-postback) request, a posted Option plus
 * id list is routed to del, ChangeStates, ChangeDesignation, Is or Move, which edit products
 * through ProductInfo and end the response early. An is_ajax=1 query instead updates one field of
 * one product inline. When neither applies, GetList reads filter, sort and page-size parameters,
 * fetches a page, and builds the table into Literal1 with a pager. The States helper turns a
 * pipe-separated flag string into clickable markers whose position indexes line up with the
 * StateIndex that ChangeStates edits.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;

using QuameLor.BLL.Product;

namespace QuameLor.Web.admin.product {
    public class product_list : Page {
        protected DropDownList w_s_pro_State;
        protected DropDownList w_s_pro_Designation;
        protected TextBox w_l_pro_Name;
        protected LinkButton lbSearch;
        /// <summary>
        /// Receives the finished table markup plus pager from GetList; it is the only output of a
        /// normal page render.
        /// </summary>
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e) {

			string Result = "";

            if (!IsPostBack) {
                #region ajax操作

				// Both Option and id must be non-empty to enter the batch-operation branch; a
				// request missing either drops through to the inline-edit check and then to the
				// normal list render.
				if (PageRequest.GetFormString("Option")!=string.Empty && PageRequest.GetFormString("id")!=string.Empty){
						string Option=Request.Form["Option"].Trim();
						string StrID=PageRequest.GetFormString("id");
						
						// Accepts only comma-separated integers with optional spaces, e.g. "3,
						// 17,42" passes while "3;17" or "" fails and yields an empty reply; every
						// handler below splits on ',' and parses these parts.
						if (!Regex.IsMatch(StrID, @"^\s*\d+\s*(,\s*\d+\s*)*$")){
								Result="";
						}else if (Option=="del"){
								Result=del(StrID);
						}else if (Option=="ChangeStates"){
							Result=ChangeStates(StrID,PageRequest.GetFormInt("index"),PageRequest.GetFormInt("value"));
						}else if (Option=="ChangeDesignation"){
							Result=ChangeDesignation(StrID,PageRequest.GetFormInt("index"),PageRequest.GetFormInt("value"));
						}else if (Option=="Is"){
							string Name=PageRequest.GetFormString("name");
							if (Regex.IsMatch(Name, @"^\w+$"))
								Result=Is(StrID,Name,PageRequest.GetFormInt("value"));
                            // Redirect with endResponse true stops the request here, so the client
                            // gets a redirect back to this page rather than the Result text.
                            Response.Redirect(Request.FilePath, true);
						}else if (Option=="Move"){
						    Result=Move(StrID,PageRequest.GetFormInt("value"));
                            Response.Redirect(Request.FilePath, true);
						}
						// Reached for del, ChangeStates, ChangeDesignation, a failed id check or
						// an unknown Option; Response.End keeps the list markup out of the AJAX
						// reply.
						Response.Write(Result);
						Response.End();
						return;
				}
				// Inline editing is switched on by the query string, while act, val and id come
				// from the posted form.
				int edit = PageRequest.GetQueryInt("is_ajax");
				if (edit == 1)
				{
				    var act = PageRequest.GetFormString("act");
				    var val = PageRequest.GetFormString("val");
				    var id = PageRequest.GetFormInt("id");

                    // An empty val or a non-positive id skips the update, leaving Result empty,
                    // but an empty body is still sent with the JSON content type.
                    if (!string.IsNullOrEmpty(val) && id > 0)
                    {
                        switch (act)
                        {
                            case "edit_pro_Name":
                            case "edit_pro_NO":
                            case "edit_pro_ShopPrice":
                            case "edit_pro_Stock":
                                {
                                    // Stripping the "edit_" prefix gives the column name, e.g.
                                    // "edit_pro_Stock" becomes "pro_Stock"; only the four listed
                                    // acts reach this call.
                                    var effectCount = new ProductInfo().Amend(id, act.Replace("edit_", ""), val);

                                    // The value is HTML-encoded and then JavaScript-string-encoded
                                    // so it can sit inside the single-quoted content field, e.g.
                                    // "A&B" comes back as "A&amp;B"; error is 0 only when Amend
                                    // reports at least one affected row.
                                    Result = "{message:0,content:'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(val)) + "',error:" + (effectCount > 0 ? "0" : "1") + "}";
                                }
                                break;
                        }    
                    }
                    
                    Response.ContentType = "application/x-json";
                    Response.Write(Result);
                    Response.End();
				    return;
				}
                
			#endregion
            }
            // Runs for postbacks and for first requests that were not AJAX operations.
            GetList();
        }

		
		/// <summary>
		/// Builds the product grid from request parameters: filters become a WHERE fragment, the
		/// sort is whitelisted by pattern, and ProductInfo.GetList returns a paged reader plus a
		/// pager toolbar.
		/// </summary>
		protected void GetList(){
		int cid=PageRequest.GetInt("cid");
		int brand=PageRequest.GetInt("brand");
		string keyword=PageRequest.GetString("keyword");
		string OrderField=PageRequest.GetString("orderfield");
		
		string key=PageRequest.GetString("key");
		int order=PageRequest.GetInt("order");
		int pageSize = PageRequest.GetQueryInt("pagesize");
		// A negative page size falls back to 15; zero and positive values pass through unchanged.
		if(pageSize<0) pageSize = 15;
		if(string.IsNullOrEmpty(OrderField)) OrderField = "pro_ID desc";
		// The sort text must be a comma list of word tokens each optionally followed by asc or
		// desc, e.g. "pro_Name asc, pro_ID desc" is kept while anything with other punctuation is
		// replaced by "pro_ID desc".
		if(!Regex.IsMatch(OrderField, @"^\s*\w+(\s+(asc|desc))?(\s*,\s*\w+(\s+(asc|desc))?)*\s*$", RegexOptions.IgnoreCase)) OrderField = "pro_ID desc";
		string StrWhere=string.Empty;
				
		QuameLor.TemplateAction.Data.Product P=new QuameLor.TemplateAction.Data.Product();

		// Each filter fragment is prefixed with " and ", so a non-empty StrWhere always starts
		// with " and " and the fragments stack in the order class, brand, keyword, key.
		if (cid>0){StrWhere=StrWhere+ " and "+P.FilterClass(cid);}
        if (brand>0) {StrWhere=StrWhere+ " and "+P.FilterBrand(brand);}
		if (!string.IsNullOrEmpty(keyword)){StrWhere=StrWhere+ " and "+P.FilterKeyword(keyword);}
		if (!string.IsNullOrEmpty(key)){StrWhere=StrWhere+ " and "+P.FilterKey(key);}
		
		SysParameter ApplicationData = new SysParameter();
		QuameLor.Common.WebPage.Table WTable=new QuameLor.Common.WebPage.Table();

		ProductInfo bll = new ProductInfo();
		DataByPage dbp=bll.GetList(OrderField, pageSize, StrWhere);
		
		// Eight header columns are declared here, matching the eight AddCol calls made for each
		// data row below; adding a column means changing both places.
		WTable.AddHeadCol("7%", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" /><label for=\"chkAll\">全选</label>");
		WTable.AddHeadCol("30%", "text-align:left", "商品名称");       
		WTable.AddHeadCol("7%", "货号");
		WTable.AddHeadCol("8%", "分类");
        WTable.AddHeadCol("10%", "商城价");
		WTable.AddHeadCol("8%","库存");
		WTable.AddHeadCol("15%", "状态/类型");
		WTable.AddHeadCol("15%", "操作");
		
        // Closes the header row before any data rows are added.
        WTable.AddRow();

        // The using block disposes the reader even if row rendering throws; a null reader simply
        // produces a table with headers only.
        using (SqlDataReader rd=dbp.DataReader)
		{
			if (rd!=null)
			{

                while (rd.Read())
                {
                    var id = rd["pro_ID"].ToString();
                    // Builds a hover placeholder whose handlers show the thumbnail at PicHttp plus
                    // the stored thumbnail path; it is prepended to the name cell.
                    var nameStr = "<span style=\"float:left\" onmouseover=\"this.className='pic_btn_over';showPic('" + ApplicationData.PicHttp + rd["pro_Thumbnail"].ToString() + "',event,null,[300,100,true]);\" onmouseout=\"this.className='pic_btn';hiddenPic(event);\" onmouseup=\"\" class=\"pic_btn\"> </span>";
					WTable.AddCol(string.Format("<input ID=\"cBox\" type=\"checkbox\" value=\"{0}\" />",id));
                    // Each editable cell carries the act name and product id used by the is_ajax
                    // inline-edit branch of Page_Load; the name is HTML-encoded before insertion.
                    WTable.AddCol("text-align:left", "", string.Format("{2} <span onclick=\"listTable.edit(this, 'edit_pro_Name', {0})\">{1}</span>", id, HttpUtility.HtmlEncode(rd["pro_Name"].ToString()), nameStr));
                    WTable.AddCol(string.Format("<span onclick=\"listTable.edit(this, 'edit_pro_NO', {0})\">{1}</span>", id, HttpUtility.HtmlEncode(rd["pro_NO"].ToString())));
					WTable.AddCol(string.Format("<a href='javascript:void(0)' onclick='SelProByCid({0})'>{1}</a>",rd["cid"].ToString(),ProductClassName(rd["cid"].ToString())));
                    // The price is parsed as a double and shown with two decimals, e.g. a stored
                    // "12.5" renders as 12.50.
                    WTable.AddCol(string.Format("￥<span onclick=\"listTable.edit(this, 'edit_pro_ShopPrice', {0})\">{1:f2}</span>", id, Convert.ToDouble(rd["pro_ShopPrice"].ToString())));
					WTable.AddCol(string.Format("<span onclick=\"listTable.edit(this, 'edit_pro_Stock', {0})\">{1}</span> {2}", id, rd["pro_Stock"].ToString(),rd["pro_Unit"].ToString()));
                    // The status cell is produced by States from the pipe-separated pro_State
                    // value.
                    WTable.AddCol(string.Format("{0}", States(rd["pro_State"].ToString(), id)));
					WTable.AddCol(string.Format("<a target=_blank href=../../product/product_content.aspx?q_proId={0}>查看</a> <a href=product_edit.aspx?cid={1}&id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", id, rd["cid"].ToString()));
					WTable.AddRow();					
				}
			}
		}
		// The pager markup from the paged result is appended after the table, then the result is
		// disposed before the text is assigned.
		string RecordStr=WTable.GetTable() + dbp.PageToolBar;
        dbp.Dispose();
        dbp = null;
		Literal1.Text = RecordStr;

	}


        /// <summary>
        /// Returns the comma-joined class names that GetMoreThanClassName returns for the given
        /// class id, e.g. rows "A" and "B" give "A,B"; an empty id or no rows leaves the fallback
        /// text.
        /// </summary>
        protected string ProductClassName(string strId)
        {
			string name=string.Empty; 
			string reStr="暂无归类";

			if (!string.IsNullOrEmpty(strId)){
					QuameLor.BLL.Product.Productclass bll=new QuameLor.BLL.Product.Productclass();
					//获取其终级商品类别名称  
					System.Data.DataTable dt=bll.GetMoreThanClassName(strId);
					for (int i=0;i<dt.Rows.Count; i++) 
					{
						// The comma is added only between names, so a single row yields just that
						// name.
						if(!string.IsNullOrEmpty(name))
						{
							name=name+ ","+dt.Rows[i]["name"].ToString();
						}
						else
						{
							name=dt.Rows[i]["name"].ToString();
						}
					}
					if (!string.IsNullOrEmpty(name))
						reStr=name;
			}
		return reStr;
		}


		/// <summary>
		/// 用于列表界面中显示产品状态
		/// </summary>
		/// <param name="str">产品状态</param>
		/// <param name="idStr">产品_ID用于模型操作</param>
		/// <returns></returns>
		protected string States(string str,string idStr)
		{
			// Splits the flag string on '|' and renders one clickable marker per position 0 to 5,
			// red when the part is "1" and gray otherwise; e.g. "1|0" gives two markers with the
			// first red, and parts beyond index 5 are ignored.
			string outStr=string.Empty;
			string[] outArray;
			outArray=str.Split('|');
			for (int i=0;i< outArray.Length;i++){
				switch (i)
				{
						case 0:
						  // The index written into each onclick equals the array position it was
						  // read from, which is the StateIndex later used by ChangeStates.
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",0, this)' title='推荐/非推荐' style='cursor:pointer;color:red'>推</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",0, this)' title='推荐/非推荐' style='cursor:pointer;color:gray'>推</span>";
							break;
						case 1:
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",1, this)' title='热卖/非热卖' style='cursor:pointer;color:red'>热</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",1, this)' title='热卖/非热卖' style='cursor:pointer;color:gray'>热</span>";
							break;
						case 2:
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",2, this)' title='特价/非特价' style='cursor:pointer;color:red'>特</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",2, this)' title='特价/非特价' style='cursor:pointer;color:gray'>特</span>";
							break;						
						case 3:
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",3, this)' title='活动/非活动' style='cursor:pointer;color:red'>活</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",3, this)' title='活动/非活动' style='cursor:pointer;color:gray'>活</span>";
							break;
						case 4:
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",4, this)' title='最新/非最新' style='cursor:pointer;color:red'>新</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",4, this)' title='最新/非最新' style='cursor:pointer;color:gray'>新</span>";
							break;
						case 5:
						  if (outArray[i].ToString()=="1")
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",5, this)' title='首页/非首页' style='cursor:pointer;color:red'>首</span>";
							else
								outStr=outStr+"&nbsp;<span onclick='ChangeStates("+idStr+",5, this)' title='首页/非首页' style='cursor:pointer;color:gray'>首</span>";
							break;						
					}
			}//for
			return outStr;
		} 
		//用于列表界面中显示产品类型
		protected string Designation(string str,string idStr)
		{
			// Same scheme as States but over the pipe-separated designation string, with positions
			// 0 to 4 tied to ChangeDesignation.
			string outStr=string.Empty;
			string[] outArray;
			outArray=str.Split('|');
			for (int i=0;i< outArray.Length;i++){
				switch (i)
				{
					case 0:
						if (outArray[i].ToString()=="1")
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",0, this)' title='普通/非普通' style='cursor:pointer;color:red'>普</span>";
						else
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",0, this)' title='普通/非普通' style='cursor:pointer;color:gray'>普</span>";
						break;
					case 1:
						if (outArray[i].ToString()=="1")
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",1, this)' title='团购/非团购' style='cursor:pointer;color:red'>团</span>";
						else
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",1, this)' title='团购/非团购' style='cursor:pointer;color:gray'>团</span>";
						break;
					case 2:
						if (outArray[i].ToString()=="1")
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",2, this)' title='拍卖/非拍卖' style='cursor:pointer;color:red'>拍</span>";
						else
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",2, this)' title='拍卖/非拍卖' style='cursor:pointer;color:gray'>拍</span>";
						break;						
					case 3:
						if (outArray[i].ToString()=="1")
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",3, this)' title='点卖/非点卖' style='cursor:pointer;color:red'>点</span>";
						else
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",3, this)' title='点卖/非点卖' style='cursor:pointer;color:gray'>点</span>";
						break;
					case 4:
						if (outArray[i].ToString()=="1")
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",4, this)' title='批发/非批发' style='cursor:pointer;color:red'>批</span>";
						else
							outStr=outStr+"&nbsp;<span onclick='ChangeDesignation("+idStr+",4, this)' title='批发/非批发' style='cursor:pointer;color:gray'>批</span>";
						break;					
				}
			}//for
			return outStr;
		} 

		/// <summary>
		/// 前台主列表删除选中
		/// </summary>
		/// <param name="StrID">要删除的ID号通过切割成ID组</param>
		/// <returns></returns>
		private string del(string StrID)
		{
			// Removes image files for the listed products, then deletes the product rows and their
			// album entries; it answers "ok" only when GetPartData found at least one row.
			SysParameter ApplicationData = new SysParameter();
			QuameLor.BLL.Product.ProductInfo bllProduct = new QuameLor.BLL.Product.ProductInfo();
			QuameLor.BLL.Product.ProductAlbum bllProductAlbum=new QuameLor.BLL.Product.ProductAlbum();

			System.Data.DataTable dt = bllProduct.GetPartData(StrID);
			if(dt.Rows.Count>0)
			{
				//删除物理文件
				string serverStr=Server.MapPath("~"+ApplicationData.DummyPaht+ApplicationData.PicHttp.Substring(ApplicationData.PicHttp.LastIndexOf('/')+1));
				for(int i=0;i<dt.Rows.Count;i++)
				{
					QuameLor.Common.Common.FileHelper file=new QuameLor.Common.Common.FileHelper();
					// Paths ending in sample.jpg are skipped, so those files stay on disk; the
					// other three image columns are deleted one by one.
					if (!dt.Rows[i]["pro_Thumbnail"].ToString().EndsWith("sample.jpg"))
						file.DeleteFile(serverStr + dt.Rows[i]["pro_Thumbnail"].ToString());
					if (!dt.Rows[i]["pro_Images"].ToString().EndsWith("sample.jpg"))
						file.DeleteFile(serverStr + dt.Rows[i]["pro_Images"].ToString());
					if (!dt.Rows[i]["pro_Original"].ToString().EndsWith("sample.jpg"))
						file.DeleteFile(serverStr + dt.Rows[i]["pro_Original"].ToString());
				}

				// Rows are deleted only after the file loop, so the file paths are read before the
				// records disappear.
				bllProduct.Delete(StrID);
				bllProductAlbum.DelAll(StrID);

				return "ok";
			}
			return "";
		}

		/// <summary>
		/// 更改列表状态
		/// </summary>
		/// <param name="StrID">传入 产品_ID</param>
		/// <param name="StateIndex">传入 产品_状态隐藏域</param>
		/// <param name="Value">传入 0或1 设定该位状态, 其他值则切换该位状态</param>
		/// <returns></returns>
		private string ChangeStates(string StrID,int StateIndex,int Value)
		{
			// For each id the pipe-separated pro_State is split, one position is set or toggled,
			// and the joined string is written back; e.g. "1|0|0|0|0|0" with index 1 and value 5
			// toggles to "1|1|0|0|0|0" and returns "ok=1".
			QuameLor.BLL.Product.ProductInfo bllProduct = new QuameLor.BLL.Product.ProductInfo();
			string oldStr="";
            string[] str = StrID.Split(',');	
			for( int j=0; j<str.Length;j++)
			{
				System.Data.DataTable dt=bllProduct.GetPartData(str[j]);
				if (dt.Rows.Count>0)
				{
					for(int i=0;i<dt.Rows.Count;i++)
					{
                        string[] strArray = dt.Rows[i]["pro_State"].ToString().Split('|');
						oldStr=strArray[StateIndex].ToString();
						// Value 0 or 1 sets the flag directly; any other value flips it, turning
						// "1" into "0" and anything else into "1".
						switch (Value)
						{
							case 0:
								strArray[StateIndex]="0";
								break;
							case 1:
								strArray[StateIndex]="1";
								break;
							default:
								strArray[StateIndex]= oldStr=="1"?"0":"1";
								break;
						}//switch

						// After the switch oldStr holds the new flag, not the old one, so the
						// reply reports the resulting state.
						oldStr=strArray[StateIndex];
						bllProduct.Amend(int.Parse(str[j]),"pro_State",string.Join("|",strArray));

					}
					// With several ids the reply reflects the last id that matched a row; ids with
					// no rows leave the earlier reply unchanged.
					oldStr="ok="+oldStr;
				}
			}
			return oldStr;
		}

		/// <summary>
		/// 更改产品类型
		/// </summary>
		/// <param name="StrID">传入 产品_ID</param>
		/// <param name="StateIndex">传入 产品_状态隐藏域</param>
		/// <param name="Value">传入 0或1 设定该位状态, 其他值则切换该位状态</param>
		/// <returns></returns>
		private string ChangeDesignation(string StrID,int StateIndex,int Value)
		{
			// Works exactly like ChangeStates but on the pro_Designation column, so the same
			// set-or-toggle rules and reply format apply.
			QuameLor.BLL.Product.ProductInfo bllProduct = new QuameLor.BLL.Product.ProductInfo();
			string oldStr="";
			string[] str;
			str=StrID.Split(',');
			for( int j=0; j<str.Length;j++)
			{
				System.Data.DataTable dt=bllProduct.GetPartData(str[j]);
				if (dt.Rows.Count>0)
				{
					for(int i=0;i<dt.Rows.Count;i++)
					{
						string[] strArray;//用于获语提取字符数组
						strArray=dt.Rows[i]["pro_Designation"].ToString().Split('|');
						oldStr=strArray[StateIndex].ToString();
						switch (Value)
						{
							case 0:
								strArray[StateIndex]="0";
								break;
							case 1:
								strArray[StateIndex]="1";
								break;
							default:
								strArray[StateIndex]= oldStr=="1"?"0":"1";
								break;
						}//switch

						oldStr=strArray[StateIndex];
						bllProduct.Amend(int.Parse(str[j]),"pro_Designation",string.Join("|",strArray));

					}
					oldStr="ok="+oldStr;
				}
			}
			return oldStr;
		}

		/// <summary>
		/// ajax更改状态 是与否  跟 ChangeStates 比较类似
		/// </summary>
		/// <param name="StrID"></param>
		/// <param name="Name"></param>
		/// <param name="Value"></param>
		/// <returns></returns>
		private string Is(string StrID,string Name,int Value)
		{
			// Sets or toggles a single column named "pro_" plus Name for each id; Page_Load only
			// calls it when Name consists of word characters.
			QuameLor.BLL.Product.ProductInfo bllProduct = new QuameLor.BLL.Product.ProductInfo();
			string oldStr="";

			string[] str;
			str=StrID.Split(',');
			for( int j=0; j<str.Length;j++)
			{
				System.Data.DataTable dt=bllProduct.GetPartData(str[j]);
				if (dt.Rows.Count>0)
				{
					for(int i=0;i<dt.Rows.Count;i++)
					{
						 if (dt.Rows[i]["pro_"+Name]==null)
						{

						}
						else
						{
							oldStr=dt.Rows[i]["pro_"+Name].ToString();
							// Here the new value replaces the column value outright rather than
							// one position of a list, e.g. a stored "1" with value 7 becomes "0".
							switch (Value)
							{
								case 0:
									oldStr="0";
									break;
								case 1:
									oldStr="1";
									break;
								default:
									oldStr= oldStr=="1"?"0":"1";
									break;
							}//switch

							bllProduct.Amend(int.Parse(str[j]),"pro_"+Name,oldStr);
							
						}//if else
					}//end for


					oldStr="ok="+oldStr;
				}
			}
			return oldStr;
		}

        private string Move(string StrID, int Value)
        {
            // Reassigns every listed product to class Value, but only when GetModelID finds that
            // class; otherwise nothing changes and the reply is empty.
            QuameLor.BLL.Product.ProductInfo bllProduct = new QuameLor.BLL.Product.ProductInfo();
            var bllClass = new Productclass();

            string oldStr = "";

            if (bllClass.GetModelID(Value) != null)
            {
                string[] str;
                str = StrID.Split(',');
                for (int j = 0; j < str.Length; j++)
                {
                    System.Data.DataTable dt = bllProduct.GetPartData(str[j]);
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["cid"] == null)
                            {
                            }
                            else
                            {
                                oldStr = dt.Rows[i]["cid"].ToString();

                                oldStr = Value.ToString();
                                
                                // The cid column receives the target class id as text; the reply
                                // becomes "ok=" followed by that id once any product matched.
                                bllProduct.Amend(int.Parse(str[j]), "cid", oldStr);
                            }//if else
                        }//end for


                        oldStr = "ok=" + oldStr;
                    }
                }
            }

            return oldStr;
        }
        /// <summary>
        /// Rebuilds the grid so the table reflects the current filter controls after a postback.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            GetList();
        }
    }
}
