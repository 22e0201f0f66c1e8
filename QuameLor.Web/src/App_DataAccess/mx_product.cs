/*
 * Maps each row of the dbo.mx_product table to an mx_product object for LINQ to SQL, with one
 * private field per column and a public property over each field. The mapping attributes tell the
 * DataContext which column each property binds to and which private field to fill, so rows read
 * from the database are written straight into the fields without running any setter or raising any
 * event. Every setter follows the same order: return early when the value is unchanged, raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. The
 * DataContext listens to PropertyChanging to learn that a loaded object is about to change, and
 * SubmitChanges later writes the changed values back as UPDATE statements.
 */
namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Linq.Expressions;
	using System;
	using System.ComponentModel;

	
	/// <summary>
	/// Binds the class to dbo.mx_product; the DataContext builds its SELECT, INSERT and UPDATE
	/// statements only from members carrying a ColumnAttribute, so a property added without one is
	/// never read from or written to the table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_product")]
	public class mx_product : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared, read-only-in-practice instance is passed for every PropertyChanging event,
		/// which saves an allocation per change but means handlers cannot learn from these
		/// arguments which property is changing; the property name only arrives with
		/// PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the database identity key; on a new object it stays 0 until SubmitChanges inserts
		/// the row and copies the generated key back into this field.
		/// </summary>
		private int _pro_ID;
		
		/// <summary>
		/// Backs a NOT NULL column, yet a freshly constructed object starts with null here, so it
		/// has to be assigned before the object is inserted or the database rejects the row.
		/// </summary>
		private string _pro_Property;
		
		private string _cid;
		
		private System.Nullable<int> _pro_BrandID;
		
		private string _pro_Name;
		
		private string _pro_Model;
		
		private string _pro_NO;
		
		private string _pro_KeyWord;
		
		/// <summary>
		/// Float columns surface as double?, so prices here are binary floating point: 0.1 + 0.2
		/// gives 0.30000000000000004 rather than 0.3, and sums of these prices may need rounding
		/// before display or comparison.
		/// </summary>
		private System.Nullable<double> _pro_ShopPrice;
		
		private System.Nullable<double> _pro_MarketPrice;
		
		private string _pro_RatingDiscount;
		
		private System.Nullable<double> _pro_EPoints;
		
		private System.Nullable<double> _pro_DonateIntegral;
		
		private string _pro_Images;
		
		private string _pro_Thumbnail;
		
		private string _pro_Original;
		
		private string _pro_Synopsis;
		
		/// <summary>
		/// Backs a SQL text column, which has no declared length limit, unlike the varchar columns
		/// around it.
		/// </summary>
		private string _pro_Content;
		
		private string _pro_MetaKeywords;
		
		private string _pro_MetaDescription;
		
		private string _pro_MetaTitle;
		
		private System.Nullable<double> _pro_Weight;
		
		private System.Nullable<int> _pro_WeightUnit;
		
		private System.Nullable<int> _pro_Stock;
		
		private string _pro_Unit;
		
		private System.Nullable<int> _pro_Alarm;
		
		private System.Nullable<int> _pro_AuditCount;
		
		private System.Nullable<int> _pro_Audit;
		
		private string _pro_State;
		
		private string _pro_Designation;
		
		private string _pro_RelatingproID;
		
		private string _pro_RelatingArtID;
		
		/// <summary>
		/// SQL datetime stores time to about a third of a millisecond, so a DateTime read back
		/// after saving can differ from the one assigned by a few ticks.
		/// </summary>
		private System.Nullable<System.DateTime> _pro_CreateTime;
		
		private System.Nullable<System.DateTime> _pro_UpdateTime;
		
		private System.Nullable<int> _pro_OnClicks;
		
		private System.Nullable<int> _pro_IsAllowComment;
		
		/// <summary>
		/// Plain int rather than int?, because the column is NOT NULL; a new object therefore
		/// inserts 0 here unless the caller sets it.
		/// </summary>
		private int _pro_SaleNum;
		
		private System.Nullable<double> _pro_CostPrice;
		
		private System.Nullable<System.DateTime> _pro_AutoUp;
		
		private System.Nullable<System.DateTime> _pro_AutoDown;
		
		private System.Nullable<int> _pro_IsAuto;
		
		private System.Nullable<int> _pro_SaleType;
		
		private System.Nullable<double> _pro_IntegralPrice;
		
		private string _pro_Area;
		
		private System.Nullable<int> _pro_PutoutID;
		
		private System.Nullable<int> _pro_PutoutType;
		
		private string _pro_Templates;
		
		private string _pro_ContentTemplate;
		
		private string _pro_color;
		
		private string _pro_colorimg;
		
		private string _pro_washtype;
		
		private string _pro_size;
		
		private System.Nullable<int> _pro_isgift;
		
		private string _pro_sizeproperty;
		
		/// <summary>
		/// The only decimal field, matching the Decimal(18,2) column, while the other money-like
		/// values use double.
		/// </summary>
		private System.Nullable<decimal> _pro_GiftPrice;
		
		private System.Nullable<int> _pro_isLack;
		
		private System.Nullable<int> _pro_isInvocation;
		
		private System.Nullable<int> _pro_isFlush;
		
		private string _cid_other;

		/// <summary>
		/// Leaves every field at its default: strings and nullable values null, the two int fields
		/// 0; the setters are not called here, so no events fire during construction.
		/// </summary>
		public mx_product()
		{
		}
		
		/// <summary>
		/// IsDbGenerated means the INSERT leaves this column out and lets the database assign it,
		/// and AutoSync.OnInsert makes SubmitChanges read that value back into _pro_ID; as the
		/// primary key it is also what the DataContext uses to recognise the same row across
		/// queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_ID
		{
			get
			{
				return this._pro_ID;
			}
			set
			{
				// Skipping equal values keeps the object from being reported as changed when a
				// form writes back the value it just read, so no needless UPDATE is issued.
				if ((this._pro_ID != value))
				{
					// Raised before the field changes so a listening DataContext can still capture
					// the original value it needs for the UPDATE and its concurrency check.
					this.SendPropertyChanging();
					this._pro_ID = value;
					// Raised after the store so a handler that reads pro_ID back sees the new
					// value.
					this.SendPropertyChanged("pro_ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks this string as mandatory to LINQ to SQL, matching the NOT NULL
		/// column that holds up to 2000 non-Unicode characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Property", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string pro_Property
		{
			get
			{
				return this._pro_Property;
			}
			set
			{
				// String != compares contents, not references, so assigning a different instance
				// holding the same text raises no events.
				if ((this._pro_Property != value))
				{
					this.SendPropertyChanging();
					this._pro_Property = value;
					this.SendPropertyChanged("pro_Property");
				}
			}
		}
		
		/// <summary>
		/// The Storage name must match the private field exactly, because the DataContext locates
		/// the field by that string; renaming _cid without updating it breaks the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cid", DbType="VarChar(100)")]
		public string cid
		{
			get
			{
				return this._cid;
			}
			set
			{
				if ((this._cid != value))
				{
					this.SendPropertyChanging();
					this._cid = value;
					this.SendPropertyChanged("cid");
				}
			}
		}
		
		/// <summary>
		/// Int columns without NOT NULL map to int?, so a missing brand value reads back as null
		/// rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_BrandID", DbType="Int")]
		public System.Nullable<int> pro_BrandID
		{
			get
			{
				return this._pro_BrandID;
			}
			set
			{
				// The lifted != on int? treats null and null as equal and null against 5 as
				// unequal, so clearing an already-null value raises nothing, while clearing a
				// value of 5 raises both events.
				if ((this._pro_BrandID != value))
				{
					this.SendPropertyChanging();
					this._pro_BrandID = value;
					this.SendPropertyChanged("pro_BrandID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Name", DbType="VarChar(200)")]
		public string pro_Name
		{
			get
			{
				return this._pro_Name;
			}
			set
			{
				// Like every setter here, this only tracks the change in memory; nothing reaches
				// the database until SubmitChanges runs on the DataContext that loaded or attached
				// this object.
				if ((this._pro_Name != value))
				{
					this.SendPropertyChanging();
					this._pro_Name = value;
					this.SendPropertyChanged("pro_Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Model", DbType="VarChar(100)")]
		public string pro_Model
		{
			get
			{
				return this._pro_Model;
			}
			set
			{
				if ((this._pro_Model != value))
				{
					this.SendPropertyChanging();
					this._pro_Model = value;
					this.SendPropertyChanged("pro_Model");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_NO", DbType="VarChar(100)")]
		public string pro_NO
		{
			get
			{
				return this._pro_NO;
			}
			set
			{
				if ((this._pro_NO != value))
				{
					this.SendPropertyChanging();
					this._pro_NO = value;
					this.SendPropertyChanged("pro_NO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_KeyWord", DbType="VarChar(200)")]
		public string pro_KeyWord
		{
			get
			{
				return this._pro_KeyWord;
			}
			set
			{
				if ((this._pro_KeyWord != value))
				{
					this.SendPropertyChanging();
					this._pro_KeyWord = value;
					this.SendPropertyChanged("pro_KeyWord");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ShopPrice", DbType="Float")]
		public System.Nullable<double> pro_ShopPrice
		{
			get
			{
				return this._pro_ShopPrice;
			}
			set
			{
				// For double? the comparison follows IEEE rules, so assigning NaN when NaN is
				// already stored still counts as a change and raises both events.
				if ((this._pro_ShopPrice != value))
				{
					this.SendPropertyChanging();
					this._pro_ShopPrice = value;
					this.SendPropertyChanged("pro_ShopPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_MarketPrice", DbType="Float")]
		public System.Nullable<double> pro_MarketPrice
		{
			get
			{
				return this._pro_MarketPrice;
			}
			set
			{
				if ((this._pro_MarketPrice != value))
				{
					this.SendPropertyChanging();
					this._pro_MarketPrice = value;
					this.SendPropertyChanged("pro_MarketPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_RatingDiscount", DbType="VarChar(500)")]
		public string pro_RatingDiscount
		{
			get
			{
				return this._pro_RatingDiscount;
			}
			set
			{
				if ((this._pro_RatingDiscount != value))
				{
					this.SendPropertyChanging();
					this._pro_RatingDiscount = value;
					this.SendPropertyChanged("pro_RatingDiscount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_EPoints", DbType="Float")]
		public System.Nullable<double> pro_EPoints
		{
			get
			{
				return this._pro_EPoints;
			}
			set
			{
				if ((this._pro_EPoints != value))
				{
					this.SendPropertyChanging();
					this._pro_EPoints = value;
					this.SendPropertyChanged("pro_EPoints");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_DonateIntegral", DbType="Float")]
		public System.Nullable<double> pro_DonateIntegral
		{
			get
			{
				return this._pro_DonateIntegral;
			}
			set
			{
				if ((this._pro_DonateIntegral != value))
				{
					this.SendPropertyChanging();
					this._pro_DonateIntegral = value;
					this.SendPropertyChanged("pro_DonateIntegral");
				}
			}
		}
		
		/// <summary>
		/// VarChar(200) bounds the text the column can hold; a longer string fails at the database
		/// when changes are submitted rather than when it is assigned here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Images", DbType="VarChar(200)")]
		public string pro_Images
		{
			get
			{
				return this._pro_Images;
			}
			set
			{
				if ((this._pro_Images != value))
				{
					this.SendPropertyChanging();
					this._pro_Images = value;
					this.SendPropertyChanged("pro_Images");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Thumbnail", DbType="VarChar(200)")]
		public string pro_Thumbnail
		{
			get
			{
				return this._pro_Thumbnail;
			}
			set
			{
				if ((this._pro_Thumbnail != value))
				{
					this.SendPropertyChanging();
					this._pro_Thumbnail = value;
					this.SendPropertyChanged("pro_Thumbnail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Original", DbType="VarChar(200)")]
		public string pro_Original
		{
			get
			{
				return this._pro_Original;
			}
			set
			{
				if ((this._pro_Original != value))
				{
					this.SendPropertyChanging();
					this._pro_Original = value;
					this.SendPropertyChanged("pro_Original");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Synopsis", DbType="VarChar(3000)")]
		public string pro_Synopsis
		{
			get
			{
				return this._pro_Synopsis;
			}
			set
			{
				if ((this._pro_Synopsis != value))
				{
					this.SendPropertyChanging();
					this._pro_Synopsis = value;
					this.SendPropertyChanged("pro_Synopsis");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this text column out of the optimistic concurrency check, so an
		/// UPDATE or DELETE matches on the original values of the other columns, which keep the
		/// default check, but not on this one; a concurrent edit to the content alone is silently
		/// overwritten.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Content", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string pro_Content
		{
			get
			{
				return this._pro_Content;
			}
			set
			{
				// When this comparison detects a change, the whole new string is sent in the
				// UPDATE, however long the text column's content is.
				if ((this._pro_Content != value))
				{
					this.SendPropertyChanging();
					this._pro_Content = value;
					this.SendPropertyChanged("pro_Content");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_MetaKeywords", DbType="VarChar(200)")]
		public string pro_MetaKeywords
		{
			get
			{
				return this._pro_MetaKeywords;
			}
			set
			{
				if ((this._pro_MetaKeywords != value))
				{
					this.SendPropertyChanging();
					this._pro_MetaKeywords = value;
					this.SendPropertyChanged("pro_MetaKeywords");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_MetaDescription", DbType="VarChar(500)")]
		public string pro_MetaDescription
		{
			get
			{
				return this._pro_MetaDescription;
			}
			set
			{
				if ((this._pro_MetaDescription != value))
				{
					this.SendPropertyChanging();
					this._pro_MetaDescription = value;
					this.SendPropertyChanged("pro_MetaDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_MetaTitle", DbType="VarChar(500)")]
		public string pro_MetaTitle
		{
			get
			{
				return this._pro_MetaTitle;
			}
			set
			{
				if ((this._pro_MetaTitle != value))
				{
					this.SendPropertyChanging();
					this._pro_MetaTitle = value;
					this.SendPropertyChanged("pro_MetaTitle");
				}
			}
		}
		
		/// <summary>
		/// Weight is stored separately from pro_WeightUnit, as a double? and an int?, so both may
		/// be null independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Weight", DbType="Float")]
		public System.Nullable<double> pro_Weight
		{
			get
			{
				return this._pro_Weight;
			}
			set
			{
				if ((this._pro_Weight != value))
				{
					this.SendPropertyChanging();
					this._pro_Weight = value;
					this.SendPropertyChanged("pro_Weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_WeightUnit", DbType="Int")]
		public System.Nullable<int> pro_WeightUnit
		{
			get
			{
				return this._pro_WeightUnit;
			}
			set
			{
				if ((this._pro_WeightUnit != value))
				{
					this.SendPropertyChanging();
					this._pro_WeightUnit = value;
					this.SendPropertyChanged("pro_WeightUnit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Stock", DbType="Int")]
		public System.Nullable<int> pro_Stock
		{
			get
			{
				// The stock figure is returned as stored; nothing in this class checks it against
				// pro_Alarm or keeps it from going negative.
				return this._pro_Stock;
			}
			set
			{
				if ((this._pro_Stock != value))
				{
					this.SendPropertyChanging();
					this._pro_Stock = value;
					this.SendPropertyChanged("pro_Stock");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Unit", DbType="VarChar(50)")]
		public string pro_Unit
		{
			get
			{
				return this._pro_Unit;
			}
			set
			{
				if ((this._pro_Unit != value))
				{
					this.SendPropertyChanging();
					this._pro_Unit = value;
					this.SendPropertyChanged("pro_Unit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Alarm", DbType="Int")]
		public System.Nullable<int> pro_Alarm
		{
			get
			{
				return this._pro_Alarm;
			}
			set
			{
				if ((this._pro_Alarm != value))
				{
					this.SendPropertyChanging();
					this._pro_Alarm = value;
					this.SendPropertyChanged("pro_Alarm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_AuditCount", DbType="Int")]
		public System.Nullable<int> pro_AuditCount
		{
			get
			{
				return this._pro_AuditCount;
			}
			set
			{
				if ((this._pro_AuditCount != value))
				{
					this.SendPropertyChanging();
					this._pro_AuditCount = value;
					this.SendPropertyChanged("pro_AuditCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Audit", DbType="Int")]
		public System.Nullable<int> pro_Audit
		{
			get
			{
				return this._pro_Audit;
			}
			set
			{
				if ((this._pro_Audit != value))
				{
					this.SendPropertyChanging();
					this._pro_Audit = value;
					this.SendPropertyChanged("pro_Audit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_State", DbType="VarChar(200)")]
		public string pro_State
		{
			get
			{
				return this._pro_State;
			}
			set
			{
				if ((this._pro_State != value))
				{
					this.SendPropertyChanging();
					this._pro_State = value;
					this.SendPropertyChanged("pro_State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Designation", DbType="VarChar(100)")]
		public string pro_Designation
		{
			get
			{
				return this._pro_Designation;
			}
			set
			{
				if ((this._pro_Designation != value))
				{
					this.SendPropertyChanging();
					this._pro_Designation = value;
					this.SendPropertyChanged("pro_Designation");
				}
			}
		}
		
		/// <summary>
		/// Second mandatory string column besides pro_Property; a new object starts with null here
		/// and must get a value before it is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_RelatingproID", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string pro_RelatingproID
		{
			get
			{
				return this._pro_RelatingproID;
			}
			set
			{
				if ((this._pro_RelatingproID != value))
				{
					this.SendPropertyChanging();
					this._pro_RelatingproID = value;
					this.SendPropertyChanged("pro_RelatingproID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_RelatingArtID", DbType="VarChar(1000)")]
		public string pro_RelatingArtID
		{
			get
			{
				return this._pro_RelatingArtID;
			}
			set
			{
				if ((this._pro_RelatingArtID != value))
				{
					this.SendPropertyChanging();
					this._pro_RelatingArtID = value;
					this.SendPropertyChanged("pro_RelatingArtID");
				}
			}
		}
		
		/// <summary>
		/// A DateTime earlier than the SQL datetime range, such as DateTime.MinValue, cannot be
		/// stored, so leaving this null is the way to record no time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_CreateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> pro_CreateTime
		{
			get
			{
				return this._pro_CreateTime;
			}
			set
			{
				if ((this._pro_CreateTime != value))
				{
					this.SendPropertyChanging();
					this._pro_CreateTime = value;
					this.SendPropertyChanged("pro_CreateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_UpdateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> pro_UpdateTime
		{
			get
			{
				return this._pro_UpdateTime;
			}
			set
			{
				if ((this._pro_UpdateTime != value))
				{
					this.SendPropertyChanging();
					this._pro_UpdateTime = value;
					this.SendPropertyChanged("pro_UpdateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_OnClicks", DbType="Int")]
		public System.Nullable<int> pro_OnClicks
		{
			get
			{
				return this._pro_OnClicks;
			}
			set
			{
				if ((this._pro_OnClicks != value))
				{
					this.SendPropertyChanging();
					this._pro_OnClicks = value;
					this.SendPropertyChanged("pro_OnClicks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_IsAllowComment", DbType="Int")]
		public System.Nullable<int> pro_IsAllowComment
		{
			get
			{
				return this._pro_IsAllowComment;
			}
			set
			{
				if ((this._pro_IsAllowComment != value))
				{
					this.SendPropertyChanging();
					this._pro_IsAllowComment = value;
					this.SendPropertyChanged("pro_IsAllowComment");
				}
			}
		}
		
		/// <summary>
		/// Because this is an int, the setter compares plain values; 0 is a real stored value here,
		/// not a marker for missing data.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_SaleNum", DbType="Int NOT NULL")]
		public int pro_SaleNum
		{
			get
			{
				return this._pro_SaleNum;
			}
			set
			{
				if ((this._pro_SaleNum != value))
				{
					this.SendPropertyChanging();
					this._pro_SaleNum = value;
					this.SendPropertyChanged("pro_SaleNum");
				}
			}
		}
		
		/// <summary>
		/// Cost, shop and market prices share the double? mapping, so any margin computed from them
		/// inherits the same floating-point rounding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_CostPrice", DbType="Float")]
		public System.Nullable<double> pro_CostPrice
		{
			get
			{
				return this._pro_CostPrice;
			}
			set
			{
				if ((this._pro_CostPrice != value))
				{
					this.SendPropertyChanging();
					this._pro_CostPrice = value;
					this.SendPropertyChanged("pro_CostPrice");
				}
			}
		}
		
		/// <summary>
		/// Both scheduling times are plain nullable columns; nothing in this class compares them to
		/// each other or to the current time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_AutoUp", DbType="DateTime")]
		public System.Nullable<System.DateTime> pro_AutoUp
		{
			get
			{
				return this._pro_AutoUp;
			}
			set
			{
				if ((this._pro_AutoUp != value))
				{
					this.SendPropertyChanging();
					this._pro_AutoUp = value;
					this.SendPropertyChanged("pro_AutoUp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_AutoDown", DbType="DateTime")]
		public System.Nullable<System.DateTime> pro_AutoDown
		{
			get
			{
				return this._pro_AutoDown;
			}
			set
			{
				if ((this._pro_AutoDown != value))
				{
					this.SendPropertyChanging();
					this._pro_AutoDown = value;
					this.SendPropertyChanged("pro_AutoDown");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_IsAuto", DbType="Int")]
		public System.Nullable<int> pro_IsAuto
		{
			get
			{
				return this._pro_IsAuto;
			}
			set
			{
				if ((this._pro_IsAuto != value))
				{
					this.SendPropertyChanging();
					this._pro_IsAuto = value;
					this.SendPropertyChanged("pro_IsAuto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_SaleType", DbType="Int")]
		public System.Nullable<int> pro_SaleType
		{
			get
			{
				return this._pro_SaleType;
			}
			set
			{
				if ((this._pro_SaleType != value))
				{
					this.SendPropertyChanging();
					this._pro_SaleType = value;
					this.SendPropertyChanged("pro_SaleType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_IntegralPrice", DbType="Float")]
		public System.Nullable<double> pro_IntegralPrice
		{
			get
			{
				return this._pro_IntegralPrice;
			}
			set
			{
				if ((this._pro_IntegralPrice != value))
				{
					this.SendPropertyChanging();
					this._pro_IntegralPrice = value;
					this.SendPropertyChanged("pro_IntegralPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Area", DbType="VarChar(50)")]
		public string pro_Area
		{
			get
			{
				return this._pro_Area;
			}
			set
			{
				if ((this._pro_Area != value))
				{
					this.SendPropertyChanging();
					this._pro_Area = value;
					this.SendPropertyChanged("pro_Area");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_PutoutID", DbType="Int")]
		public System.Nullable<int> pro_PutoutID
		{
			get
			{
				return this._pro_PutoutID;
			}
			set
			{
				if ((this._pro_PutoutID != value))
				{
					this.SendPropertyChanging();
					this._pro_PutoutID = value;
					this.SendPropertyChanged("pro_PutoutID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_PutoutType", DbType="Int")]
		public System.Nullable<int> pro_PutoutType
		{
			get
			{
				return this._pro_PutoutType;
			}
			set
			{
				if ((this._pro_PutoutType != value))
				{
					this.SendPropertyChanging();
					this._pro_PutoutType = value;
					this.SendPropertyChanged("pro_PutoutType");
				}
			}
		}
		
		/// <summary>
		/// NVarChar stores Unicode, unlike the VarChar columns elsewhere, which keep only the
		/// characters the database code page can represent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Templates", DbType="NVarChar(50)")]
		public string pro_Templates
		{
			get
			{
				return this._pro_Templates;
			}
			set
			{
				if ((this._pro_Templates != value))
				{
					this.SendPropertyChanging();
					this._pro_Templates = value;
					this.SendPropertyChanged("pro_Templates");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ContentTemplate", DbType="NVarChar(50)")]
		public string pro_ContentTemplate
		{
			get
			{
				return this._pro_ContentTemplate;
			}
			set
			{
				if ((this._pro_ContentTemplate != value))
				{
					this.SendPropertyChanging();
					this._pro_ContentTemplate = value;
					this.SendPropertyChanged("pro_ContentTemplate");
				}
			}
		}
		
		/// <summary>
		/// The color, size and wash fields are independent strings; this class neither parses nor
		/// checks them against each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_color", DbType="VarChar(50)")]
		public string pro_color
		{
			get
			{
				return this._pro_color;
			}
			set
			{
				if ((this._pro_color != value))
				{
					this.SendPropertyChanging();
					this._pro_color = value;
					this.SendPropertyChanged("pro_color");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_colorimg", DbType="VarChar(200)")]
		public string pro_colorimg
		{
			get
			{
				return this._pro_colorimg;
			}
			set
			{
				if ((this._pro_colorimg != value))
				{
					this.SendPropertyChanging();
					this._pro_colorimg = value;
					this.SendPropertyChanged("pro_colorimg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_washtype", DbType="VarChar(200)")]
		public string pro_washtype
		{
			get
			{
				return this._pro_washtype;
			}
			set
			{
				if ((this._pro_washtype != value))
				{
					this.SendPropertyChanging();
					this._pro_washtype = value;
					this.SendPropertyChanged("pro_washtype");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_size", DbType="VarChar(200)")]
		public string pro_size
		{
			get
			{
				return this._pro_size;
			}
			set
			{
				if ((this._pro_size != value))
				{
					this.SendPropertyChanging();
					this._pro_size = value;
					this.SendPropertyChanged("pro_size");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_isgift", DbType="Int")]
		public System.Nullable<int> pro_isgift
		{
			get
			{
				return this._pro_isgift;
			}
			set
			{
				if ((this._pro_isgift != value))
				{
					this.SendPropertyChanging();
					this._pro_isgift = value;
					this.SendPropertyChanged("pro_isgift");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_sizeproperty", DbType="VarChar(1000)")]
		public string pro_sizeproperty
		{
			get
			{
				return this._pro_sizeproperty;
			}
			set
			{
				if ((this._pro_sizeproperty != value))
				{
					this.SendPropertyChanging();
					this._pro_sizeproperty = value;
					this.SendPropertyChanged("pro_sizeproperty");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps two fractional digits, so the database rounds a value such as 9.999
		/// to 10.00 and that is what a later read returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_GiftPrice", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> pro_GiftPrice
		{
			get
			{
				return this._pro_GiftPrice;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 1.00m over a stored 1.0m counts as
				// no change and raises no events.
				if ((this._pro_GiftPrice != value))
				{
					this.SendPropertyChanging();
					this._pro_GiftPrice = value;
					this.SendPropertyChanged("pro_GiftPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_isLack", DbType="Int")]
		public System.Nullable<int> pro_isLack
		{
			get
			{
				return this._pro_isLack;
			}
			set
			{
				if ((this._pro_isLack != value))
				{
					this.SendPropertyChanging();
					this._pro_isLack = value;
					this.SendPropertyChanged("pro_isLack");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_isInvocation", DbType="Int")]
		public System.Nullable<int> pro_isInvocation
		{
			get
			{
				return this._pro_isInvocation;
			}
			set
			{
				if ((this._pro_isInvocation != value))
				{
					this.SendPropertyChanging();
					this._pro_isInvocation = value;
					this.SendPropertyChanged("pro_isInvocation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_isFlush", DbType="Int")]
		public System.Nullable<int> pro_isFlush
		{
			get
			{
				return this._pro_isFlush;
			}
			set
			{
				if ((this._pro_isFlush != value))
				{
					this.SendPropertyChanging();
					this._pro_isFlush = value;
					this.SendPropertyChanged("pro_isFlush");
				}
			}
		}
		
		/// <summary>
		/// Last mapped column; a column added to the table needs both a field above and a property
		/// like this one before LINQ to SQL will read it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cid_other", DbType="VarChar(100)")]
		public string cid_other
		{
			get
			{
				return this._cid_other;
			}
			set
			{
				if ((this._cid_other != value))
				{
					this.SendPropertyChanging();
					this._cid_other = value;
					// The literal name passed here must match the property name, since binding
					// code that listens to PropertyChanged looks properties up by that string;
					// renaming a property without this string leaves listeners refreshing the
					// wrong name or none.
					this.SendPropertyChanged("cid_other");
				}
			}
		}
		
		/// <summary>
		/// Fired by every setter just before a value changes; a DataContext tracking this object
		/// subscribes here to snapshot the original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Fired after a value has been stored, carrying the property name, which is what UI data
		/// binding listens to.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add its own behaviour, but an override that does not call the
		/// base stops tracking, because the DataContext learns of changes through this event.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, as for an object never loaded or attached by a DataContext, the
			// event is null and the change goes unreported.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after the field holds the new value; like SendPropertyChanging it does
		/// nothing when nobody is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing notification, this allocates new arguments on each call
				// because each one carries the specific property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
