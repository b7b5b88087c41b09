// Stand-in for the framework's business services, written from the screen's calls; each reads
// the framework's own tables (stubs/framework.sql) on SQLite. It is not the framework itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.SQL;

namespace Ixlelin.Framework
{
    /// <summary>A refusal: the field (Name), the message code (Logistic) and the value (Refx).</summary>
    public class LogisticException : Exception
    {
        public LogisticException(string name, string logistic, string refx = "") : base(logistic)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    /// <summary>Named values where a missing name reads as "".</summary>
    public class XData : Dictionary<string, string>
    {
        public new string this[string key]
        {
            get { string value; return TryGetValue(key, out value) ? value : ""; }
            set { base[key] = value; }
        }
    }

    /// <summary>An event's arguments as handed from the page to the module.</summary>
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; } = "";
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
        public int Top { get; set; }
        public XData Data { get; } = new XData();
    }

    /// <summary>One row of named values, such as a profile, a live block or a custom field.</summary>
    public class VContexts
    {
        private readonly Dictionary<string, object> _Values;

        public VContexts(Dictionary<string, object> values = null)
        {
            _Values = values ?? new Dictionary<string, object>();
        }

        public string getValue(string name)
        {
            object value;
            return _Values.TryGetValue(name, out value) ? Sql.Text(value) : "";
        }

        public int getInteger(string name)
        {
            return new XConvert().ToInt(getValue(name));
        }

        public bool getBoolean(string name)
        {
            return "|Y|YES|TRUE|1|".Contains("|" + getValue(name).ToUpperInvariant() + "|");
        }

        /// <summary>The first row that a query finds, or an empty one.</summary>
        public static VContexts First(StreamContext trans, string sql, params object[] args)
        {
            return new VContexts(trans.Query(sql, args).FirstOrDefault());
        }
    }

    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG;

        public static void Debug(string file, object message)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + ": " + message);
        }

        public static void Error(string file, object message)
        {
            Console.Error.WriteLine(file + ": " + message);
        }
    }

    /// <summary>Text to and from int, decimal and date, invariant; blank or bad text gives 0 or MinValue.</summary>
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(string value) { return value ?? ""; }

        public string ToString(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        public string ToString(decimal value) { return value.ToString(CultureInfo.InvariantCulture); }

        public string ToString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : Sql.Text(value);
        }

        public int ToInt(string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public decimal ToDecimal(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public DateTime ToDateTime(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
        }
    }

    /// <summary>A screen's rights per user: ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE.</summary>
    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string uidCode, string logonId, string right)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @0 AND LOGON_ID = @1 AND RIGHT_CODE = @2",
                uidCode, logonId, right).Count > 0;
        }
    }

    /// <summary>Splits "a|b" pairs, each (base64 of) NAME=value.</summary>
    public class Spliter
    {
        private readonly string _Text;
        private readonly XData _Values = new XData();

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            foreach (string part in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
                int at = pair.IndexOf(Separatorb);
                if (at > 0) _Values[pair.Substring(0, at)] = pair.Substring(at + 1);
            }
        }

        public string this[string name]
        {
            get { return _Values[name]; }
        }
    }

    /// <summary>A grid's declared columns and rows, each row with its PK_DATA.</summary>
    public class Wxf
    {
        internal readonly List<string> Columns = new List<string>();
        internal readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        private Dictionary<string, object> _Row = new Dictionary<string, object>();

        public string PK_DATA { get; set; } = "";

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping mapping) { Columns.Add(mapping.Name); }

        public void XDeclareFinal() { }

        public void AddNew()
        {
            _Row = new Dictionary<string, object>();
            PK_DATA = "";
        }

        public object this[string name]
        {
            get { object value; return _Row.TryGetValue(name, out value) ? value : ""; }
            set { _Row[name] = value; }
        }

        public void Update()
        {
            _Row["PK_DATA"] = PK_DATA;
            Rows.Add(_Row);
        }

        /// <summary>
        /// The WXF text sent to the grid: a line of column names (PK_DATA first), then a line a
        /// row, values separated by tabs.
        /// </summary>
        public override string ToString()
        {
            List<string> names = new[] { "PK_DATA" }.Concat(Columns).ToList();
            return string.Join("\n", new[] { string.Join("\t", names) }.Concat(Rows.Select(row =>
                string.Join("\t", names.Select(n => row.ContainsKey(n) ? Sql.Text(row[n]).Replace('\t', ' ').Replace('\n', ' ') : "")))));
        }
    }
}

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>A value of the current request, from its query or its form, or "".</summary>
        public static string XRequest(string name)
        {
            return HttpContext.Current == null ? "" : HttpContext.Current.Request[name] ?? "";
        }

        /// <summary>The database name from the setting DbName, else IXLELIN.</summary>
        public static string DbName()
        {
            return Sys.DbFiles.Setting("DbName") ?? "IXLELIN";
        }
    }
}

namespace Ixlelin.Framework.Business
{
    using Ixlelin.Framework;

    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }

        public static bool IsNullOrEmpty(decimal value) { return value == 0; }

        public static bool IsNullOrEmpty(DateTime value) { return value == DateTime.MinValue; }
    }

    /// <summary>The default configured for a screen's field, used when the current value is empty.</summary>
    public class ZZDefault : BLogic
    {
        private readonly XConvert _Convert = new XConvert();

        public string UID_CODE { get; set; }

        private string Configured(string field)
        {
            return VContexts.First(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @0 AND FIELD_NAME = @1",
                UID_CODE, field).getValue("DEFAULT_VALUE");
        }

        public string getDefault(string field, string current)
        {
            return Util.IsNullOrEmpty(current) ? Configured(field) : current;
        }

        public int getDefault(string field, int current)
        {
            return current == 0 ? _Convert.ToInt(Configured(field)) : current;
        }

        public decimal getDefault(string field, decimal current)
        {
            return Util.IsNullOrEmpty(current) ? _Convert.ToDecimal(Configured(field)) : current;
        }

        public DateTime getDefault(string field, DateTime current)
        {
            return Util.IsNullOrEmpty(current) ? _Convert.ToDateTime(Configured(field)) : current;
        }
    }

    /// <summary>A user's row-security profile per table, restricting rows by ZSECURITY_CODE1..6.</summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME { get; set; } = "";
        public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

        private VContexts Profile()
        {
            return VContexts.First(Trans, "SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @0 AND TABLE_NAME = @1", ZZLOGON_ID, TABLE_NAME);
        }

        public void DataAccessRight()
        {
            ACCESS_AUTH = Profile();
        }

        private static void Restrict(Condition condition, VContexts profile)
        {
            for (int i = 1; i <= 6; i++)
            {
                string code = profile.getValue("SECURITY_CODE" + i);
                if (code != "") condition.Equals("ZSECURITY_CODE" + i, code);
            }
        }

        /// <summary>Restricts to the rows that TABLE_NAME's profile allows.</summary>
        public void AccessCondition(Condition condition) { Restrict(condition, Profile()); }

        /// <summary>Update and delete keep to the profile that DataAccessRight loaded.</summary>
        public void UpdateCondition(Condition condition) { Restrict(condition, ACCESS_AUTH); }

        public void DeleteCondition(Condition condition) { Restrict(condition, ACCESS_AUTH); }
    }

    public class ZZSetting : BLogic
    {
        /// <summary>The setting's YES or NO, else the default.</summary>
        public bool getBoolean(string name, string defaultValue)
        {
            string value = VContexts.First(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @0", name).getValue("SETTING_VALUE");
            return (value == "" ? defaultValue : value).ToUpperInvariant() == "YES";
        }
    }

    /// <summary>Whether a header status allows an activity; Caption names the refusal.</summary>
    public class ZZStatusCheck : BLogic
    {
        public string Caption { get; private set; } = "";

        public bool Validate(string groupCode, string statusCode, string activity)
        {
            Caption = VContexts.First(Trans, "SELECT CAPTION FROM ZZSTATUSCHK WHERE GROUP_CODE = @0 AND STATUS_CODE = @1 AND ATVT_CODE = @2",
                groupCode, statusCode, activity).getValue("CAPTION");
            return Caption == "";
        }
    }

    /// <summary>The next serial of a line within its linked record, and the line's unique key.</summary>
    public class ZZHDKeyLib : BLogic
    {
        public string LNK_COLUMN_VALUE { get; set; } = "";
        public string PREFIX_CODE { get; set; } = "";
        public int LAST_NO { get; private set; }
        public string DT_NO { get; private set; } = "";

        public void LNK_COLUMN(string column, string value)
        {
            LNK_COLUMN_VALUE = value;
        }

        public void getSerial(string table)
        {
            Trans.Execute("INSERT OR IGNORE INTO ZZHDKEY (TABLE_NAME, LNK_VALUE, LAST_NO) VALUES (@0, @1, 0)", table, LNK_COLUMN_VALUE);
            Trans.Execute("UPDATE ZZHDKEY SET LAST_NO = LAST_NO + 1 WHERE TABLE_NAME = @0 AND LNK_VALUE = @1", table, LNK_COLUMN_VALUE);
            LAST_NO = VContexts.First(Trans, "SELECT LAST_NO FROM ZZHDKEY WHERE TABLE_NAME = @0 AND LNK_VALUE = @1",
                table, LNK_COLUMN_VALUE).getInteger("LAST_NO");
            DT_NO = LNK_COLUMN_VALUE + "-" + LAST_NO.ToString("000");
        }
    }

    /// <summary>Loads a stored query: its columns, FROM and ORDER BY from ZZUSQLM and ZZUSQLD.</summary>
    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string queryId)
        {
            VContexts head = VContexts.First(Trans, "SELECT * FROM ZZUSQLM WHERE USQL_CODE = @0", queryId);
            oZZQLite = new ZZQLite(head.getValue("FROM_CLAUSE"), head.getValue("ORDER_CLAUSE"), Restrict);
            foreach (Dictionary<string, object> row in Trans.Query("SELECT * FROM ZZUSQLD WHERE USQL_CODE = @0 ORDER BY ORDINAL", queryId))
            {
                oZZQLite.AttributeMappings.Add(new AttributeMapping
                {
                    Name = Sql.Text(row["NAME"]),
                    TableName = Sql.Text(row["TABLE_NAME"]),
                    ColumnName = Sql.Text(row["COLUMN_NAME"])
                });
            }
        }
    }

    /// <summary>A stored query with its filters; Make builds SQLStatement, values as parameters.</summary>
    public class ZZQLite
    {
        private readonly string _From;
        private readonly string _Order;
        private readonly int _Restrict;
        private readonly List<Condition> _Filters = new List<Condition>();

        public ZZQLite(string from, string order, int restrict)
        {
            _From = from;
            _Order = order;
            _Restrict = restrict;
        }

        public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
        public string SQLStatement { get; private set; } = "";

        /// <summary>
        /// The lookup: one column, a ';' list or ZZLOOKUP_ANY_COLUMN (every column of the query)
        /// contains the text; an empty column or text adds nothing.
        /// </summary>
        public void AddXWhereClause(string kind, string column, string text)
        {
            if (Util.IsNullOrEmpty(column) || Util.IsNullOrEmpty(text)) return;
            IEnumerable<string> columns = column == "ZZLOOKUP_ANY_COLUMN"
                ? AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)
                : column.Split(';');
            Condition any = new Condition();
            foreach (string name in columns.Where(c => c != ""))
            {
                any.NewCondition().Expression(name, text);
            }
            _Filters.Add(any);
        }

        /// <summary>TABLE.COLUMN equals the value.</summary>
        internal void AddSimpleWhereClause(string table, string column, string value)
        {
            Condition simple = new Condition();
            simple.Equals(table + "." + column, value);
            _Filters.Add(simple);
        }

        public void Make()
        {
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            string prefix = XParams.NewPrefix();
            string where = string.Join(" AND ", _Filters.Select(f => f.Build(args, prefix)).Where(w => w != "").Select(w => "(" + w + ")"));
            SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(m => Sql.Ident(m.TableName + "." + m.ColumnName)
                + " AS " + Sql.Ident(m.Name))) + " FROM " + _From + (where == "" ? "" : " WHERE " + where)
                + (_Order == "" ? "" : " ORDER BY " + _Order) + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
            XParams.Keep(SQLStatement, args);
        }
    }

    /// <summary>A column's definition: PK_COLUMN_BIT tells whether it is in its table's primary key.</summary>
    public class ZZCOLUMN : BLogic
    {
        private readonly Dictionary<string, Dictionary<string, bool>> _Tables = new Dictionary<string, Dictionary<string, bool>>();

        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string table, string column)
        {
            if (!_Tables.ContainsKey(table)) _Tables[table] = Trans.Columns(table);
            bool pk;
            PK_COLUMN_BIT = _Tables[table].TryGetValue(column, out pk) && pk;
        }
    }
}
