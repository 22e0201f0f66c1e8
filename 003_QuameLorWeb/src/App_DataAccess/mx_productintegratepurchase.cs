namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productintegratepurchase.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productintegratepurchase")]
	public class mx_productintegratepurchase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _productid;
		
		private string _productName;
		
		private System.DateTime _startime;
		
		private System.DateTime _endtime;
		
		private double _deposit;
		
		private int _count;
		
		private double _donateintegral;
		
		private string _laddercount;
		
		private string _ladderPrice;
		
		private string _description;
		
		public mx_productintegratepurchase()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_productName", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_startime", DbType="DateTime NOT NULL")]
		public System.DateTime startime
		{
			get
			{
				return this._startime;
			}
			set
			{
				if ((this._startime != value))
				{
					this.SendPropertyChanging();
					this._startime = value;
					this.SendPropertyChanged("startime");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_deposit", DbType="Float NOT NULL")]
		public double deposit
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_count", DbType="Int NOT NULL")]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				if ((this._count != value))
				{
					this.SendPropertyChanging();
					this._count = value;
					this.SendPropertyChanged("count");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_donateintegral", DbType="Float NOT NULL")]
		public double donateintegral
		{
			get
			{
				return this._donateintegral;
			}
			set
			{
				if ((this._donateintegral != value))
				{
					this.SendPropertyChanging();
					this._donateintegral = value;
					this.SendPropertyChanged("donateintegral");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_laddercount", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string laddercount
		{
			get
			{
				return this._laddercount;
			}
			set
			{
				if ((this._laddercount != value))
				{
					this.SendPropertyChanging();
					this._laddercount = value;
					this.SendPropertyChanged("laddercount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ladderPrice", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ladderPrice
		{
			get
			{
				return this._ladderPrice;
			}
			set
			{
				if ((this._ladderPrice != value))
				{
					this.SendPropertyChanging();
					this._ladderPrice = value;
					this.SendPropertyChanged("ladderPrice");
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
