namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productproperty.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productproperty")]
	public class mx_productproperty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _cid;
		
		private string _filed;
		
		private string _datavalue;
		
		private int _type;
		
		private int _isrequire;
		
		private int _sort;
		
		private int _state;
		
		public mx_productproperty()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cid", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filed", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string filed
		{
			get
			{
				return this._filed;
			}
			set
			{
				if ((this._filed != value))
				{
					this.SendPropertyChanging();
					this._filed = value;
					this.SendPropertyChanged("filed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datavalue", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string datavalue
		{
			get
			{
				return this._datavalue;
			}
			set
			{
				if ((this._datavalue != value))
				{
					this.SendPropertyChanging();
					this._datavalue = value;
					this.SendPropertyChanged("datavalue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_type", DbType="Int NOT NULL")]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this.SendPropertyChanging();
					this._type = value;
					this.SendPropertyChanged("type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isrequire", DbType="Int NOT NULL")]
		public int isrequire
		{
			get
			{
				return this._isrequire;
			}
			set
			{
				if ((this._isrequire != value))
				{
					this.SendPropertyChanging();
					this._isrequire = value;
					this.SendPropertyChanged("isrequire");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Int NOT NULL")]
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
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
