namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productalbum.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productalbum")]
	public class mx_productalbum : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _productid;
		
		private string _descriptoin;
		
		private string _originaladdress;
		
		private string _thumbnailaddress;
		
		public mx_productalbum()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descriptoin", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string descriptoin
		{
			get
			{
				return this._descriptoin;
			}
			set
			{
				if ((this._descriptoin != value))
				{
					this.SendPropertyChanging();
					this._descriptoin = value;
					this.SendPropertyChanged("descriptoin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originaladdress", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string originaladdress
		{
			get
			{
				return this._originaladdress;
			}
			set
			{
				if ((this._originaladdress != value))
				{
					this.SendPropertyChanging();
					this._originaladdress = value;
					this.SendPropertyChanged("originaladdress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_thumbnailaddress", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string thumbnailaddress
		{
			get
			{
				return this._thumbnailaddress;
			}
			set
			{
				if ((this._thumbnailaddress != value))
				{
					this.SendPropertyChanging();
					this._thumbnailaddress = value;
					this.SendPropertyChanged("thumbnailaddress");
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
