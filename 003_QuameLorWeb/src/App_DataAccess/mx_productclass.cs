namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productclass.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productclass")]
	public class mx_productclass : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cid;
		
		private int _fatherid;
		
		private string _name;
		
		private string _parentpath;
		
		private int _sort;
		
		private int _isImplement;
		
		private int _isrecommend;
		
		private decimal _nowPrice;
		
		private decimal _orPrice;
		
		private decimal _points;
		
		public mx_productclass()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cid", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cid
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatherid", DbType="Int NOT NULL")]
		public int fatherid
		{
			get
			{
				return this._fatherid;
			}
			set
			{
				if ((this._fatherid != value))
				{
					this.SendPropertyChanging();
					this._fatherid = value;
					this.SendPropertyChanged("fatherid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_parentpath", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string parentpath
		{
			get
			{
				return this._parentpath;
			}
			set
			{
				if ((this._parentpath != value))
				{
					this.SendPropertyChanging();
					this._parentpath = value;
					this.SendPropertyChanged("parentpath");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sort", DbType="Int NOT NULL")]
		public int sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				if ((this._sort != value))
				{
					this.SendPropertyChanging();
					this._sort = value;
					this.SendPropertyChanged("sort");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isImplement", DbType="Int NOT NULL")]
		public int isImplement
		{
			get
			{
				return this._isImplement;
			}
			set
			{
				if ((this._isImplement != value))
				{
					this.SendPropertyChanging();
					this._isImplement = value;
					this.SendPropertyChanged("isImplement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isrecommend", DbType="Int NOT NULL")]
		public int isrecommend
		{
			get
			{
				return this._isrecommend;
			}
			set
			{
				if ((this._isrecommend != value))
				{
					this.SendPropertyChanging();
					this._isrecommend = value;
					this.SendPropertyChanged("isrecommend");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nowPrice", DbType="Decimal(18,2) NOT NULL")]
		public decimal nowPrice
		{
			get
			{
				return this._nowPrice;
			}
			set
			{
				if ((this._nowPrice != value))
				{
					this.SendPropertyChanging();
					this._nowPrice = value;
					this.SendPropertyChanged("nowPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_orPrice", DbType="Decimal(18,2) NOT NULL")]
		public decimal orPrice
		{
			get
			{
				return this._orPrice;
			}
			set
			{
				if ((this._orPrice != value))
				{
					this.SendPropertyChanging();
					this._orPrice = value;
					this.SendPropertyChanged("orPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_points", DbType="Decimal(18,2) NOT NULL")]
		public decimal points
		{
			get
			{
				return this._points;
			}
			set
			{
				if ((this._points != value))
				{
					this.SendPropertyChanging();
					this._points = value;
					this.SendPropertyChanged("points");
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
