/*
 * Pages rows from a SQL Server table through the stored procedure pPageList, binds each page to a
 * sibling DataList, DataGrid, Repeater or GridView, and renders first/previous/next/last links
 * plus a page-number box. BindGrid runs a page query with @isCount false, binds the result, then
 * calls GetDataSourcePageCount, which runs the same procedure with @isCount true to get the record
 * total and page count. Query settings are copied into view state on the first binding
 * (SetPostBackValue) and read back on later requests (GetPostBackValue). A clicked link or the Go
 * button posts back a page number to RaisePostBackEvent, which rebinds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Data.OleDb;
using QuameLor.Common.DataBase;
using System.Web.UI;
using System.Security.Cryptography;
using QuameLor.Web.UI.SiteConfig;

namespace QuameLor.Controls
{
	/// <summary>
	/// PageCtrl 控件用于对数据进行分页显示.
	///
	///	用法：
	///		<cc1:PageCtrl id="PageCtrl2" runat="server" BindToDataGrid="DataGridStat"                  
	///			tablename="Event_show_time" SelectFields="datepart(mi,showtime) as showtime" Order="Asc"
	///			SortField="showtime" SelectWhere="convert(varchar(10),[showtime],120)='2005-03-30'"
	///			DataKeyField="id"  controlType="DataGrid"></cc1:PageCtrl>
	///
	///TableName:                数据源表名
	///SelectFields:             要显示的列
	///SortField:                排序列（可多个，用逗号隔开，如ID desc,date asc）
	///PageSize:                 分页大小
	///Order:		         排序类型
	///SelectWhere:              要查询的条件
	///DataKeyField:             标志列（必选）
	///BindToDataGird:           绑定的DataGrid控件，支持DataList、Repeater、DataGrid、GridView
	///CSSClass				     样式名，可以扩展使用（CSS样式在类的属性控制之前声明，所以可能会不同源于写在类属性里的样式）
	/// </summary>
	[ToolboxData("<{0}:PageCtrl runat=server></{0}:PageCtrl>"), DefaultProperty("EnableCustomerStyle")]
	public class PageCtrl : System.Web.UI.Control, IPostBackDataHandler, IPostBackEventHandler
	{
		#region 变量定义
		/// <summary>
		/// Page numbers are 1-based; page 1 is the starting point and is what switches the nav
		/// images to their greyed variants.
		/// </summary>
		private int _CurPageIndex =1;
		private bool isCount = true;
		/// <summary>
		/// The four nav labels default to image markup under the site install directory; the
		/// getters below may replace them with greyed images.
		/// </summary>
		private string _first = "<img src='"+ SiteOption.Install_Dir +"App_Themes/Images/aPageBegin.gif'>";
		private string _pre = "<img src='"+ SiteOption.Install_Dir +"App_Themes/Images/aPageFront.gif'>";
		private string _next = "<img src='"+ SiteOption.Install_Dir +"App_Themes/Images/aPageNext.gif'>";
		private string _last = "<img src='"+ SiteOption.Install_Dir +"App_Themes/Images/aPageEnd.gif'>";
		private string _ControlType = "";
		private string _btnText = "Go";
		private string _txtCss = "txtclass";
		private string _btnCss = "btnclass";
		/// <summary>
		/// Kept as a string because it is filled from the first cell of the count result;
		/// RecordCount parses it, so it reads 0 until a count has run.
		/// </summary>
		private string _records = "0";
		public enum OrderType {Asc,Desc}
		#endregion  
		
		#region 属性
		#region 控件属性
		[Category("Customer"),Description("设置控件类型名称"),Bindable(true),DefaultValue("DataGrid")]
		public string ControlType
		{
			get{return _ControlType;}
			set {_ControlType = value;}
		}

		[Category("Customer"),Description("设置文本框的样式名称"),Bindable(true),DefaultValue("")]
		public string TextBoxCss
		{
			get{return _txtCss;}
			set {_txtCss = value;}
		}

		[Category("Customer"),Description("设置提交Button的样式名"),Bindable(true),DefaultValue("")]
		public string SubmitButtonCss
		{
			get{return _btnCss;}
			set {_btnCss = value;}
		}

		/// <summary>
		/// 设置首页标题
		/// </summary>
		[Category("Customer"),Description("设置第一个分页按钮的文本"),Bindable(true),DefaultValue("")]
		public string FirstPage
		{
			get
			{
				// The greyed image replaces the stored field rather than only the returned value,
				// so it remains in the field for later reads on this instance.
				if(_CurPageIndex <=1)
					_first = "<img src='" + SiteOption.Install_Dir + "App_Themes/Images/aPageBegin2.gif'>";
				return _first;
			}
			set {_first = value;}
		}

		/// <summary>
		/// 设置上一页标题
		/// </summary>
		[Category("Customer"),Description("设置上一个分页按钮的文本"),Bindable(true),DefaultValue("")]
		public string PrePage
		{
			get
			{
				if(_CurPageIndex <=1)
					_pre = "<img src='" + SiteOption.Install_Dir+ "App_Themes/Images/aPageFront2.gif'>";
				return _pre;
			}
			set {_pre = value;}
		}

		/// <summary>
		/// 设置下一页标题
		/// </summary>
		[Category("Customer"),Description("设置下一个分页按钮的文本"),Bindable(true),DefaultValue("")]
		public string NextPage
		{
			get
			{
				// Compares with _PageCount, which is 0 until GetDataSourcePageCount has run, so
				// before counting any page index counts as the last.
				if(_CurPageIndex >=_PageCount)
					_next = "<img src='" + SiteOption.Install_Dir + "App_Themes/Images/aPageNext2.gif'>";
				return _next;
			}
			set {_next = value;}
		}

		/// <summary>
		/// 设置末页标题
		/// </summary>
		[Category("Customer"),Description("设置最后一个分页按钮的文本"),Bindable(true),DefaultValue("")]
		public string LastPage
		{
			get
			{
				if(_CurPageIndex >=_PageCount)
					_last = "<img src='" + SiteOption.Install_Dir + "App_Themes/Images/aPageEnd2.gif'>";
				return _last;
			}
			set {_last = value;}
		}

		/// <summary>
		/// 设置确定按钮标题 
		/// </summary>
		[Category("Customer"),Description("设置提交按钮的文本"),Bindable(true),DefaultValue("")]
		public string SubmitText
		{
			get {return _btnText;}
			set {_btnText = value;}
		}
		
		/// <summary>
		/// 自定义分页类名 
		/// </summary>
		[Category("Customer"),Description("设置分页控件的样式名称"),Bindable(true),DefaultValue("")]
		public string PageCssClass
		{
			get {return _itemClass;}
			set {_itemClass = value;}
		}

		/// <summary>
		/// 自定义当前页类名 
		/// </summary>
		[Category("Customer"),Description("设置当前选中页的样式名称"),Bindable(true),DefaultValue("")]
		public string CurPageCssClass
		{
			get{return _selectClass;}
			set{_selectClass = value;}
		}
		#endregion

		#region 分页控件属性
		private OrderType itype;
		/// <summary>
		/// 设置排序类型，Asc、Desc
		/// </summary>
		[Category("Customer"),Description("排序方式"),Bindable(true),DefaultValue("")]
		public OrderType Order
		{
			get{return itype;}
			set{itype = value;}
		}

		/// <summary>
		/// 设置标识列字段
		/// </summary>
		[Category("Customer"),Description("设置标识列字段"),Bindable(true),DefaultValue("")]
		public string DataKeyField
		{
			get{return _DataKeyField;}
			set{_DataKeyField = value;}
		}

		/// <summary>
		/// 设置查询条件
		/// </summary>
		[Category("Customer"),Description("设置查询条件"),Bindable(true),DefaultValue("")]
		public string SelectWhere
		{
			get{return _SelectWhere;}
			set{_SelectWhere = value;
				}
		}
		
		/// <summary>
		/// 设置数据源数据集
		/// </summary>
		[Category("Customer"),Description("设置数据源"),Bindable(true),DefaultValue("")]
		public DataView DataSource
		{
			get{return _datasource;}
			set{_datasource = value;}
		}
				
		/// <summary>
		/// 设置要绑定的DataGrid控件（支持数据控件有DataGrid、DataList、GridView）
		/// </summary>
		[Category("Customer"),Description("设置要绑定的DataGrid控件"),Bindable(true),DefaultValue("")]
		public string BindToDataGrid
		{
			get {return _btDGrid;}
			set {_btDGrid = value;}
		}
		
		/// <summary>
		/// 获取或设置当前页码
		/// </summary>
		[Category("Customer"),Description("获取或设置当前页码"),Bindable(true),DefaultValue("")]
		public int CurPageIndex
		{
			get{return _CurPageIndex;}
			set {_CurPageIndex = value;}
		}



		/// <summary>
		/// 设置排序字段
		/// </summary>
		[Category("Customer"),Description("设置排序字段"),Bindable(true),DefaultValue("")]
		public string SortField
		{
			get {return _SortField;}
			set {_SortField = value;}
		}


		/// <summary>
		/// 设置分页大小
		/// </summary>
		[Category("Customer"),Description("设置分页大小"),Bindable(true),DefaultValue("")]
		public int PageSize
		{
			get {return _PageSize;}
			set {_PageSize = value;}
		}
		
		/// <summary>
		/// 设置分页数据源的数据表名
		/// </summary>
		[Category("Customer"),Description("设置数据源表名"),Bindable(true),DefaultValue("")]
		public string TableName
		{get {return _TableName;}
			set { _TableName = value;}}

		/// <summary>
		/// 要查询的列
		/// </summary>
		[Category("Customer"),Description("设置查询字段"),Bindable(true),DefaultValue("")]
		public string SelectFields
		{
			get{return _SelectFields;}
			set {_SelectFields = value;}
		}
		#endregion

		#region 分页统计信息（页数和记录数）
		public int PageCount
		{
			get{return _PageCount;}
		}
		public int RecordCount
		{
			// Throws if _records is not numeric; it is "0" or the text of the first cell of the
			// count query result.
			get { return int.Parse(_records);}

		}
		#endregion

		#endregion  
		#region 变量
		private int _PageSize;
		private int _PageCount;
		private string _TableName ;
		private string _SelectFields;
		private string _SortField;	
		private string _btDGrid;
		private DataView _datasource;
		private string _SelectWhere;
		private string _DataKeyField;
		private string _selectClass;
		private string _itemClass;
		#endregion
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			// The posted value under this control's UniqueID is taken as the page number;
			// returning false means the framework does not call RaisePostDataChangedEvent.
			_CurPageIndex = int.Parse(values[UniqueID]);
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument is the page number put in by GetPostBackEventReference in the nav links
			// or passed to __doPostBack by the Go button, e.g. "3" moves to page 3.
			CurPageIndex = System.Convert.ToInt32(eventArgument);
			// BindGrid reads the page index back from view state, so the new one is saved there first.
			ViewState["CurPageIndex"] = CurPageIndex;
			
			BindGrid();
		}

		#region Render

		protected override void OnInit(EventArgs e)
		{
		}

		/// <summary>
		/// 控件渲染
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{ 
			// Header shows total records, page size and "current/total" pages, e.g. 23 records
			// with PageSize 10 on page 2 shows 2/3.
			output.Write("<Div class=\"" + PageCssClass + "\">" 
				+ "<span>共有记录<label>" + _records + "</label>条</span>" +
				"<span>每页显示<label>" + _PageSize.ToString()+ "</label>条</span>" +
				"<span><label>" + _CurPageIndex.ToString() + "</label>/<label>" + _PageCount.ToString() + "</label>页</span>");
							
			output.Write("<span class=\"list\">");
			// On page 1 or below, First and Previous are written as anchors with no onClick, so
			// they post nothing back.
			if(_CurPageIndex	<=1)
			{
				output.Write( "<label><a >"+ FirstPage	+	"</a></label><label><a >" + PrePage + "</a></label>");
			}
			else
			{
				// Each active link posts back the target page: 1 for first, current minus one for
				// previous.
				output.Write("<label><a onClick=\"javascript:" +
					Page.GetPostBackEventReference(this,System.Convert.ToString(1))+
					"\" title=\"第一页\" class=\"no\">" + FirstPage +"</a></label>");
				output.Write("<label><a onClick=\"javascript:" + 
					Page.GetPostBackEventReference(this,(_CurPageIndex-1).ToString()) +
					"\" title=\"向前翻页\" class=\"no\">" + PrePage + "</a></label>");
			}
						
			// On or past the last page, Next and Last are inert; otherwise they post current plus
			// one and _PageCount.
			if(_CurPageIndex >=_PageCount)
			{
				output.Write("<label><a >"+ NextPage + "</a></label>" + "<label><a >" + LastPage + "</a></label>");
			}
			else
			{
				output.Write("<label><a onClick=\"javascript:" + 
					Page.GetPostBackEventReference(this,(_CurPageIndex+1).ToString()) + 
					"\" title=\"向后翻页\" class=\"no\">"+ NextPage + "</a></label>" );
				output.Write("<label><a onClick=\"javascript:" + 
					Page.GetPostBackEventReference(this,_PageCount.ToString()) +
					"\" title=\"最后一页\" class=\"no\">" + LastPage + "</a></label> ");
			}
			
			
			output.Write("</span>");
			// The text box id is "txt" plus UniqueID; on change it disables the Go button when
			// IsNumber rejects the value or the value exceeds the page count.
			output.Write("<input type=\"text\" id=\"txt"+UniqueID+"\" maxlength=5 class='" + _txtCss + "'"
				+"size=\"5\" value="
				+CurPageIndex
				+" onchange=\"if(! IsNumber(this.value))" +
				"{document.getElementById('btn"+UniqueID+"').disabled=true;return false;}"+
				"document.getElementById('btn"+UniqueID+"').disabled=this.value>"+_PageCount+";\" />");

			string disabled = "";
			// With one page or none there is nowhere to jump, so the Go button is rendered
			// disabled.
			if(PageCount <= 1)
				disabled = "disabled=true";
			// The Go button passes the typed number as the event argument to __doPostBack for this
			// control, which reaches RaisePostBackEvent.
			output.Write("<input type=\"button\" id=btn"+UniqueID+ "  class='" + _btnCss + "' value=\"" + _btnText + "\" onclick=\"if(IsNumber(document.getElementById('txt" + 
				UniqueID + "').value))__doPostBack('" + 
				UniqueID + "',document.getElementById('txt" + UniqueID + "').value);" + 
				"else return false;\" "
				+ disabled + " />");
		
			// Hidden field carrying the current page under the control's UniqueID, the key
			// LoadPostData reads.
			output.Write("<input type=\"hidden\" id=" + UniqueID + " value=" + CurPageIndex + ">");
			output.Write("</Div>");
		}
		#endregion  
		#region 业务逻辑
		#region 获取总页数
		/// <summary>
		/// 获取总页数
		/// </summary>
		private  void GetDataSourcePageCount()//获取数据源的页数
		{
			// Restores table, fields, page size and page index from view state, so
			// SetPostBackValue must have stored them first.
			GetPostBackValue();

			// The count is skipped only when a count is already held in view state; the method
			// clears that entry before returning, so each call runs the count query again.
			if(ViewState["CurPageCount"]==null)
			{
				isCount=true;
			}
			else
				return;
		
			try
			{
				// Parameters match those in BindGrid; only @PageIndex (fixed at 1) and @isCount
				// (true) differ.
				SqlParameter[] parameters = {//定义分页存储过程中需要的参数
												new SqlParameter("@tblName", SqlDbType.VarChar, 255),
												new SqlParameter("@strGotFields", SqlDbType.VarChar, 1000),
												new SqlParameter("@strSort", SqlDbType.VarChar, 200),
												new SqlParameter("@OrderType", SqlDbType.Bit),
												new SqlParameter("@PageSize", SqlDbType.Int),
												new SqlParameter("@PageIndex", SqlDbType.Int),
												new SqlParameter("@strWhere", SqlDbType.VarChar, 2000),
												new SqlParameter("@isCount", SqlDbType.Bit),
				                                new SqlParameter("@PKName",SqlDbType.VarChar,200)
											};
				parameters[0].Value =TableName; //数据表名
				parameters[1].Value = SelectFields; //要查询的列名
				parameters[2].Value = SortField; //排序列名
				// The order cached in view state wins over the Order property, so both queries
				// keep the order from the first binding.
				if(ViewState["order"]!=null)
					parameters[3].Value = (PageCtrl.OrderType)ViewState["order"];
				else
					parameters[3].Value=Order;//排序类型
				parameters[4].Value = PageSize; //分页大小
				parameters[5].Value = 1; //当前页码，这里设为1即可
				parameters[6].Value = SelectWhere;
				parameters[7].Value = isCount; //指定当前为计算总数
				parameters[8].Value = _DataKeyField;//主表的主键

				//下面定义一个表实例，用来存放作为数据源的表

				DataTable dt=SQLServerHelper.RunProcedure("pPageList", parameters, "pagelist").Tables[0];
                if (dt.Rows.Count > 0 && dt!=null)
				{
					// The first cell of the first row of the count result is taken as the record
					// total; with no rows, any count already held in view state is used instead.
					ViewState["CurPageCount"] = dt.Rows[0][0].ToString();
				}
				_records=ViewState["CurPageCount"].ToString();
				// Page count is the total divided by page size, rounded up: 23 records with
				// PageSize 10 gives Ceiling(2.3) = 3.
				_PageCount = System.Convert.ToInt32(Math.Ceiling(
					System.Convert.ToDouble(ViewState["CurPageCount"])/
					System.Convert.ToDouble(PageSize)));
			}
			catch(Exception ex)
			{
				// A failed count is reported by writing the exception message into the response;
				// _records and _PageCount keep their previous values.
				Page.Response.Write(ex.Message);
			}
			
			// Clearing the count means it is not carried in view state to the next request.
			ViewState["CurPageCount"]=null;
			// Stores the order only once; later changes to Order do not replace it.
			if(ViewState["order"]==null)
				ViewState["order"]=Order;
		}
		#endregion
		
		#region 绑定列表数据源
		/// <summary>
		/// 绑定列表数据源
		/// </summary>
		public void BindGrid()
		{
			DataSet ds = new DataSet();
			#region 处理直接输入的页码
			// Skipped only on a first binding at page 1 with no saved settings; otherwise the
			// saved settings are reloaded before querying.
			if(!(this.CurPageIndex <= 1 && ViewState["TableName"] == null))
			{
				// An unchanged filter means the saved settings still apply; a new filter is saved
				// and the settings are re-stored before they are read back.
				if(SelectWhere == (string)ViewState["SelectWhere"])
					GetPostBackValue();
				else
				{
					ViewState["SelectWhere"] = this.SelectWhere;
					SetPostBackValue();
					GetPostBackValue();
				}
			}
			#endregion

			// False makes pPageList return the rows of page _CurPageIndex rather than a count.
			isCount = false;
			SqlParameter[] parameters = {//定义分页存储过程中需要的参数
											new SqlParameter("@tblName", SqlDbType.VarChar, 255),
											new SqlParameter("@strGotFields", SqlDbType.VarChar, 1000),
											new SqlParameter("@strSort", SqlDbType.VarChar, 200),
											new SqlParameter("@OrderType", SqlDbType.Bit),
											new SqlParameter("@PageSize", SqlDbType.Int),
											new SqlParameter("@PageIndex", SqlDbType.Int),
											new SqlParameter("@strWhere", SqlDbType.VarChar, 2000),
											new SqlParameter("@isCount", SqlDbType.Bit),
				                            new SqlParameter("@PKName",SqlDbType.VarChar,200)
										};
			parameters[0].Value =TableName; //数据表名
			parameters[1].Value = SelectFields; //要查询的列名
			parameters[2].Value = SortField; //排序列名
			if(ViewState["order"]!=null)
				parameters[3].Value = (PageCtrl.OrderType)ViewState["order"];
			else
				parameters[3].Value=Order;//排序类型
			parameters[4].Value = PageSize; //分页大小
			parameters[5].Value = _CurPageIndex; //当前页码
			parameters[6].Value = SelectWhere;
			parameters[7].Value = isCount; //指定当前不为计算总数
			parameters[8].Value = _DataKeyField;//主表的主键
			// The first table of the result becomes the data source; its DefaultView is what gets
			// bound.
			ds = SQLServerHelper.RunProcedure("pPageList", parameters, "pagelist");
			
			_datasource = ds.Tables[0].DefaultView;
			// ControlType must exactly match one of the four names; the target is found by
			// BindToDataGrid's id in the parent's controls, and any other type name throws.
			if(ControlType == "DataList")
 			{
				DataList dl = (DataList)Parent.FindControl(BindToDataGrid);
				dl.DataSource = _datasource;
				dl.DataBind();
			}
		 else if(ControlType == "DataGrid")
		 {
			DataGrid dg = (DataGrid)Parent.FindControl(BindToDataGrid);
			dg.DataSource = _datasource;
			dg.DataBind();
		 }
		 else if(ControlType == "Repeater")
		 {
			Repeater rp = (Repeater)Parent.FindControl(BindToDataGrid);
			rp.DataSource = _datasource;
			rp.DataBind();
		 }
		 else if(ControlType == "GridView")
		 {
			GridView gv = (GridView)Parent.FindControl(BindToDataGrid);
			gv.DataSource = _datasource;
			gv.DataBind();
		 }
		 else
			 throw new Exception("要绑定的控件类型错误");
			
			// Saves the page index, and on page 1 all query settings, so postbacks can rebuild the
			// query.
			SetPostBackValue();
		
			// The count runs after binding, so PageCount and RecordCount are only valid once
			// BindGrid has completed.
			GetDataSourcePageCount();
			if(ViewState["order"]==null)
				ViewState["order"]=Order;
		}
		#endregion
		
		#region 页面状态变量的保存和读取
		/// <summary>
		/// 保存页面变量
		/// </summary>
		private void SetPostBackValue()
		{
			// Settings are saved when on page 1 or when the filter differs from the saved one, and
			// even then only if on page 1 with a non-empty TableName: page 1 of table "T" saves
			// everything, page 3 with the same filter saves only the index.
			if(!(this.CurPageIndex > 1 && SelectWhere == (string)ViewState["SelectWhere"]))
			{
				if(( CurPageIndex <= 1) && (TableName != null && TableName != string.Empty))
				{
					ViewState["TableName"] = this.TableName;
					ViewState["SelectFields"] = this.SelectFields;
					ViewState["DataKeyField"] = this.DataKeyField;
					ViewState["PageSize"] = this.PageSize;
					ViewState["BindToDataGrid"] = this.BindToDataGrid;
					ViewState["SelectWhere"]= this.SelectWhere;
					ViewState["SortField"] = this.SortField;
					
					ViewState["CurPageIndex"] = this.CurPageIndex;
				}
				
			}
			// The page index is stored on every call, whatever the branch above decided.
			ViewState["CurPageIndex"] = this.CurPageIndex;
		}
		/// <summary>
		/// 获取页面变量
		/// </summary>
		private void GetPostBackValue()
		{
			// Calls ToString on each entry, so every key except SelectWhere must already be in
			// view state.
			TableName = ViewState["TableName"].ToString(); 
			SelectFields = ViewState["SelectFields"].ToString();
			DataKeyField = ViewState["DataKeyField"].ToString();
			PageSize = int.Parse(ViewState["PageSize"].ToString());
			BindToDataGrid = ViewState["BindToDataGrid"].ToString();
			SelectWhere = (string)ViewState["SelectWhere"];
			SortField = ViewState["SortField"].ToString();
			// CurPageIndex is overwritten from view state, so a page index set before this call is
			// kept only if it was stored there first, as RaisePostBackEvent does.
			CurPageIndex = int.Parse(ViewState["CurPageIndex"].ToString());
		}
		#endregion
		#endregion
	}

}
