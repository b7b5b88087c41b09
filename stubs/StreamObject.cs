// Stand-in for the framework's data layer (Dot.StreamObject), written from the screen's calls:
// entities, criteria and queries on a SQLite database. It is not the framework itself.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Framework;
using Ixlelin.Framework.SQL;
using Ixlelin.Framework.Sys;

namespace Dot.StreamObject
{
    /// <summary>Base of the entities: Verified is true once read from or saved to the database.</summary>
    public class EntityObject
    {
        public bool Verified { get; set; }
    }

    /// <summary>Maps a property to TABLE.COLUMN; Name is a query column's name.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; } = "";
        public string ColumnName { get; set; } = "";
        public string Name { get; set; } = "";
    }

    /// <summary>A connection to the SQLite file that the settings give for a database name.</summary>
    public class StreamContext
    {
        private readonly string _Path;
        private SqliteConnection _Conn;
        private SqliteTransaction _Tx;

        public StreamContext(string dbName)
        {
            _Path = DbFiles.PathOf(dbName);
        }

        /// <summary>When set, the work runs on one connection inside a transaction.</summary>
        public bool Writeable
        {
            get { return _Conn != null; }
            set
            {
                if (value && _Conn == null)
                {
                    _Conn = Connect();
                    _Tx = _Conn.BeginTransaction(IsolationLevel.ReadCommitted);
                }
            }
        }

        public void Commit()
        {
            if (_Tx == null) return;
            _Tx.Commit();
            _Tx = _Conn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public void RollBack()
        {
            if (_Tx == null) return;
            _Tx.Rollback();
            _Tx = _Conn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>Ends the context; what was not committed is rolled back.</summary>
        public void Close()
        {
            if (_Conn == null) return;
            _Tx.Rollback();
            _Conn.Dispose();
            _Conn = null;
            _Tx = null;
        }

        private SqliteConnection Connect()
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + _Path + ";Version=3;Journal Mode=WAL;");
            conn.Open();
            return conn;
        }

        private T Run<T>(string sql, IEnumerable<KeyValuePair<string, object>> args, Func<SqliteCommand, T> body)
        {
            SqliteConnection conn = _Conn ?? Connect();
            try
            {
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = _Tx;
                    foreach (KeyValuePair<string, object> arg in args)
                    {
                        cmd.Parameters.AddWithValue(arg.Key, Sql.ToDb(arg.Value));
                    }
                    return body(cmd);
                }
            }
            finally
            {
                if (conn != _Conn) conn.Dispose();
            }
        }

        /// <summary>Runs a query and gives its column names and rows.</summary>
        public List<object[]> Query(string sql, IEnumerable<KeyValuePair<string, object>> args, out string[] names)
        {
            string[] cols = null;
            List<object[]> rows = Run(sql, args, cmd =>
            {
                List<object[]> list = new List<object[]>();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    cols = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        list.Add(row);
                    }
                }
                return list;
            });
            names = cols;
            return rows;
        }

        /// <summary>The rows of a query, each as column name to value.</summary>
        public List<Dictionary<string, object>> Query(string sql, params object[] args)
        {
            return Rows(sql, Positional(args));
        }

        private List<Dictionary<string, object>> Rows(string sql, IEnumerable<KeyValuePair<string, object>> args)
        {
            string[] names;
            return Query(sql, args, out names).Select(r => names.Select((n, i) => new { n, v = r[i] })
                .ToDictionary(x => x.n, x => x.v, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Values as the parameters @0, @1, ...</summary>
        private static IEnumerable<KeyValuePair<string, object>> Positional(object[] args)
        {
            return args.Select((a, i) => new KeyValuePair<string, object>("@" + i, a));
        }

        public int Execute(string sql, params object[] args)
        {
            return Run(sql, Positional(args), cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>The table's columns, with whether each is in its primary key.</summary>
        public Dictionary<string, bool> Columns(string table)
        {
            return Query("SELECT name, pk FROM pragma_table_info(@0)", table)
                .ToDictionary(r => (string)r["name"], r => Convert.ToInt64(r["pk"]) > 0, StringComparer.OrdinalIgnoreCase);
        }

        private static string TableOf(Type type)
        {
            return type.Name.EndsWith("Entity") ? type.Name.Substring(0, type.Name.Length - 6) : type.Name;
        }

        private List<PropertyInfo> Mapped(Type type, Dictionary<string, bool> columns)
        {
            return type.GetProperties().Where(p => p.CanWrite && p.DeclaringType != typeof(EntityObject)
                && columns.ContainsKey(p.Name)).ToList();
        }

        private static void Fill(EntityObject entity, List<PropertyInfo> props, Dictionary<string, object> row)
        {
            foreach (PropertyInfo prop in props)
            {
                prop.SetValue(entity, Sql.FromDb(row[prop.Name], prop.PropertyType));
            }
            entity.Verified = true;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            string table = TableOf(criteria.EntityType);
            List<PropertyInfo> props = Mapped(criteria.EntityType, Columns(table));
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            return Rows("SELECT * FROM " + Sql.Ident(table) + criteria.Clauses(args, "@c"), args).Select(row =>
            {
                EntityObject entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                Fill(entity, props, row);
                return entity;
            }).ToList();
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).Cast<T>().ToList();
        }

        /// <summary>The first entity that the criteria find, or null.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        private static string KeyWhere(EntityObject entity, List<PropertyInfo> props, Dictionary<string, bool> columns, List<object> args)
        {
            List<string> terms = new List<string>();
            foreach (PropertyInfo prop in props.Where(p => columns[p.Name]))
            {
                terms.Add(Sql.Ident(prop.Name) + " = @" + args.Count);
                args.Add(prop.GetValue(entity));
            }
            return " WHERE " + string.Join(" AND ", terms);
        }

        /// <summary>Loads the entity by its key and sets Verified when it exists.</summary>
        public EntityObject RetrieveEntity(EntityObject entity)
        {
            string table = TableOf(entity.GetType());
            Dictionary<string, bool> columns = Columns(table);
            List<PropertyInfo> props = Mapped(entity.GetType(), columns);
            List<object> args = new List<object>();
            List<Dictionary<string, object>> rows = Query("SELECT * FROM " + Sql.Ident(table) + KeyWhere(entity, props, columns, args), args.ToArray());
            entity.Verified = false;
            if (rows.Count > 0) Fill(entity, props, rows[0]);
            return entity;
        }

        /// <summary>Inserts a new entity, or updates a Verified one by its key.</summary>
        public void SaveChanges(EntityObject entity)
        {
            string table = TableOf(entity.GetType());
            Dictionary<string, bool> columns = Columns(table);
            List<PropertyInfo> props = Mapped(entity.GetType(), columns);
            List<object> args = new List<object>();
            if (entity.Verified)
            {
                string sets = string.Join(", ", props.Where(p => !columns[p.Name]).Select(p =>
                {
                    args.Add(p.GetValue(entity));
                    return Sql.Ident(p.Name) + " = @" + (args.Count - 1);
                }));
                Execute("UPDATE " + Sql.Ident(table) + " SET " + sets + KeyWhere(entity, props, columns, args), args.ToArray());
            }
            else
            {
                args.AddRange(props.Select(p => p.GetValue(entity)));
                Execute("INSERT INTO " + Sql.Ident(table) + " (" + string.Join(", ", props.Select(p => Sql.Ident(p.Name)))
                    + ") VALUES (" + string.Join(", ", props.Select((p, i) => "@" + i)) + ")", args.ToArray());
            }
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            string table = TableOf(entity.GetType());
            Dictionary<string, bool> columns = Columns(table);
            List<object> args = new List<object>();
            Execute("DELETE FROM " + Sql.Ident(table) + KeyWhere(entity, Mapped(entity.GetType(), columns), columns, args), args.ToArray());
            entity.Verified = false;
        }
    }

    /// <summary>What to retrieve: the entity type, a row limit, conditions and order.</summary>
    public class CriteriaRetrieve
    {
        private Condition _Condition;
        private readonly List<string> _Order = new List<string>();

        public CriteriaRetrieve(Type type)
        {
            EntityType = type;
        }

        public Type EntityType { get; private set; }

        /// <summary>Row limit; 0 or less means no limit.</summary>
        public int Top { get; set; }

        public Condition NewCondition()
        {
            return _Condition ?? (_Condition = new Condition());
        }

        public void OrderBy(string column, bool ascending)
        {
            _Order.Add(Sql.Ident(column) + (ascending ? " ASC" : " DESC"));
        }

        /// <summary>The WHERE, ORDER BY and LIMIT clauses, their values added to args.</summary>
        public string Clauses(List<KeyValuePair<string, object>> args, string prefix)
        {
            string where = _Condition == null ? "" : _Condition.Build(args, prefix);
            return (where == "" ? "" : " WHERE " + where)
                + (_Order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _Order))
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    /// <summary>
    /// Terms ANDed together; the non-empty child groups are ORed together and ANDed with the terms.
    /// </summary>
    public class Condition
    {
        private readonly List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
        private readonly List<Condition> _Groups = new List<Condition>();

        private void Add(string format, string column, object value)
        {
            _Terms.Add(new KeyValuePair<string, object>(string.Format(format, Sql.Ident(column), "{0}"), value));
        }

        public void Equals(string column, string value) { Add("{0} = {1}", column, value); }

        public void GreaterThan(string column, string value) { Add("{0} > {1}", column, value); }

        public void LessThan(string column, string value) { Add("{0} < {1}", column, value); }

        /// <summary>The column contains the text; an empty column or text adds nothing.</summary>
        public void Expression(string column, string text)
        {
            if (string.IsNullOrEmpty(column) || string.IsNullOrEmpty(text)) return;
            Add("{0} LIKE '%' || {1} || '%'", column, text);
        }

        /// <summary>A child group, ORed with the other child groups.</summary>
        public Condition NewCondition()
        {
            Condition child = new Condition();
            _Groups.Add(child);
            return child;
        }

        public string Build(List<KeyValuePair<string, object>> args, string prefix)
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, object> term in _Terms)
            {
                string name = prefix + args.Count;
                args.Add(new KeyValuePair<string, object>(name, term.Value));
                parts.Add(string.Format(term.Key, name));
            }
            List<string> groups = _Groups.Select(g => g.Build(args, prefix)).Where(s => s != "").ToList();
            if (groups.Count > 0) parts.Add("((" + string.Join(") OR (", groups) + "))");
            return string.Join(" AND ", parts);
        }
    }

    /// <summary>Runs the given CommandText as it is and walks its rows.</summary>
    public class QueryRows
    {
        private readonly StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private string[] _Names = new string[0];
        private int _Index;

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public string CommandText { get; set; }

        /// <summary>Row limit; 0 or less means no limit.</summary>
        public int Top { get; set; }

        public void Open()
        {
            _Rows = _Trans.Query(CommandText, XParams.Take(CommandText), out _Names);
            if (Top > 0 && _Rows.Count > Top) _Rows.RemoveRange(Top, _Rows.Count - Top);
            _Index = 0;
        }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public void MoveNext() { _Index++; }

        public void Close() { _Rows = new List<object[]>(); }

        public object this[int index]
        {
            get { return _Rows[_Index][index] ?? ""; }
        }

        private object Value(string column)
        {
            int i = Array.FindIndex(_Names, n => string.Equals(n, column, StringComparison.OrdinalIgnoreCase));
            return _Rows[_Index][i];
        }

        public string getValue(string column)
        {
            return Sql.Text(Value(column));
        }

        public decimal getDecimal(string column)
        {
            return (decimal)Sql.FromDb(Value(column), typeof(decimal));
        }
    }
}
