namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productauction.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productauction")]
	public class mx_productauction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _productid;
		
		private string _productName;
		
		private string _auctionname;
		
		private string _description;
		
		private System.DateTime _starttime;
		
		private System.DateTime _endtime;
		
		private decimal _price;
		
		private decimal _pricerange;
		
		private decimal _deposit;
		
		private int _PutoutID;
		
		private int _PutoutTypeID;
		
		public mx_productauction()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_productid", DbType="Int NOT NULL")]
		public int productid
		{
			get
			{
				return this._productid;
			}
			set
			{
				if ((this._productid != value))
				{
					this.SendPropertyChanging();
					this._productid = value;
					this.SendPropertyChanged("productid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_productName", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string productName
		{
			get
			{
				return this._productName;
			}
			set
			{
				if ((this._productName != value))
				{
					this.SendPropertyChanging();
					this._productName = value;
					this.SendPropertyChanged("productName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_auctionname", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string auctionname
		{
			get
			{
				return this._auctionname;
			}
			set
			{
				if ((this._auctionname != value))
				{
					this.SendPropertyChanging();
					this._auctionname = value;
					this.SendPropertyChanged("auctionname");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(2000) NOT NULL", CanBeNull=false)]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_starttime", DbType="DateTime NOT NULL")]
		public System.DateTime starttime
		{
			get
			{
				return this._starttime;
			}
			set
			{
				if ((this._starttime != value))
				{
					this.SendPropertyChanging();
					this._starttime = value;
					this.SendPropertyChanged("starttime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_endtime", DbType="DateTime NOT NULL")]
		public System.DateTime endtime
		{
			get
			{
				return this._endtime;
			}
			set
			{
				if ((this._endtime != value))
				{
					this.SendPropertyChanging();
					this._endtime = value;
					this.SendPropertyChanged("endtime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Decimal(18,2) NOT NULL")]
		public decimal price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					this.SendPropertyChanging();
					this._price = value;
					this.SendPropertyChanged("price");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pricerange", DbType="Decimal(18,2) NOT NULL")]
		public decimal pricerange
		{
			get
			{
				return this._pricerange;
			}
			set
			{
				if ((this._pricerange != value))
				{
					this.SendPropertyChanging();
					this._pricerange = value;
					this.SendPropertyChanged("pricerange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_deposit", DbType="Decimal(18,2) NOT NULL")]
		public decimal deposit
		{
			get
			{
				return this._deposit;
			}
			set
			{
				if ((this._deposit != value))
				{
					this.SendPropertyChanging();
					this._deposit = value;
					this.SendPropertyChanged("deposit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PutoutID", DbType="Int NOT NULL")]
		public int PutoutID
		{
			get
			{
				return this._PutoutID;
			}
			set
			{
				if ((this._PutoutID != value))
				{
					this.SendPropertyChanging();
					this._PutoutID = value;
					this.SendPropertyChanged("PutoutID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PutoutTypeID", DbType="Int NOT NULL")]
		public int PutoutTypeID
		{
			get
			{
				return this._PutoutTypeID;
			}
			set
			{
				if ((this._PutoutTypeID != value))
				{
					this.SendPropertyChanging();
					this._PutoutTypeID = value;
					this.SendPropertyChanged("PutoutTypeID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
