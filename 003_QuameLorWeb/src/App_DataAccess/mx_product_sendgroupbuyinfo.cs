namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// LINQ to SQL entity for dbo.mx_product_sendgroupbuyinfo.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_product_sendgroupbuyinfo")]
	public class mx_product_sendgroupbuyinfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _uid;
		
		private int _productid;
		
		private int _buycount;
		
		private double _deposit;
		
		private string _address;
		
		private string _title;
		
		private string _synopsis;
		
		private string _content;
		
		private string _images;
		
		private byte _state;
		
		private System.DateTime _createtime;
		
		private string _createip;
		
		private System.DateTime _activitystarttime;
		
		private System.DateTime _activityendtime;
		
		private string _activityqq;
		
		private int _signupnumber;
		
		private int _withsignupnumber;
		
		private string _tel;
		
		private string _idcard;
		
		private string _name;
		
		public mx_product_sendgroupbuyinfo()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uid", DbType="Int NOT NULL")]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				if ((this._uid != value))
				{
					this.SendPropertyChanging();
					this._uid = value;
					this.SendPropertyChanged("uid");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_buycount", DbType="Int NOT NULL")]
		public int buycount
		{
			get
			{
				return this._buycount;
			}
			set
			{
				if ((this._buycount != value))
				{
					this.SendPropertyChanging();
					this._buycount = value;
					this.SendPropertyChanged("buycount");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_address", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string address
		{
			get
			{
				return this._address;
			}
			set
			{
				if ((this._address != value))
				{
					this.SendPropertyChanging();
					this._address = value;
					this.SendPropertyChanged("address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_title", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				if ((this._title != value))
				{
					this.SendPropertyChanging();
					this._title = value;
					this.SendPropertyChanged("title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_synopsis", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string synopsis
		{
			get
			{
				return this._synopsis;
			}
			set
			{
				if ((this._synopsis != value))
				{
					this.SendPropertyChanging();
					this._synopsis = value;
					this.SendPropertyChanged("synopsis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_content", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string content
		{
			get
			{
				return this._content;
			}
			set
			{
				if ((this._content != value))
				{
					this.SendPropertyChanging();
					this._content = value;
					this.SendPropertyChanged("content");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_images", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string images
		{
			get
			{
				return this._images;
			}
			set
			{
				if ((this._images != value))
				{
					this.SendPropertyChanging();
					this._images = value;
					this.SendPropertyChanged("images");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="TinyInt NOT NULL")]
		public byte state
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createtime", DbType="DateTime NOT NULL")]
		public System.DateTime createtime
		{
			get
			{
				return this._createtime;
			}
			set
			{
				if ((this._createtime != value))
				{
					this.SendPropertyChanging();
					this._createtime = value;
					this.SendPropertyChanged("createtime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createip", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string createip
		{
			get
			{
				return this._createip;
			}
			set
			{
				if ((this._createip != value))
				{
					this.SendPropertyChanging();
					this._createip = value;
					this.SendPropertyChanged("createip");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activitystarttime", DbType="DateTime NOT NULL")]
		public System.DateTime activitystarttime
		{
			get
			{
				return this._activitystarttime;
			}
			set
			{
				if ((this._activitystarttime != value))
				{
					this.SendPropertyChanging();
					this._activitystarttime = value;
					this.SendPropertyChanged("activitystarttime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activityendtime", DbType="DateTime NOT NULL")]
		public System.DateTime activityendtime
		{
			get
			{
				return this._activityendtime;
			}
			set
			{
				if ((this._activityendtime != value))
				{
					this.SendPropertyChanging();
					this._activityendtime = value;
					this.SendPropertyChanged("activityendtime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activityqq", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string activityqq
		{
			get
			{
				return this._activityqq;
			}
			set
			{
				if ((this._activityqq != value))
				{
					this.SendPropertyChanging();
					this._activityqq = value;
					this.SendPropertyChanged("activityqq");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_signupnumber", DbType="Int NOT NULL")]
		public int signupnumber
		{
			get
			{
				return this._signupnumber;
			}
			set
			{
				if ((this._signupnumber != value))
				{
					this.SendPropertyChanging();
					this._signupnumber = value;
					this.SendPropertyChanged("signupnumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_withsignupnumber", DbType="Int NOT NULL")]
		public int withsignupnumber
		{
			get
			{
				return this._withsignupnumber;
			}
			set
			{
				if ((this._withsignupnumber != value))
				{
					this.SendPropertyChanging();
					this._withsignupnumber = value;
					this.SendPropertyChanged("withsignupnumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tel", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tel
		{
			get
			{
				return this._tel;
			}
			set
			{
				if ((this._tel != value))
				{
					this.SendPropertyChanging();
					this._tel = value;
					this.SendPropertyChanged("tel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idcard", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string idcard
		{
			get
			{
				return this._idcard;
			}
			set
			{
				if ((this._idcard != value))
				{
					this.SendPropertyChanging();
					this._idcard = value;
					this.SendPropertyChanged("idcard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
