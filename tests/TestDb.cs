using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02204B.Tests
{
    /// <summary>
    /// A database of its own, built from the shipped schema and sample data (user DEMO with the
    /// screen's rights, voucher V2026-0001 with two lines), named to the program by the setting
    /// IXLELIN_Db_IXLELIN.
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        public const string Voucher = "V2026-0001";
        private readonly string _Path = Path.Combine(Path.GetTempPath(), "uid02204b-" + Guid.NewGuid().ToString("N") + ".db");

        public TestDb()
        {
            Environment.SetEnvironmentVariable("IXLELIN_Db_IXLELIN", _Path);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Exec(string.Concat(new[] { "framework.sql", "schema.sql", "sample.sql" }.Select(f => File.ReadAllText(Path.Combine(dir, f)))));
        }

        public void Exec(string sql)
        {
            new StreamContext("IXLELIN").Execute(sql);
        }

        public string Value(string sql)
        {
            return string.Join(",", new StreamContext("IXLELIN").Query(sql).Select(r => Convert.ToString(r.Values.First(), System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>The module joined as UID02204BUI.Process joins it, on a writeable context.</summary>
        public UID02204BM Module(string logonId = "DEMO")
        {
            StreamContext trans = new StreamContext("IXLELIN");
            trans.Writeable = true;
            UID02204BM module = new UID02204BM { Trans = trans, ZZLiveBlock = "LB-" + logonId, ZZLOGON_ID = logonId };
            module.Initialize();
            return module;
        }

        /// <summary>One request through UID02204BUI.ProcessRequest, its fields in the query; the page it renders.</summary>
        public string Page(params string[] fields)
        {
            string query = string.Join("&", new[] { "ZZLiveBlock", "LB-DEMO", "ZZPNL.UID02204A.XVO_NO", Voucher }.Concat(fields)
                .Select((f, i) => new { f, i }).GroupBy(x => x.i / 2).Select(g => HttpUtility.UrlEncode(g.First().f) + "=" + HttpUtility.UrlEncode(g.Last().f)));
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("UID02204B.aspx", "http://127.0.0.1/UID02204B.aspx", query), new HttpResponse(output));
            HttpContext.Current = context;
            new UID02204BUI().ProcessRequest(context);
            return output.ToString();
        }

        /// <summary>The value of a field the page renders.</summary>
        public static string Field(string page, string name)
        {
            Match match = Regex.Match(page, "name=\"" + Regex.Escape(name) + "\"[^>]*? value=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>The lines in the page's line list, the marked one with a '*'.</summary>
        public static string[] Listed(string page)
        {
            return Regex.Matches(page, "<tr( class=\"pointer\")?><td>.*?</td><td>[^<]*</td><td>([^<]*)</td>")
                .Cast<Match>().Select(m => m.Groups[2].Value + (m.Groups[1].Success ? "*" : "")).ToArray();
        }

        public static string[] Messages(string page)
        {
            return Regex.Matches(page, "<li class=\"message\">([^<]*)</li>").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToArray();
        }

        public void Dispose()
        {
            foreach (string suffix in new[] { "", "-wal", "-shm" }) File.Delete(_Path + suffix);
        }
    }
}
