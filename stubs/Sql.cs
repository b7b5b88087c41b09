// Stand-in plumbing for the framework's SQL and settings on SQLite. It is not the framework itself.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Web.Hosting;

namespace Ixlelin.Framework.Sys
{
    /// <summary>Settings: the database name, and which SQLite file a database name stands for.</summary>
    public static class DbFiles
    {
        /// <summary>
        /// The environment variable IXLELIN_&lt;name&gt; (a '.' as '_'), else, inside ASP.NET, the
        /// appSetting &lt;name&gt;; null when neither is set.
        /// </summary>
        public static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable("IXLELIN_" + name.Replace('.', '_'))
                ?? (HostingEnvironment.IsHosted ? ConfigurationManager.AppSettings[name] : null);
        }

        /// <summary>The setting Db.&lt;name&gt;, else &lt;name&gt;.db.</summary>
        public static string PathOf(string dbName)
        {
            return Setting("Db." + dbName) ?? dbName + ".db";
        }
    }
}

namespace Ixlelin.Framework.SQL
{
    /// <summary>Quoting and conversion between .NET values and SQLite's.</summary>
    public static class Sql
    {
        /// <summary>Quotes an identifier such as COLUMN or TABLE.COLUMN.</summary>
        public static string Ident(string name)
        {
            return string.Join(".", name.Split('.').Select(p => "\"" + p.Replace("\"", "\"\"") + "\""));
        }

        /// <summary>A parameter's value: an unset date as NULL, dates and decimals as their Text.</summary>
        public static object ToDb(object value)
        {
            if (value is DateTime && (DateTime)value == DateTime.MinValue) return DBNull.Value;
            return value is DateTime || value is decimal ? Text(value) : value ?? DBNull.Value;
        }

        public static object FromDb(object value, Type type)
        {
            if (type == typeof(string)) return Text(value);
            if (value == null || value is DBNull || (value is string && (string)value == ""))
            {
                return type == typeof(DateTime) ? DateTime.MinValue : Activator.CreateInstance(type);
            }
            if (type == typeof(DateTime) && value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>A value as text: dates as yyyy-MM-dd HH:mm:ss, numbers invariant, null as "".</summary>
        public static string Text(object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The values of a generated statement's parameters, kept by its text until QueryRows opens it,
    /// so that filter values reach the database as parameters.
    /// </summary>
    public static class XParams
    {
        private static readonly ConcurrentDictionary<string, List<KeyValuePair<string, object>>> _Pending =
            new ConcurrentDictionary<string, List<KeyValuePair<string, object>>>();
        private static long _Serial;

        /// <summary>A parameter prefix no other statement uses.</summary>
        public static string NewPrefix()
        {
            return "@q" + System.Threading.Interlocked.Increment(ref _Serial) + "_";
        }

        public static void Keep(string sql, List<KeyValuePair<string, object>> args)
        {
            _Pending[sql] = args;
        }

        public static List<KeyValuePair<string, object>> Take(string sql)
        {
            List<KeyValuePair<string, object>> args;
            return _Pending.TryRemove(sql ?? "", out args) ? args : new List<KeyValuePair<string, object>>();
        }
    }
}
