/*
 * Maps two LINQ to SQL tables, RecordDB and RegDB, onto entity classes and exposes them through a
 * DataContext built from a connection string. Each entity raises PropertyChanging before and
 * PropertyChanged after a column value actually changes, which lets the context track the edits it
 * writes on SubmitChanges. Both tables carry an identity key filled by the database on insert and
 * a version column that LINQ to SQL checks when a row is updated or deleted.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LocalDatabase.Model
{
    [Table]
    public class RecordDB : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// Row version stamped by the database; LINQ to SQL compares it in the WHERE clause of
        /// updates and deletes, so a row changed elsewhere since it was read raises a
        /// ChangeConflictException instead of being silently overwritten.
        /// </summary>
        [Column(IsVersion = true)]
        private System.Data.Linq.Binary _version;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, so nothing is raised.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        private void NotifyPropertyChanging(String propertyName)
        {
            if (null != PropertyChanging)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        private int _itemID;
        /// <summary>
        /// The database assigns this identity value on insert and AutoSync.OnInsert copies it back,
        /// so a new RecordDB reads 0 here until SubmitChanges completes.
        /// </summary>
        [Column(IsPrimaryKey = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert, IsDbGenerated = true)]
        public int itemID
        {
            get 
            {
                return this._itemID; 
            }
            set
            {
                // Events fire only when the value differs, so assigning the same id again records
                // no change.
                if ((this._itemID != value))
                {
                    // Changing must come before the assignment so the context can capture the old
                    // value before it is lost.
                    this.NotifyPropertyChanging("itemID");
                    this._itemID = value;
                    this.NotifyPropertyChanged("itemID");
                }
            }
        }

        private string _itemName;
        [Column]
        public string itemName
        {
            get 
            {
                return this._itemName; 
            }
            set
            {
                if ((this._itemName != value))
                {
                    this.NotifyPropertyChanging("itemName");
                    this._itemName = value;
                    this.NotifyPropertyChanged("itemName");
                }
            }
        }

        private float _price;
        [Column]
        public float price
        {
            get 
            {
                return this._price; 
            }
            set
            {
                // NaN never equals itself, so assigning NaN to a field already holding NaN still
                // raises both events and marks the row changed.
                if ((this._price != value))
                {
                    this.NotifyPropertyChanging("price");
                    this._price = value;
                    this.NotifyPropertyChanged("price");
                }
            }
        }

        private DateTime _date;
        [Column]
        public DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // counts as unchanged and raises no events.
                if (_date != value)
                {
                    this.NotifyPropertyChanging("date");
                    this._date = value;
                    this.NotifyPropertyChanged("date");
                }
            }
        }
    }

    [Table]
    public class RegDB : INotifyPropertyChanged, INotifyPropertyChanging
    {
        [Column(IsVersion = true)]
        private System.Data.Linq.Binary _version;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        private void NotifyPropertyChanging(String propertyName)
        {
            if (null != PropertyChanging)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        private int _regItemID;
        [Column(IsPrimaryKey = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert, IsDbGenerated = true)]
        public int regItemID
        {
            get
            {
                return this._regItemID;
            }
            set
            {
                if ((this._regItemID != value))
                {
                    this.NotifyPropertyChanging("regItemID");
                    this._regItemID = value;
                    this.NotifyPropertyChanged("regItemID");
                }
            }
        }

        private string _regItemName;
        [Column]
        public string regItemName
        {
            get
            {
                return this._regItemName;
            }
            set
            {
                if ((this._regItemName != value))
                {
                    this.NotifyPropertyChanging("regItemName");
                    this._regItemName = value;
                    this.NotifyPropertyChanged("regItemName");
                }
            }
        }

        private float _regPrice;
        /// <summary>
        /// The column name comes from the member name, so this maps to a column named price backed
        /// by _regPrice, and the notifications use that same name.
        /// </summary>
        [Column]
        public float price
        {
            get
            {
                return this._regPrice;
            }
            set
            {
                if ((this._regPrice != value))
                {
                    this.NotifyPropertyChanging("price");
                    this._regPrice = value;
                    this.NotifyPropertyChanged("price");
                }
            }
        }
    }

    /// <summary>
    /// The base constructor fills Records and Regular with Table instances mapped to tables named
    /// after the entity classes; queries, inserts and deletes go through these fields.
    /// </summary>
    public class ToDataContext : DataContext
    {
        public Table<RecordDB> Records;
        public Table<RegDB> Regular;

        public ToDataContext(string connectionString) : base(connectionString)
        { }
    }
}
