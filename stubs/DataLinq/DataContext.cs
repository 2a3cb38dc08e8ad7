// Stand-in for LINQ to SQL on the phone (System.Data.Linq): each "isostore:/NAME" database is the SQLite file
// NAME in the folder that the environment variable ISOSTORE_DIR names (default: isostore under the current
// folder). Tables are read whole and queried with LINQ to Objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace System.Data.Linq
{
    public class DataContext : IDisposable
    {
        private readonly string file;

        private readonly List<ITable> tables = new List<ITable>();

        /// <summary>
        /// Fills the derived context's public Table fields.
        /// </summary>
        public DataContext(string connectionString)
        {
            string name = connectionString.Substring(connectionString.IndexOf("isostore:/") + 10);
            file = Path.Combine(Environment.GetEnvironmentVariable("ISOSTORE_DIR") ?? "isostore", name);
            foreach (FieldInfo f in GetType().GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Table<>)))
            {
                ITable table = (ITable)Activator.CreateInstance(f.FieldType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { this }, null);
                tables.Add(table);
                f.SetValue(this, table);
            }
        }

        public bool DatabaseExists()
        {
            return File.Exists(file);
        }

        public void CreateDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            using (SqliteConnection connection = Open())
            {
                foreach (ITable table in tables)
                {
                    table.Create(connection);
                }
            }
        }

        /// <summary>
        /// Writes the pending inserts, the changes to the entities handed out, and the pending deletes.
        /// </summary>
        public void SubmitChanges()
        {
            // Each statement runs on its own, with no transaction around them, so a failing
            // statement leaves the earlier writes in place. LINQ to SQL's SubmitChanges wraps all
            // of them in one transaction by default.
            using (SqliteConnection connection = Open())
            {
                foreach (ITable table in tables)
                {
                    table.Submit(connection);
                }
            }
        }

        internal SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Does nothing in this stub, so the context stays usable afterwards; LINQ to SQL's Dispose
        /// releases the context, and using it after that throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal interface ITable
    {
        void Create(SqliteConnection connection);

        void Submit(SqliteConnection connection);
    }

    /// <summary>
    /// One table: a column per [Column] property, keyed by the IsPrimaryKey one. One instance per key per context.
    /// </summary>
    public sealed class Table<TEntity> : IQueryable<TEntity>, ITable where TEntity : class
    {
        /// <summary>
        /// Only properties are mapped here; LINQ to SQL also maps [Column] fields.
        /// </summary>
        private static readonly PropertyInfo[] columns = typeof(TEntity).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();

        private static readonly PropertyInfo key = columns.First(p => p.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey);

        private static readonly bool generated = key.GetCustomAttribute<ColumnAttribute>().IsDbGenerated;

        private readonly DataContext context;

        private readonly Dictionary<object, TEntity> loaded = new Dictionary<object, TEntity>();

        private readonly List<TEntity> inserts = new List<TEntity>();

        private readonly List<TEntity> deletes = new List<TEntity>();

        private readonly HashSet<TEntity> changed = new HashSet<TEntity>();

        internal Table(DataContext context)
        {
            this.context = context;
        }

        public void InsertOnSubmit(TEntity entity)
        {
            // A null entity is queued without a check; LINQ to SQL throws ArgumentNullException.
            inserts.Add(entity);
        }

        public void DeleteOnSubmit(TEntity entity)
        {
            // Any entity is queued, even one this table never handed out or inserted; LINQ to SQL
            // throws for an entity that is not attached.
            deletes.Add(entity);
        }

        public Type ElementType
        {
            get { return typeof(TEntity); }
        }

        public Expression Expression
        {
            get { return Rows().AsQueryable().Expression; }
        }

        public IQueryProvider Provider
        {
            // Queries run through LINQ to Objects, so methods that LINQ to SQL cannot translate,
            // which there throw NotSupportedException, work here.
            get { return new TEntity[0].AsQueryable().Provider; }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return Rows().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ITable.Create(SqliteConnection connection)
        {
            Execute(connection, "CREATE TABLE " + typeof(TEntity).Name + " (" + string.Join(", ", columns.Select(p => p.Name + " " + SqlType(p))) + ")", null, new PropertyInfo[0]);
        }

        void ITable.Submit(SqliteConnection connection)
        {
            string table = typeof(TEntity).Name;
            foreach (TEntity entity in inserts)
            {
                PropertyInfo[] values = columns.Where(p => !generated || p != key).ToArray();
                Execute(connection, "INSERT INTO " + table + " (" + string.Join(", ", values.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", values.Select(p => "@" + p.Name)) + ")", entity, values);
                if (generated)
                {
                    // AutoSync.OnInsert: the key that the database gave replaces whatever the caller set.
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT last_insert_rowid()";
                    key.SetValue(entity, Convert.ChangeType(command.ExecuteScalar(), key.PropertyType));
                }
                Track(entity);
            }
            foreach (TEntity entity in changed.Except(deletes))
            {
                // Matches the row by key alone, with no optimistic concurrency check; LINQ to SQL
                // also checks the original values or the version column and throws
                // ChangeConflictException when no row matches.
                Execute(connection, "UPDATE " + table + " SET " + string.Join(", ", columns.Where(p => p != key).Select(p => p.Name + " = @" + p.Name)) + " WHERE " + key.Name + " = @" + key.Name, entity, columns);
            }
            foreach (TEntity entity in deletes)
            {
                Execute(connection, "DELETE FROM " + table + " WHERE " + key.Name + " = @" + key.Name, entity, new[] { key });
                loaded.Remove(key.GetValue(entity));
            }
            inserts.Clear();
            changed.Clear();
            deletes.Clear();
        }

        /// <summary>
        /// Every row of the table, as the instance already handed out for its key where there is one.
        /// </summary>
        private List<TEntity> Rows()
        {
            List<TEntity> rows = new List<TEntity>();
            using (SqliteConnection connection = context.Open())
            {
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(p => p.Name)) + " FROM " + typeof(TEntity).Name;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TEntity entity;
                        if (!loaded.TryGetValue(FromDb(reader[key.Name], key.PropertyType), out entity))
                        {
                            entity = Activator.CreateInstance<TEntity>();
                            for (int i = 0; i < columns.Length; i++)
                            {
                                columns[i].SetValue(entity, FromDb(reader.GetValue(i), columns[i].PropertyType));
                            }
                            Track(entity);
                        }
                        rows.Add(entity);
                    }
                }
            }
            return rows;
        }

        private void Track(TEntity entity)
        {
            loaded[key.GetValue(entity)] = entity;
            // Only entities that raise PropertyChanging are marked changed. LINQ to SQL also finds
            // changes to other entities by comparing them with copies of their original values.
            INotifyPropertyChanging notifying = entity as INotifyPropertyChanging;
            if (notifying != null)
            {
                notifying.PropertyChanging += (sender, e) => changed.Add(entity);
            }
        }

        private static void Execute(SqliteConnection connection, string sql, TEntity entity, PropertyInfo[] values)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (PropertyInfo p in values)
            {
                object value = p.GetValue(entity);
                command.Parameters.AddWithValue("@" + p.Name, value is DateTime ? ((DateTime)value).Ticks : value ?? DBNull.Value);
            }
            command.ExecuteNonQuery();
        }

        private static string SqlType(PropertyInfo p)
        {
            if (p == key)
            {
                return generated ? "INTEGER PRIMARY KEY AUTOINCREMENT" : "INTEGER PRIMARY KEY";
            }
            // DbType, CanBeNull and IsVersion are not read, unlike in LINQ to SQL.
            return p.PropertyType == typeof(string) ? "TEXT" : p.PropertyType == typeof(float) ? "REAL" : "INTEGER";
        }

        private static object FromDb(object value, Type type)
        {
            if (value is DBNull)
            {
                return null;
            }
            return type == typeof(DateTime) ? new DateTime((long)value) : Convert.ChangeType(value, type);
        }
    }

    /// <summary>
    /// Holds no bytes, unlike LINQ to SQL's Binary, which wraps a byte array.
    /// </summary>
    public sealed class Binary
    {
    }
}
