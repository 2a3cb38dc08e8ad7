/*
 * Presents the rows of a local database as observable lists for a data-bound view: a list of
 * records, kept filtered by a date window and sorted, and a list of regular entries. Every query
 * and change goes through one data context created in the constructor. Each Load method builds a
 * date-filtered query, adds an ordering chosen by the sort fields, and replaces the records
 * collection, which raises PropertyChanged so bound views rebind. The add and delete methods
 * submit to the database at once and then mirror the change in the loaded collection, so a Load
 * method must have run first.
 */
using LocalDatabase.Model;
using System;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Data.Linq;


namespace LocalDatabase.ViewModel
{ 
    /// <summary>
    /// View model whose two collection properties are the bindable state; the sort fields only take
    /// effect on the next Load call.
    /// </summary>
    public class ToViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Selects the sort key used by the Load methods: 0 orders by date, 1 by item name, and any
        /// other value by price. Setting it raises no PropertyChanged event and does not re-query,
        /// so the caller must call a Load method to see the new order.
        /// </summary>
        public int sortOption {
            get
            {
                return _sortOption; 
            }
            set
            {
                if (_sortOption != value)
                {
                    _sortOption = value;
                }

            }
        }
        /// <summary>
        /// Sort direction for the Load methods: true is ascending, false descending. Like
        /// sortOption, it only changes a field and triggers nothing until the next Load call.
        /// </summary>
        public bool asc
        {
            get
            {
                return _asc;
            }
            set
            {
                if (_asc != value)
                {
                    _asc = value;
                }

            }
        }
        /// <summary>
        /// Opens the data context that every other method shares; the collections stay null until a
        /// Load method runs.
        /// </summary>
        public ToViewModel(string connectionString)
        {
            toDB = new ToDataContext(connectionString);
            
        }
        /// <summary>
        /// Submits whatever the shared context tracks as changed, for example edits made directly
        /// to records or regular entries that were loaded through it. Adds and deletes already
        /// submit on their own.
        /// </summary>
        public void SaveChangesToDB()
        {
            toDB.SubmitChanges();
        }
        #region Properties



        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is attached, so raising changes before any view has
		/// subscribed is harmless.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
        /// <summary>
        /// Setting this raises PropertyChanged for "records", which is how a bound view learns that
        /// a Load method swapped in a new collection. Add and delete calls change the same instance
        /// instead, and ObservableCollection reports those itself.
        /// </summary>
        public ObservableCollection<RecordDB> records 
        {
            get
            {
                return _records;
            }
            set
            {
                _records = value;
                NotifyPropertyChanged("records");
            }
        }
        /// <summary>
        /// Same pattern as records: replacing the collection notifies under the name "regular".
        /// </summary>
        public ObservableCollection<RegDB> regular
        {
            get
            {
                return _regular;
            }
            set
            {
                _regular = value;
                NotifyPropertyChanged("regular");
            }
        }
		
		/// <summary>
		/// Loads every record, sorted by the current settings, and every regular entry in database
		/// order. It is the only method that fills regular, so AddRegular and DeleteRegular depend
		/// on it having run.
		/// </summary>
		public void LoadCollectionsFromDatabse()
		{
            // Only a query is built here; nothing is read from the database until the collection
            // below enumerates it.
            IQueryable<RecordDB> recordsInDB = (from RecordDB rec in toDB.Records
                                                  select rec);
             // Each branch wraps the unfiltered query in an ordering. The check on records means
             // sorting is applied only when a collection is already loaded, so on the first call
             // the rows come back in whatever order the database returns them.
             if(_sortOption == 0)
			 {
                 if (records != null)
                 {
                     
                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            // Enumerating the composed query here runs it once, and the setter notifies the view.
            records = new ObservableCollection<RecordDB>(recordsInDB);

            // Regular entries get no filter and no ordering.
            IQueryable<RegDB> regularInDB = (from RegDB reg in toDB.Regular
                                            select reg);
            regular = new ObservableCollection<RegDB>(regularInDB);

		}
        /// <summary>
        /// Loads only records whose calendar day equals that of date; the time of day on either
        /// side is ignored. The regular collection is left as it was.
        /// </summary>
        public void LoadDbDate(DateTime date)
        {
            
            IQueryable<RecordDB> recordsInDB;

            // Comparing the Date parts matches any time on that day, for example 09:00 and 23:59
            // both match a date given as 14:30 on the same day.
            recordsInDB = from RecordDB rec in toDB.Records
                          where rec.date.Date == date.Date
                          select rec;

            // Same three-way sort selection as the other Load methods, again skipped while records
            // is still null.
            if(_sortOption == 0)
			 {
                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            // Replaces records; the view is notified through the setter.
            records = new ObservableCollection<RecordDB>(recordsInDB);
        }

        /// <summary>
        /// Loads records from the start of date1's day through the end of date2's day, both days
        /// included. If date1 falls after date2 the result is empty.
        /// </summary>
        public void LoadDbDateRange(DateTime date1, DateTime date2)
        {
            IQueryable<RecordDB> recordsInDB;

            // The lower bound compares the full timestamp with date1 at midnight, and the upper
            // bound compares calendar days, so any time on date2 still qualifies.
            recordsInDB = from RecordDB rec in toDB.Records
                          where rec.date >= date1.Date && rec.date.Date <= date2.Date
                          select rec;

            if(_sortOption == 0)
			 {
                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            records = new ObservableCollection<RecordDB>(recordsInDB);
        }

        /// <summary>
        /// Loads records from the day seven days before dt through dt itself, both ends included,
        /// which spans eight calendar days: for dt on the 10th of a month, days 3 through 10.
        /// </summary>
        public void LoadDbWeek(DateTime dt)
        {
            IQueryable<RecordDB> recordsInDB;

            
            // AddDays(-7) is computed on the client from dt, while both sides of each comparison
            // use the Date part so times of day do not matter.
            recordsInDB = from RecordDB rec in toDB.Records
                          where rec.date.Date >= dt.Date.AddDays(-7) && rec.date.Date <= dt.Date
                          select rec;

            if(_sortOption == 0)
			 {

                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            records = new ObservableCollection<RecordDB>(recordsInDB);

        }

        /// <summary>
        /// Loads records in the same month and year as dt; checking the year as well keeps the same
        /// month of other years out.
        /// </summary>
        public void LoadDbMonth(DateTime dt)
        {
            IQueryable<RecordDB> recordsInDB;

            recordsInDB = from RecordDB rec in toDB.Records
                          where rec.date.Month == dt.Month && rec.date.Year == dt.Year
                          select rec;

            if(_sortOption == 0)
			 {

                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            records = new ObservableCollection<RecordDB>(recordsInDB);
        }

        /// <summary>
        /// Loads records from dt's month and the two months before it, crossing a year boundary
        /// correctly.
        /// </summary>
        public void LoadDb3Months(DateTime dt)
        {
            IQueryable<RecordDB> recordsInDB;

            // Each date is turned into a running month index, Year*12+Month. For dt in February of
            // year Y the index is Y*12+2 and the lower bound is Y*12, which equals (Y-1)*12+12,
            // that is December of the previous year, so December, January and February are kept.
            recordsInDB = from RecordDB rec in toDB.Records
                          where (rec.date.Year * 12 + rec.date.Month) >= (dt.Year * 12 + dt.Month - 2) && (rec.date.Year * 12 + rec.date.Month) <= (dt.Year * 12 + dt.Month)
                          select rec;

            if(_sortOption == 0)
			 {

                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            records = new ObservableCollection<RecordDB>(recordsInDB);
        }

        /// <summary>
        /// Loads every record whose year equals dt's year.
        /// </summary>
        public void LoadDbYear(DateTime dt)
        {
            IQueryable<RecordDB> recordsInDB;

            recordsInDB = from RecordDB rec in toDB.Records
                          where rec.date.Year == dt.Year
                          select rec;

            if(_sortOption == 0)
			 {

                 if (records != null)
                 {

                     if (_asc == true)
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date
                                       select rec;
                     }
                     else
                     {
                         recordsInDB = from RecordDB rec in recordsInDB
                                       orderby rec.date descending
                                       select rec;
                     }
                 }
             }
             else if (_sortOption == 1)
             {
                    if (records != null)
                    {
                        if (_asc == true)
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.itemName descending
                                          select rec;
                        }
                    }
             }
             else
             {
                      if (records != null)
                    {
                        if (_asc == true)
                        {
                        	recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price ascending
                                          select rec;
                        }
                        else
                        {
                            recordsInDB = from RecordDB rec in recordsInDB
                                          orderby rec.price descending
                                          select rec;
                        }
                    }
             }
            records = new ObservableCollection<RecordDB>(recordsInDB);
        }

        /// <summary>
        /// Inserts and submits right away, so the row is stored before it appears in the list.
        /// records must already be loaded. The new item is appended at the end, whatever the sort
        /// order and whether or not its date falls inside the loaded window.
        /// </summary>
        public void AddRecord(RecordDB newRecord)
        {
            toDB.Records.InsertOnSubmit(newRecord);
            toDB.SubmitChanges();

            records.Add(newRecord);
        }

        /// <summary>
        /// Same insert-then-append sequence for a regular entry; regular must have been loaded by
        /// LoadCollectionsFromDatabse.
        /// </summary>
        public void AddRegular(RegDB newRegular)
        {
            toDB.Regular.InsertOnSubmit(newRegular);
            toDB.SubmitChanges();

            regular.Add(newRegular);
        }

        /// <summary>
        /// Deletes the first loaded record whose itemID matches. Only the current records
        /// collection is searched, so an ID outside the loaded window is ignored and nothing
        /// happens.
        /// </summary>
        public void DeleteRecord(int recID)
        {
            // Finding the entity in the loaded list gives an object the shared context already
            // tracks, which is what DeleteOnSubmit is given.
            foreach (RecordDB rec in records)
            {
                if (recID == rec.itemID)
                {
                    toDB.Records.DeleteOnSubmit(rec);
                    toDB.SubmitChanges();
                    records.Remove(rec);
                    // Leaving the loop right after Remove matters: continuing to enumerate a
                    // collection that was just modified would throw InvalidOperationException.
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the given entry from the database first, then removes it from the bound list;
        /// delReg is expected to be an item taken from regular.
        /// </summary>
        public void DeleteRegular(RegDB delReg)
        {
            toDB.Regular.DeleteOnSubmit(delReg);
            toDB.SubmitChanges();
            regular.Remove(delReg);
        }

        /// <summary>
        /// Sums only the records currently loaded, not the whole database. It matches the month
        /// and the year. An empty or fully filtered list gives 0.
        /// </summary>
        public float expThisMonth(DateTime dt)
        {
            IEnumerable<float> res = from RecordDB rec in records
                                     where rec.date.Month == dt.Month && rec.date.Year == dt.Year
                                     select rec.price; //take all records in that month
            // Totals are accumulated in float, matching the type of price, so large sums carry
            // float rounding.
            float sum = 0;
            foreach (float pr in res)
            {
                sum += pr;
            }
            return sum;
        }

        /// <summary>
        /// Sums price over every loaded record, so the total follows whichever Load method ran last
        /// rather than the whole table. An empty collection gives 0.
        /// </summary>
        public float totalExp()
        {
            IEnumerable<float> res = from RecordDB rec in records
                                     select rec.price;
            float sum = 0;
            foreach (float pr in res)
            {
                sum += pr;
            }
            return sum;
        }
        #region Private members
        /// <summary>
        /// The single data context behind all queries, inserts, deletes and SubmitChanges calls;
        /// entities in both collections are tracked by it.
        /// </summary>
        ToDataContext   toDB;

        /// <summary>
        /// Defaults to 0, so records are ordered by date until the caller picks another key.
        /// </summary>
        private int _sortOption;
        private bool _asc = true; //by default
		/// <summary>
		/// Backing field for records; it is null until a Load method runs, and while it is null the
		/// Load methods skip sorting.
		/// </summary>
		private ObservableCollection<RecordDB> _records;
        /// <summary>
        /// Backing field for regular, filled only by LoadCollectionsFromDatabse.
        /// </summary>
        private ObservableCollection<RegDB> _regular;

        #endregion
    }
    
}
