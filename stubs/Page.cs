// Stand-in for the framework's page layer (Ixlelin.Framework.UI), written from the screen's calls:
// the ASP.NET handler, the request/page round trip and one plain HTML form. Sign-in is a stand-in
// too (XLiveManagement reads a live block from a table). It is not the framework itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.SQL;

namespace Ixlelin.Framework.UI
{
    /// <summary>The IHttpHandler that ASP.NET calls: OnInit, Process, then Render onto the response.</summary>
    public abstract class BaseAction : IHttpHandler
    {
        public string DbName { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZVIEW_STATUS_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            OnInit(context);
            Process();
            HtmlTextWriter writer = new HtmlTextWriter(context.Response.Output);
            Render(writer);
            writer.Flush();
        }

        public virtual void OnInit(HttpContext context) { }
        public virtual void Render(HtmlTextWriter writer) { }
        public virtual void OnRetrieve(string definedCode) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string actionCode, string definedCode) { }

        /// <summary>
        /// Dispatches the posted event, "EVENT[:CODE[:CODE]]" such as RETRIEVE:NEXT, DEFAULT,
        /// ADDNEW, UPDATE, DELETE or USERDEF:action:code; no event retrieves.
        /// </summary>
        public virtual void Process()
        {
            string[] args = (ZZEventArgs ?? "").Split(':');
            Func<int, string> part = i => i < args.Length ? args[i] : "";
            switch (args[0])
            {
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "USERDEF": OnUserDef(part(1), part(2)); break;
                default: OnRetrieve(part(1)); break;
            }
        }
    }

    /// <summary>The page's status fields, from the request and back onto the page.</summary>
    public class XStatus
    {
        internal static readonly string[] Events = { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts" };
        internal readonly XData Values = new XData();

        public void OnInit(HttpContext context)
        {
            foreach (string name in Events.Concat(new[] { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" }))
            {
                Values[name] = context.Request[name] ?? "";
            }
        }

        public string this[string name]
        {
            get { return Values[name]; }
            set { Values[name] = value; }
        }
    }

    /// <summary>Values kept per panel, posted as ZZPNL.&lt;panel&gt;.&lt;name&gt; fields.</summary>
    public class WebPanels
    {
        internal const string Prefix = "ZZPNL.";
        internal readonly XData Values = new XData();

        public string this[string panel, string name]
        {
            get { return Values[panel + "." + name]; }
            set { Values[panel + "." + name] = value ?? ""; }
        }

        public void setValue(string panel, string name, string value) { this[panel, name] = value; }

        public string getVContexts(string panel, string name) { return this[panel, name]; }
    }

    /// <summary>The screen's tabs; Create gives their panels with the values the request carries.</summary>
    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
            HttpRequest request = HttpContext.Current.Request;
            foreach (string key in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
            {
                if (key != null && key.StartsWith(WebPanels.Prefix)) Panels.Values[key.Substring(WebPanels.Prefix.Length)] = request[key];
            }
        }
    }

    /// <summary>Stand-in for sign-in: a live block (table ZZLIVEBLOCK) names a logged-on user and language.</summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance() { return _Instance; }

        public string DbName { get; set; }

        public VContexts this[string liveBlock]
        {
            get { return VContexts.First(new StreamContext(DbName), "SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @0", liveBlock ?? ""); }
        }
    }

    /// <summary>Captions from table ZZCAPTION; a missing caption shows its label id.</summary>
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName { get; set; }

        public void LoadCaption()
        {
            _Captions = new StreamContext(DbName).Query("SELECT * FROM ZZCAPTION")
                .ToDictionary(r => Sql.Text(r["UID_CODE"]) + "." + Sql.Text(r["LABEL_ID"]), r => Sql.Text(r["CAPTION"]));
        }

        public string Caption(string uidCode, string labelId)
        {
            string caption;
            return _Captions.TryGetValue(uidCode + "." + labelId, out caption) ? caption : labelId;
        }

        public string Caption(string labelId) { return Caption("", labelId); }
    }

    /// <summary>A field of the form.</summary>
    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Title { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string OnBlurEvents { get; set; } = "";
        public string UGET_CODE { get; set; } = "";
        public WebBrowser Browser { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; } = 1;
        public int ROWSPAN { get; set; } = 1;
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
    }

    public class WebTextBox : AComponent { }
    public class WebMemoBox : AComponent { }
    public class WebDigitBox : AComponent { }
    public class WebFloatBox : AComponent { }
    public class WebDateBox : AComponent { }
    public class WebCheckBox : AComponent { }
    public class WebCaption : AComponent { }
    public class WebHideBox : AComponent { }

    /// <summary>A code picker: the codes of ACTIVE_FIELD (TABLE.COLUMN).</summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; } = "";
    }

    public class XForm
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<AComponent> Auths = new List<AComponent>();

        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent component) { Objects.Add(component); }

        /// <summary>A display-only field placed after the others.</summary>
        public void AuthObject(AComponent component) { Auths.Add(component); }

        public void AddXDepend(List<VContexts> depends) { }
    }

    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends { get; } = new List<VContexts>();

        public void Process() { }
    }

    /// <summary>The screen's custom fields from table ZZCDF, in ORDINAL order.</summary>
    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @0 ORDER BY ORDINAL", UID_CODE).Select(r => new VContexts(r)).ToList();
        }
    }

    /// <summary>The lookup box; its column option is XWebOption.</summary>
    public class WebLookup
    {
        public string Text { get; set; } = "";
        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
    }

    public class WebOption
    {
        internal readonly List<KeyValuePair<string, string>> Items = new List<KeyValuePair<string, string>>();

        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string STATUS_CODE { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }

        public void Add(string value, string caption) { Items.Add(new KeyValuePair<string, string>(value, caption)); }
    }

    /// <summary>Toolbar buttons: caption, event, status after it, and when enabled (V view, E editing, X never).</summary>
    public class WebBTNS
    {
        internal readonly List<string[]> Buttons = new List<string[]>();
    }

    /// <summary>The BASIC toolbar, following the data's status.</summary>
    public class dbToolbar
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; } = "";
        public WebBTNS XWebBTNS { get; private set; } = new WebBTNS();

        public void Process()
        {
            string data = DATA_STATUS_CODE == "Verified" ? "V" : "X";
            XWebBTNS = new WebBTNS();
            XWebBTNS.Buttons.AddRange(new[]
            {
                new[] { "First", "RETRIEVE:FIRST", "VIEW", "V" },
                new[] { "Previous", "RETRIEVE:PREV", "VIEW", data },
                new[] { "Next", "RETRIEVE:NEXT", "VIEW", data },
                new[] { "Last", "RETRIEVE:LAST", "VIEW", "V" },
                new[] { "New", "DEFAULT", "ADDNEW", "V" },
                new[] { "Edit", "RETRIEVE", "UPDATE", data },
                new[] { "Save", "", "VIEW", "E" },
                new[] { "Delete", "DELETE", "VIEW", data },
                new[] { "Cancel", "RETRIEVE:CANCEL", "VIEW", "E" },
            });
        }
    }

    /// <summary>Further button sets; none is configured for this stand-in, so BTNS stays null.</summary>
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public WebBTNS BTNS { get; private set; }

        public void Process() { }
    }

    /// <summary>The line list: a stored query's rows, filtered, a page at a time, each with a pick-up.</summary>
    public class WebCellsPanel
    {
        private readonly List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();

        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; } = "";
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; } = "";
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; } = 15;
        public bool WxfLook_Up { get; set; }
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; } = "";
        public string Pointer_Value { get; set; } = "";

        /// <summary>The list's view state: the page shown, from 0.</summary>
        public string VIEW_STATUS { get; set; } = "0";

        internal Wxf Grid { get; private set; } = new Wxf();
        internal int Page { get; private set; }
        internal int Pages { get; private set; }

        public void OnInit(HttpContext context)
        {
            VIEW_STATUS = context.Request[Name + "_PAGE"] ?? "0";
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            _Clauses.Add(q => q.AddSimpleWhereClause(table, column, value));
        }

        public void AddXWhereClause(string kind, string column, string text)
        {
            _Clauses.Add(q => q.AddXWhereClause(kind, column, text));
        }

        public void Process()
        {
            ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
            statement.Process(USQL_CODE);
            ZZQLite query = statement.oZZQLite;
            _Clauses.ForEach(clause => clause(query));
            query.Make();
            QueryRows rows = new QueryRows(Trans) { CommandText = query.SQLStatement };
            rows.Open();

            Grid = new Wxf();
            Grid.XDeclareStart();
            query.AttributeMappings.ForEach(Grid.XDeclare);
            ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
            for (; !rows.EOF; rows.MoveNext())
            {
                Grid.AddNew();
                List<string> keys = new List<string>();
                for (int i = 0; i < query.AttributeMappings.Count; i++)
                {
                    AttributeMapping mapping = query.AttributeMappings[i];
                    Grid[mapping.Name] = rows[i];
                    column.getDefault(mapping.TableName, mapping.ColumnName);
                    if (column.PK_COLUMN_BIT) keys.Add(Util.ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + rows[i]));
                }
                Grid.PK_DATA = string.Join("|", keys);
                Grid.Update();
            }
            rows.Close();

            Pages = Math.Max(1, (Grid.Rows.Count + PageSize - 1) / PageSize);
            int page;
            int.TryParse(VIEW_STATUS, out page);
            Page = ZZEventArgs.StartsWith("RETRIEVE:LOOKUP") ? 0 : Math.Max(0, Math.Min(page, Pages - 1));
            VIEW_STATUS = Page.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Writes the screen as one plain HTML form that posts back to the screen.</summary>
    public class Window
    {
        private readonly List<WebPanels> _Panels = new List<WebPanels>();
        private readonly List<XForm> _Forms = new List<XForm>();
        private readonly List<WebCellsPanel> _Lists = new List<WebCellsPanel>();
        private readonly List<WebBTNS> _Toolbars = new List<WebBTNS>();
        private WebLookup _Lookup;

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; }
        public string UID_CODE { get; set; } = "";
        public string Template { get; set; }
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels panels) { _Panels.Add(panels); }
        public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
        public void AddWebForm(XForm form) { _Forms.Add(form); }
        public void AddWxfPanel(WebCellsPanel list) { _Lists.Add(list); }
        public void AddToolBar(WebBTNS buttons) { _Toolbars.Add(buttons); }

        /// <summary>Reads the posted values into the lookup, its column option and the fields.</summary>
        public void OnInit(HttpContext context)
        {
            HttpRequest request = context.Request;
            if (_Lookup != null)
            {
                _Lookup.Text = request["Txt_Lookup"] ?? "";
                WebOption option = _Lookup.XWebOption;
                option.Text = request[option.Name] ?? option.Items.Select(i => i.Key).FirstOrDefault() ?? "";
            }
            foreach (AComponent component in _Forms.SelectMany(f => f.Objects.Concat(f.Auths)))
            {
                if (component.Name != "" && request[component.Name] != null) component.Text = request[component.Name];
            }
        }

        private static string H(object text) { return HttpUtility.HtmlAttributeEncode(Convert.ToString(text, CultureInfo.InvariantCulture)); }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + H(name) + "\" value=\"" + H(value) + "\"/>";
        }

        private bool Editing
        {
            get { return VIEW_STATUS_CODE == "ADDNEW" || VIEW_STATUS_CODE == "UPDATE"; }
        }

        private static string Click(string args, string status, string opts = null, bool clear = false)
        {
            return " onclick=\"zz('" + H(args) + "','" + H(status) + "'," + (opts == null ? "null" : "'" + H(opts) + "'") + (clear ? ",1" : "") + ")\"";
        }

        /// <summary>The codes a field may take: an inline {A,B} list, or its browser's TABLE.COLUMN.</summary>
        private List<string> Codes(AComponent component)
        {
            if (component.UGET_CODE.StartsWith("{")) return component.UGET_CODE.Trim('{', '}').Split(',').ToList();
            string[] field = component.Browser == null ? new string[0] : component.Browser.ACTIVE_FIELD.Split('.');
            if (field.Length != 2) return new List<string>();
            return Trans.Query("SELECT DISTINCT " + Sql.Ident(field[1]) + " AS CODE FROM " + Sql.Ident(field[0]) + " ORDER BY 1")
                .Select(r => Sql.Text(r["CODE"])).ToList();
        }

        private string Control(AComponent c)
        {
            bool editable = VIEW_STATUS_CODE != "" && c.STATUS_CODE.Split(',').Contains(VIEW_STATUS_CODE);
            string attrs = " name=\"" + H(c.Name) + "\" data-s=\"" + H(c.STATUS_CODE) + "\"" + (c.Title == "" ? "" : " title=\"" + H(c.Title) + "\"");
            if (c is WebCaption) return "<span id=\"" + H(c.Name) + "\">" + H(c.Text) + "</span>";
            if (c is WebMemoBox) return "<textarea" + attrs + (editable ? "" : " readonly") + ">" + H(c.Text) + "</textarea>";
            if (c is WebCheckBox)
            {
                return "<input type=\"checkbox\" value=\"Y\"" + attrs + (c.Text == "Y" ? " checked" : "")
                    + (editable ? "" : " onclick=\"return false\"") + "/>";
            }
            string type = "text", text = c.Text;
            decimal number;
            if (c is WebFloatBox || c is WebDigitBox)
            {
                type = "number\" step=\"" + (c is WebFloatBox ? "any" : "1");
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    text = number.ToString("F" + (c is WebFloatBox ? c.Decimal_Point : 0), CultureInfo.InvariantCulture);
                }
            }
            if (c is WebDateBox) type = "date";
            List<string> codes = Codes(c);
            string list = codes.Count == 0 ? "" : "<datalist id=\"dl_" + H(c.Name) + "\">" + string.Concat(codes.Select(code => "<option value=\"" + H(code) + "\"/>")) + "</datalist>";
            return "<input type=\"" + type + "\"" + attrs + " value=\"" + H(text) + "\"" + (c.Length > 0 ? " size=\"" + c.Length + "\"" : "")
                + (list == "" ? "" : " list=\"dl_" + H(c.Name) + "\"") + (editable ? "" : " readonly") + "/>" + list;
        }

        public void Render(HtmlTextWriter writer)
        {
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><title>" + H(UID_CODE) + "</title><script>"
                + "function zz(a,s,o,c){var f=document.forms[0];if(c){for(var e of f.elements){if((e.dataset.s||'').indexOf('ADDNEW')>=0)e.value='';}}"
                + "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;if(o!=null)f.ZZEventOpts.value=o;f.submit();}</script></head><body>");
            writer.Write("<form method=\"post\" action=\"" + H(UID_CODE) + ".aspx\"><h1>" + H(UID_CODE) + "</h1>");

            writer.Write("<ul class=\"messages\">");
            foreach (LogisticException e in Exceptions)
            {
                writer.Write("<li class=\"message\">" + H(e.Logistic) + " [" + H(e.Name) + "] " + H(e.Refx) + "</li>");
            }
            writer.Write("</ul><div class=\"toolbar\">");
            foreach (string[] button in _Toolbars.SelectMany(t => t.Buttons))
            {
                bool enabled = Editing ? button[3] == "E" : button[3] == "V";
                string args = button[1] == "" ? VIEW_STATUS_CODE : button[1];
                writer.Write("<button type=\"button\" name=\"btn_" + H(button[0]) + "\"" + Click(args, button[2], null, button[0] == "New")
                    + (enabled ? "" : " disabled") + ">" + H(button[0]) + "</button> ");
            }
            writer.Write("</div>");

            if (_Lookup != null)
            {
                WebOption option = _Lookup.XWebOption;
                writer.Write("<div class=\"lookup\"><input type=\"text\" name=\"Txt_Lookup\" value=\"" + H(_Lookup.Text) + "\"/>");
                if (option.STATUS_CODE == "HIDDEN") writer.Write(Hidden(option.Name, option.Text));
                else
                {
                    writer.Write("<select name=\"" + H(option.Name) + "\">" + string.Concat(option.Items.Select(i => "<option value=\"" + H(i.Key) + "\""
                        + (i.Key == option.Text ? " selected" : "") + ">" + H(i.Value) + "</option>")) + "</select>");
                }
                writer.Write("<button type=\"button\" name=\"btn_Lookup\"" + Click("RETRIEVE:LOOKUP", "VIEW") + ">Lookup</button></div>");
            }

            foreach (XForm form in _Forms)
            {
                writer.Write("<table class=\"form\"><tr>");
                foreach (AComponent c in form.Objects.OrderBy(o => o.Index).Concat(form.Auths))
                {
                    if (c.STATUS_CODE == "HIDDEN" || c is WebHideBox)
                    {
                        writer.Write(Hidden(c.Name, c.Text));
                        continue;
                    }
                    if (c.NEW_LINE) writer.Write("</tr><tr>");
                    writer.Write("<th>" + H(c.Caption) + (c.Compulsory ? " *" : "") + "</th><td colspan=\"" + c.COLSPAN + "\">" + Control(c) + "</td>");
                }
                writer.Write("</tr></table>");
            }

            foreach (WebCellsPanel list in _Lists.Where(l => l.IsRender))
            {
                Wxf grid = list.Grid;
                writer.Write("<table class=\"list\" id=\"" + H(list.Name) + "\"><tr><th></th>" + string.Concat(grid.Columns.Select(c => "<th>" + H(c) + "</th>")) + "</tr>");
                foreach (Dictionary<string, object> row in grid.Rows.Skip(list.Page * list.PageSize).Take(list.PageSize))
                {
                    string pk = Sql.Text(row["PK_DATA"]);
                    writer.Write("<tr" + (pk == list.Pointer_Value ? " class=\"pointer\"" : "") + "><td><button type=\"button\" name=\"btn_Pickup\""
                        + Click("RETRIEVE:PICKUP", "VIEW", pk) + ">" + (pk == list.Pointer_Value ? "&#9654;" : "&gt;") + "</button></td>"
                        + string.Concat(grid.Columns.Select(c => "<td>" + H(Sql.Text(row[c])) + "</td>")) + "</tr>");
                }
                writer.Write("</table><div class=\"pages\">" + Hidden(list.Name + "_PAGE", list.VIEW_STATUS));
                for (int page = 0; page < list.Pages; page++)
                {
                    writer.Write("<button type=\"button\" name=\"btn_Page\" onclick=\"this.form." + H(list.Name) + "_PAGE.value=" + page + ";zz('RETRIEVE','VIEW',null)\""
                        + (page == list.Page ? " disabled" : "") + ">" + (page + 1) + "</button> ");
                }
                writer.Write("</div>");
            }

            foreach (KeyValuePair<string, string> status in WindowsStatus.Values)
            {
                writer.Write(Hidden(status.Key, XStatus.Events.Contains(status.Key) ? "" : status.Key == "IsPostBack" ? "Y" : status.Value));
            }
            foreach (KeyValuePair<string, string> value in _Panels.SelectMany(p => p.Values))
            {
                writer.Write(Hidden(WebPanels.Prefix + value.Key, value.Value));
            }
            writer.Write("</form></body></html>");
        }
    }
}
