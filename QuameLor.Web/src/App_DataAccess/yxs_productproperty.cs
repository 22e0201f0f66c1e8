/*
 * Maps one row of the dbo.yxs_productproperty table for LINQ to SQL and reports every field change
 * to change-tracking listeners. Each public property is backed by a private field named in its
 * Column attribute's Storage, so the data context reads and writes that field directly when it
 * loads rows. Each setter compares the new value with the stored one. Only when they differ does
 * it raise PropertyChanging before the store and PropertyChanged with the property name after it,
 * so the data context hears of the change before the old value is overwritten.
 */
namespace QuameLor.Web.App_DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.yxs_productproperty")]
	public class yxs_productproperty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event, so that notification
		/// carries an empty property name and listeners cannot tell which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _cid;
		
		private string _filed;
		
		private string _datavalue;
		
		/// <summary>
		/// The nullable int columns hold database NULL as null; the lifted != treats two nulls as
		/// equal, so setting null over null raises no events.
		/// </summary>
		private System.Nullable<int> _type;
		
		private System.Nullable<int> _isrequire;
		
		private System.Nullable<int> _sort;
		
		private System.Nullable<int> _state;
		
    
    public yxs_productproperty()
    {
    }
		
		/// <summary>
		/// The database assigns the identity value on insert, and AutoSync.OnInsert copies it back
		/// into _id after the insert is submitted; the setter still allows direct assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Assigning the value already held raises no events, so reassigning an equal value
				// does not notify the data context.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filed", DbType="VarChar(2000)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datavalue", DbType="VarChar(2000)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_type", DbType="Int")]
		public System.Nullable<int> type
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isrequire", DbType="Int")]
		public System.Nullable<int> isrequire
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sort", DbType="Int")]
		public System.Nullable<int> sort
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Int")]
		public System.Nullable<int> state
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
		
		/// <summary>
		/// Raised before the field is overwritten; when nothing has subscribed, the null check
		/// skips the call.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, a new event-args object carrying the property name is
		/// created for each change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
