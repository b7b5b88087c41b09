/*
 * Builds and runs one server-side web form with a paged grid of VORDTLM detail rows, and keeps a
 * UID02204BE entity in step with the form's input controls. OnInit must run first. It reads
 * request state, creates the StreamContext that every helper shares, lays out the fixed fields,
 * adds extra fields described by CDF rows and captions gated by permission, and then registers the
 * form, lookup and grid with the Window. setValue copies control text into the entity, and
 * getValue copies entity values back into the controls and panel keys. Render builds the toolbar,
 * filters the grid by the voucher number held under panel UID02204A and by any lookup text, and
 * then has the Window write the HTML.
 */
using System;
using System.IO;
using System.Web;
using System.Diagnostics;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;


namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Each instance serves one request: OnInit wires every control and helper to one StreamContext
	/// and one status bag, setValue and getValue move data between the controls and
	/// _UID02204BEntity, and Render then consumes that state. Calling setValue or Render before
	/// OnInit would use the initializer instances, which have no Trans and no status binding.
	/// </summary>
	public class UID02204BV
	{
		#region " Declaration "
		/// <summary>
		/// Passed as the source tag to the ZZTrace calls in OnInit and Render, so trace lines from
		/// this form can be told apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02204BV";
		/// <summary>
		/// Handed to the grid as its ZZMUKI_EDITION in OnInit, before the grid's own OnInit runs.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		#endregion
		#region " User Interface Objects "

		/// <summary>
		/// Collects every control that OnInit builds from a CDF row. Each one is also added to
		/// oXForm, so the list holds a second reference to the same objects.
		/// </summary>
		List<AComponent> _ZZCDFElect = new List<AComponent>();

		/// <summary>
		/// Assigned only in OnInit. It receives every field through AddObject or AuthObject, then
		/// the XDepend results, and is finally handed to the window with AddWebForm.
		/// </summary>
		XForm oXForm;

		//Scripting object
		WebPanels objWebPanels = new WebPanels();
		XEventArgs objXEventArgs = new XEventArgs();
		/// <summary>
		/// Gets Trans in OnInit and then decides, for the logged-on user, whether the security and
		/// audit captions are added to the form at all.
		/// </summary>
		Ixlelin.Framework.ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Request status bag. OnInit binds it to the HttpContext before any key is read. setValue
		/// reads IsPostBack from it, and Render writes the view status and stage back into it
		/// before handing it to the window.
		/// </summary>
		XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// Holds the text the user typed for a lookup, exposed as ZZLookup. Render adds a grid
		/// filter only when both this text and the selected option text are non-empty.
		/// </summary>
		WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// Selector of the lookup column or columns, exposed as ZZWebOption. The shape of its Text
		/// in Render (contains ';', equals ZZLOOKUP_ANY_COLUMN, or anything else) decides how the
		/// filter is built.
		/// </summary>
		WebOption _WebOption = new WebOption();
		/// <summary>
		/// Aggregates everything drawn on the page: panels, lookup, form, grid and toolbar. It is
		/// configured in OnInit and rendered at the end of Render.
		/// </summary>
		Window oWindow = new Window();
		/// <summary>
		/// Replaced in Render by the toolbar's XWebBTNS before being added to the window.
		/// </summary>
		WebBTNS objWebBTNS = new WebBTNS();
		/// <summary>
		/// Grid named "Wxf" over query QID02204B. It is set up in OnInit and filtered and processed
		/// in Render.
		/// </summary>
		WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		
		//ZZCDFElect
		WebTextBox objVORDTLM_VO_NO = new WebTextBox();
		/// <summary>
		/// Each ...Brw browser is attached to its text box in OnInit as Browser, with a UGET code
		/// and an ACTIVE_FIELD naming the source column for the pick.
		/// </summary>
		WebBrowser objVORDTLM_VO_NOBrw = new WebBrowser();
		WebTextBox objVORDTLM_VO_DT = new WebTextBox();
	      WebTextBox objVARIABLE_ODTP_STATUS = new WebTextBox();
	      WebTextBox objVARIABLE_COMP_CODE = new WebTextBox();
		WebTextBox objVARIABLE_ODTP_CODE = new WebTextBox();
		/// <summary>
		/// SERIAL_NO is the only WebDigitBox, so setValue reads it with ToInt. Float boxes go
		/// through ToDecimal, date boxes through ToDateTime, and the text and memo boxes through
		/// ToString.
		/// </summary>
		WebDigitBox objVORDTLM_SERIAL_NO = new WebDigitBox();
		WebTextBox objVORDTLM_CCY_CODE = new WebTextBox();
		WebBrowser objVORDTLM_CCY_CODEBrw = new WebBrowser();
		WebFloatBox objVORDTLM_XCHG_RATE = new WebFloatBox();
		WebDateBox objVARIABLE_VO_DATE = new WebDateBox();
		WebTextBox objVORDTLM_ACC_CODE = new WebTextBox();
		WebBrowser objVORDTLM_ACC_CODEBrw = new WebBrowser();
		WebTextBox objVARIABLE_ACC_NAME01 = new WebTextBox();
		WebTextBox objVORDTLM_SIGN_CODE = new WebTextBox();
		WebFloatBox objVARIABLE_VO_CCY_AMT = new WebFloatBox();
		WebFloatBox objVARIABLE_VO_DET_AMT = new WebFloatBox();
		WebTextBox objVORDTLM_VO_DOC_NAME01 = new WebTextBox();
		/// <summary>
		/// Memo box for remarks. OnInit gives it Length 80 and COLSPAN 8, the widest field on the
		/// form.
		/// </summary>
		WebMemoBox objVORDTLM_VO_RMKS = new WebMemoBox();
		WebFloatBox objVORDTLM_REQ_QTY = new WebFloatBox();
		WebTextBox objVORDTLM_UOM_CODE = new WebTextBox();
		WebBrowser objVORDTLM_UOM_CODEBrw = new WebBrowser();
		WebTextBox objVORDTLM_DOC_NO = new WebTextBox();
		WebTextBox objVORDTLM_DOC_TP_CODE = new WebTextBox();
		WebTextBox objVORDTLM_PAY_CODE = new WebTextBox();
		WebBrowser objVORDTLM_PAY_CODEBrw = new WebBrowser();
		WebTextBox objVORDTLM_DOC_REF_NO = new WebTextBox();
		WebDateBox objVORDTLM_DOC_REQ_DATE = new WebDateBox();
		WebDateBox objVORDTLM_DOC_DUE_DATE = new WebDateBox();
		WebFloatBox objVORDTLM_VO_DR_DET_AMT = new WebFloatBox();
		WebFloatBox objVORDTLM_VO_DR_CCY_AMT = new WebFloatBox();
		WebFloatBox objVORDTLM_VO_CR_DET_AMT = new WebFloatBox();
		WebFloatBox objVORDTLM_VO_CR_CCY_AMT = new WebFloatBox();
		/// <summary>
		/// The three totals below are visible with an empty STATUS_CODE. DR and CR also set
		/// LINE_REVEAL, and DIFF starts no new line, so all three share one row.
		/// </summary>
		WebFloatBox objVARIABLE_DR_DET_AMT = new WebFloatBox();
		WebFloatBox objVARIABLE_CR_DET_AMT = new WebFloatBox();
		WebFloatBox objVARIABLE_DIFF_DET_AMT = new WebFloatBox();

		//Deployment USE SECURITY
		WebCaption objVORDTLM_USECURITY_CODE1 = new WebCaption();
		/// <summary>
		/// These caption controls are filled by getValue from the entity's security and audit
		/// fields. Only UTAGE, the VFS directory box and XUID are placed outside the permission
		/// check; all the others are added to the form only when AccessRight passes.
		/// </summary>
		WebCaption objVORDTLM_USECURITY_CODE2 = new WebCaption();
		WebCaption objVORDTLM_USECURITY_CODE3 = new WebCaption();
		WebCaption objVORDTLM_USECURITY_CODE4 = new WebCaption();
		WebCaption objVORDTLM_USECURITY_CODE5 = new WebCaption();
		WebCaption objVORDTLM_USECURITY_CODE6 = new WebCaption();
		WebCaption objVORDTLM_UZADD_DATE = new WebCaption();
		WebCaption objVORDTLM_UZADD_USER = new WebCaption();
		WebCaption objVORDTLM_UZCHG_DATE = new WebCaption();
		WebCaption objVORDTLM_UZCHG_USER = new WebCaption();
		WebCaption objVORDTLM_USECURITY_RIGHT = new WebCaption();
		WebCaption objVORDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box that is always added to the form. Its Index of 102002 falls between VO_NO at
		/// 102000 and VO_DT at 103000.
		/// </summary>
		WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Always added through AuthObject, outside the permission check, with fixed text
		/// "UID02204B".
		/// </summary>
		WebCaption objVORDTLM_XUID_CODE = new WebCaption();

		/// <summary>
		/// Public so a caller can append entries before Render. Render passes this same list to the
		/// window.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		#endregion
		#region " Fields Declaration "

		/// <summary>
		/// Exposed through ATVT_CODE. No method in this class reads it.
		/// </summary>
		string _ATVT_CODE = "";
		
		/// <summary>
		/// Reset to the same value at the start of OnInit. It is the key used for captions, the tab
		/// control, option, depend, CDF, form, grid and both button sets.
		/// </summary>
		string UID_CODE = "UID02204B";
		/// <summary>
		/// Overwritten in OnInit from ZZGeneral.DbName(), so a value set through DbName beforehand
		/// is lost. It then feeds Trans, captions, lookup, form, grid and window.
		/// </summary>
		string _DbName = "";
		/// <summary>
		/// Defaults to "NONE" and is reachable only through DATA_STATUS_CODE. The toolbars in
		/// Render read the entity's DATA_STATUS_CODE instead, not this field.
		/// </summary>
		string _DATA_STATUS_CODE = "NONE";
		string _LOGON_LANG = "";
		/// <summary>
		/// Key into the XLiveManagement instance. OnInit reads LOGON_ID and, as a fallback,
		/// LOGON_LANG from the block it names.
		/// </summary>
		string _ZZLiveBlock = "";
		string _ZZEventOpts = "";
		string _ZZVIEW_STATUS_CODE = "";
		string _ZZVIEW_STAGEU_CODE = "";
		string _ZZEventStatus = "";
		string _ZZEventStage = "";
		string _ZZEventArgs = "";
		/// <summary>
		/// Filled in OnInit from the live block. It is the user id passed to AccessRight when
		/// deciding whether to add the audit captions.
		/// </summary>
		string _ZZLOGON_ID = "";
		
		/// <summary>
		/// Shared converter for both directions. OnInit gives it the live block and Trans before
		/// setValue or getValue can use it meaningfully.
		/// </summary>
		XConvert _Convert = new XConvert();
		/// <summary>
		/// OnInit replaces this instance with a new one that has DbName set, then calls LoadCaption
		/// before any Caption lookup.
		/// </summary>
		ZZCaptions _Captions = new ZZCaptions();

		/// <summary>
		/// Data record behind the form. setValue fills it from the controls, getValue pushes it
		/// into them, and Render reads DATA_STATUS_CODE and PK_DATA from it.
		/// </summary>
		UID02204BE _UID02204BEntity = new UID02204BE();
		/// <summary>
		/// Lets a caller supply a loaded record before getValue, or read the filled record after
		/// setValue. The object is stored as given, not copied.
		/// </summary>
		public UID02204BE Entity
		{
			set { _UID02204BEntity = value; }
			get { return _UID02204BEntity; }
		}

		/// <summary>
		/// Setting this to non-empty text, together with a non-empty ZZWebOption, makes Render add
		/// a lookup filter to the grid. If either is empty, no lookup filter is added.
		/// </summary>
		public string ZZLookup
		{
			set { _WebLookup.Text = value; }
			get { return _WebLookup.Text; }
		}

		/// <summary>
		/// Value shape drives Render. "VORDTLM.ACC_CODE" filters on that one column,
		/// "ZZLOOKUP_ANY_COLUMN" searches the twelve listed columns, and any text containing ';' is
		/// passed as its own column list.
		/// </summary>
		public string ZZWebOption
		{
			set { _WebOption.Text = value; }
			get { return _WebOption.Text; }
		}

		/// <summary>
		/// OnInit overwrites the backing field with the tab control's panels, so only assignments
		/// made after OnInit take effect.
		/// </summary>
		public WebPanels ZZPanels
		{
			set { objWebPanels = value; }
			get { return objWebPanels; }
		}

		public string DbName
		{
			set { _DbName = value; }
			get { return _DbName; }
		}

		/// <summary>
		/// This and the ZZ... properties below are reloaded from _STATUS_DATA in OnInit. Values
		/// assigned before OnInit are lost, while values assigned between OnInit and Render reach
		/// Render.
		/// </summary>
		public string ZZLiveBlock
		{
			set { _ZZLiveBlock = value; }
			get { return _ZZLiveBlock; }
		}

		public string ZZLOGON_ID
		{
			set { _ZZLOGON_ID = value; }
			get { return _ZZLOGON_ID; }
		}

		public string ZZEventOpts
		{
			set { _ZZEventOpts = value; }
			get { return _ZZEventOpts; }
		}

		/// <summary>
		/// Render copies this into _STATUS_DATA, the window and the grid, so a change made after
		/// OnInit is persisted with the page.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			set { _ZZVIEW_STATUS_CODE = value; }
			get { return _ZZVIEW_STATUS_CODE; }
		}

		/// <summary>
		/// Used in Render for the panel "stage" key, the PRINT button set, the UTAGE caption text,
		/// the status bag, the window and the grid.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			set { _ZZVIEW_STAGEU_CODE = value; }
			get { return _ZZVIEW_STAGEU_CODE; }
		}

		public string ZZEventStatus
		{
			set { _ZZEventStatus = value; }
			get { return _ZZEventStatus; }
		}

		public string ZZEventStage
		{
			set { _ZZEventStage = value; }
			get { return _ZZEventStage; }
		}

		/// <summary>
		/// Forwarded unchanged to the grid in Render.
		/// </summary>
		public string ZZEventArgs
		{
			set { _ZZEventArgs = value; }
			get { return _ZZEventArgs; }
		}

		/// <summary>
		/// Taken from status data in OnInit. If that is empty, it falls back to the live block's
		/// LOGON_LANG, and the result is then given to the window.
		/// </summary>
		public string LOGON_LANG
		{
			set { _LOGON_LANG = value; }
			get { return _LOGON_LANG; }
		}

		public string ATVT_CODE
		{
			set { _ATVT_CODE = value; }
			get { return _ATVT_CODE; }
		}
		public string DATA_STATUS_CODE
		{
			set { _DATA_STATUS_CODE = value; }
			get { return _DATA_STATUS_CODE; }
		}
		#endregion
		#region " CustomizeSubRoutine "
		/// <summary>
		/// Created once in OnInit from DbName and shared by the converter, permissions, tab
		/// control, window, settings, lookup, option, depend, CDF, form helpers, toolbars and grid,
		/// so they all work on one context.
		/// </summary>
		private StreamContext Trans;
		#endregion
		#region " ZZ Subroutine "
		/// <summary>
		/// Copies every input control's text into _UID02204BEntity, converting by control type. It
		/// reads _STATUS_DATA, so it needs OnInit to have bound the status bag. Audit and security
		/// fields are not read back.
		/// </summary>
		public void setValue()
		{
			//UID02204B
			_UID02204BEntity.VO_NO = _Convert.ToString(objVORDTLM_VO_NO.Text);
			// VO_DT comes from a control that OnInit marks HIDDEN, and the next block can still
			// replace it.
			_UID02204BEntity.VO_DT = _Convert.ToString(objVORDTLM_VO_DT.Text);
			// An empty IsPostBack means a first request. Only then is a non-empty
			// lnk_VORDTLM_VO_DT request value used in place of the control text; on postbacks the
			// control text stands.
			if (_STATUS_DATA["IsPostBack"] == "") {
				if (ZZGeneral.XRequest("lnk_VORDTLM_VO_DT") != "") {
					_UID02204BEntity.VO_DT = ZZGeneral.XRequest("lnk_VORDTLM_VO_DT");
		 		}
			}
			_UID02204BEntity.ODTP_STATUS = _Convert.ToString(objVARIABLE_ODTP_STATUS.Text);
			_UID02204BEntity.COMP_CODE = _Convert.ToString(objVARIABLE_COMP_CODE.Text);
			_UID02204BEntity.ODTP_CODE = _Convert.ToString(objVARIABLE_ODTP_CODE.Text);
			// Digit box text is converted with ToInt, while the amount and rate boxes below use
			// ToDecimal.
			_UID02204BEntity.SERIAL_NO = _Convert.ToInt(objVORDTLM_SERIAL_NO.Text);
			_UID02204BEntity.CCY_CODE = _Convert.ToString(objVORDTLM_CCY_CODE.Text);
			_UID02204BEntity.XCHG_RATE = _Convert.ToDecimal(objVORDTLM_XCHG_RATE.Text);
			// The three date boxes (VO_DATE, DOC_REQ_DATE, DOC_DUE_DATE) are read with ToDateTime.
			_UID02204BEntity.VO_DATE = _Convert.ToDateTime(objVARIABLE_VO_DATE.Text);
			_UID02204BEntity.ACC_CODE = _Convert.ToString(objVORDTLM_ACC_CODE.Text);
			_UID02204BEntity.ACC_NAME01 = _Convert.ToString(objVARIABLE_ACC_NAME01.Text);
			_UID02204BEntity.SIGN_CODE = _Convert.ToString(objVORDTLM_SIGN_CODE.Text);
			_UID02204BEntity.VO_CCY_AMT = _Convert.ToDecimal(objVARIABLE_VO_CCY_AMT.Text);
			_UID02204BEntity.VO_DET_AMT = _Convert.ToDecimal(objVARIABLE_VO_DET_AMT.Text);
			_UID02204BEntity.VO_DOC_NAME01 = _Convert.ToString(objVORDTLM_VO_DOC_NAME01.Text);
			_UID02204BEntity.VO_RMKS = _Convert.ToString(objVORDTLM_VO_RMKS.Text);
			_UID02204BEntity.REQ_QTY = _Convert.ToDecimal(objVORDTLM_REQ_QTY.Text);
			_UID02204BEntity.UOM_CODE = _Convert.ToString(objVORDTLM_UOM_CODE.Text);
			_UID02204BEntity.DOC_NO = _Convert.ToString(objVORDTLM_DOC_NO.Text);
			_UID02204BEntity.DOC_TP_CODE = _Convert.ToString(objVORDTLM_DOC_TP_CODE.Text);
			_UID02204BEntity.PAY_CODE = _Convert.ToString(objVORDTLM_PAY_CODE.Text);
			_UID02204BEntity.DOC_REF_NO = _Convert.ToString(objVORDTLM_DOC_REF_NO.Text);
			_UID02204BEntity.DOC_REQ_DATE = _Convert.ToDateTime(objVORDTLM_DOC_REQ_DATE.Text);
			_UID02204BEntity.DOC_DUE_DATE = _Convert.ToDateTime(objVORDTLM_DOC_DUE_DATE.Text);
			_UID02204BEntity.VO_DR_DET_AMT = _Convert.ToDecimal(objVORDTLM_VO_DR_DET_AMT.Text);
			_UID02204BEntity.VO_DR_CCY_AMT = _Convert.ToDecimal(objVORDTLM_VO_DR_CCY_AMT.Text);
			_UID02204BEntity.VO_CR_DET_AMT = _Convert.ToDecimal(objVORDTLM_VO_CR_DET_AMT.Text);
			_UID02204BEntity.VO_CR_CCY_AMT = _Convert.ToDecimal(objVORDTLM_VO_CR_CCY_AMT.Text);
			_UID02204BEntity.DR_DET_AMT = _Convert.ToDecimal(objVARIABLE_DR_DET_AMT.Text);
			_UID02204BEntity.CR_DET_AMT = _Convert.ToDecimal(objVARIABLE_CR_DET_AMT.Text);
			// DIFF_DET_AMT is read from its control like the DR and CR totals; setValue does not
			// compute it from them.
			_UID02204BEntity.DIFF_DET_AMT = _Convert.ToDecimal(objVARIABLE_DIFF_DET_AMT.Text);
		}


		/// <summary>
		/// Writes entity values into the panel keys and every control, so it should run after the
		/// entity is loaded and after OnInit has built the panels. It also fills the security and
		/// audit captions, which appear only if OnInit added them.
		/// </summary>
		public void getValue()
		{
			// Publishes the record keys under panel UID02204B as XVO_NO and XVO_DT. Render's grid
			// filter reads XVO_NO under UID02204A instead.
			objWebPanels["UID02204B", "XVO_NO"] = _Convert.ToString(_UID02204BEntity.VO_NO);
			objWebPanels["UID02204B", "XVO_DT"] = _Convert.ToString(_UID02204BEntity.VO_DT);
			//UID02204B
			objVORDTLM_VO_NO.Text = _Convert.ToString(_UID02204BEntity.VO_NO);
			objVORDTLM_VO_DT.Text = _Convert.ToString(_UID02204BEntity.VO_DT);
			objVARIABLE_ODTP_STATUS.Text = _Convert.ToString(_UID02204BEntity.ODTP_STATUS);
			objVARIABLE_COMP_CODE.Text = _Convert.ToString(_UID02204BEntity.COMP_CODE);
			objVARIABLE_ODTP_CODE.Text = _Convert.ToString(_UID02204BEntity.ODTP_CODE);
			objVORDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02204BEntity.SERIAL_NO);
			objVORDTLM_CCY_CODE.Text = _Convert.ToString(_UID02204BEntity.CCY_CODE);
			objVORDTLM_XCHG_RATE.Text = _Convert.ToString(_UID02204BEntity.XCHG_RATE);
			objVARIABLE_VO_DATE.Text = _Convert.ToString(_UID02204BEntity.VO_DATE);
			objVORDTLM_ACC_CODE.Text = _Convert.ToString(_UID02204BEntity.ACC_CODE);
			objVARIABLE_ACC_NAME01.Text = _Convert.ToString(_UID02204BEntity.ACC_NAME01);
			objVORDTLM_SIGN_CODE.Text = _Convert.ToString(_UID02204BEntity.SIGN_CODE);
			objVARIABLE_VO_CCY_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_CCY_AMT);
			objVARIABLE_VO_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_DET_AMT);
			objVORDTLM_VO_DOC_NAME01.Text = _Convert.ToString(_UID02204BEntity.VO_DOC_NAME01);
			objVORDTLM_VO_RMKS.Text = _Convert.ToString(_UID02204BEntity.VO_RMKS);
			objVORDTLM_REQ_QTY.Text = _Convert.ToString(_UID02204BEntity.REQ_QTY);
			objVORDTLM_UOM_CODE.Text = _Convert.ToString(_UID02204BEntity.UOM_CODE);
			objVORDTLM_DOC_NO.Text = _Convert.ToString(_UID02204BEntity.DOC_NO);
			objVORDTLM_DOC_TP_CODE.Text = _Convert.ToString(_UID02204BEntity.DOC_TP_CODE);
			objVORDTLM_PAY_CODE.Text = _Convert.ToString(_UID02204BEntity.PAY_CODE);
			objVORDTLM_DOC_REF_NO.Text = _Convert.ToString(_UID02204BEntity.DOC_REF_NO);
			objVORDTLM_DOC_REQ_DATE.Text = _Convert.ToString(_UID02204BEntity.DOC_REQ_DATE);
			objVORDTLM_DOC_DUE_DATE.Text = _Convert.ToString(_UID02204BEntity.DOC_DUE_DATE);
			objVORDTLM_VO_DR_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_DR_DET_AMT);
			objVORDTLM_VO_DR_CCY_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_DR_CCY_AMT);
			objVORDTLM_VO_CR_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_CR_DET_AMT);
			objVORDTLM_VO_CR_CCY_AMT.Text = _Convert.ToString(_UID02204BEntity.VO_CR_CCY_AMT);
			objVARIABLE_DR_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.DR_DET_AMT);
			objVARIABLE_CR_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.CR_DET_AMT);
			objVARIABLE_DIFF_DET_AMT.Text = _Convert.ToString(_UID02204BEntity.DIFF_DET_AMT);


			//Deployment UID02204B USECURITY
			objVORDTLM_USECURITY_CODE1.Text = _UID02204BEntity.USECURITY_CODE1;
			// Security codes are assigned directly as strings without _Convert. USECURITY_RIGHT is
			// the only one turned to text with ToString.
			objVORDTLM_USECURITY_CODE2.Text = _UID02204BEntity.USECURITY_CODE2;
			objVORDTLM_USECURITY_CODE3.Text = _UID02204BEntity.USECURITY_CODE3;
			objVORDTLM_USECURITY_CODE4.Text = _UID02204BEntity.USECURITY_CODE4;
			objVORDTLM_USECURITY_CODE5.Text = _UID02204BEntity.USECURITY_CODE5;
			objVORDTLM_USECURITY_CODE6.Text = _UID02204BEntity.USECURITY_CODE6;
			objVORDTLM_USECURITY_RIGHT.Text = _UID02204BEntity.USECURITY_RIGHT.ToString();

			// Audit dates and users are copied as the entity holds them, with no formatting step
			// here.
			objVORDTLM_UZADD_DATE.Text = _UID02204BEntity.UZADD_DATE;
			objVORDTLM_UZADD_USER.Text = _UID02204BEntity.UZADD_USER;
			objVORDTLM_UZCHG_DATE.Text = _UID02204BEntity.UZCHG_DATE;
			objVORDTLM_UZCHG_USER.Text = _UID02204BEntity.UZCHG_USER;
		}

		#endregion
		#region " OnInit Page "

		/// <summary>
		/// Builds the whole page structure for one request. The order matters: status bag first,
		/// then DbName and Trans, the live block, captions, tab panels, lookup, fixed fields, CDF
		/// fields, permission-gated captions, dependencies and grid, and finally the window's own
		/// OnInit.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			// UID_CODE is reassigned here so every helper created below uses the same key.
			UID_CODE = "UID02204B";
			DbName = ZZGeneral.DbName();

			// Must bind to the HttpContext before any key below is read or written.
			_STATUS_DATA.OnInit(objHttpContext);

			// Stores the form id and query id in the status bag, where other parts of the page can
			// read them.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02204B";
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

			// Trans depends on DbName having been set two lines up.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			// Shared XLiveManagement instance. Its DbName is set on every OnInit before the live
			// block is indexed.
			XLiveManagement ZZObject = XLiveManagement.getInstance();ZZObject.DbName = DbName;
			ZZLOGON_ID = ZZObject[ZZLiveBlock].getValue("LOGON_ID");

			if (LOGON_LANG == "") {
			 	LOGON_LANG = ZZObject[ZZLiveBlock].getValue("LOGON_LANG");
			}
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			// A new caption store replaces the field initializer so it can carry DbName.
			// LoadCaption further down must run before the first Caption call.
			_Captions = new ZZCaptions();_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// Builds the tab structure for this form id. Its Panels become objWebPanels and are
			// the first thing given to the window.
			dbTab _TabControl = new dbTab();
		 	_TabControl.UID_CODE = UID_CODE;
			_TabControl.Trans = Trans;
			_TabControl.Create();
			objWebPanels = _TabControl.Panels;
			
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;

			// Settings reader on the shared Trans. It is used only for the ZZLOOKUP_ANY_COLUMN
			// switch below.
			ZZSetting strSetting = new ZZSetting();
			strSetting.Trans = Trans;

			_Captions.LoadCaption();

			/* Add new option */
			_WebOption.Name = "Txt_Quick_Field";
			// The option selector starts in VIEW status. The block below changes it when
			// any-column lookup is enabled.
			_WebOption.STATUS_CODE = "VIEW"; 
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// The second argument "YES" is passed as the default for the ZZLOOKUP_ANY_COLUMN
			// setting.
			bool _ZZLookupAnyColumn = strSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			// With any-column lookup on, the selector gains the ZZLOOKUP_ANY_COLUMN entry and is
			// set HIDDEN, with its stage also HIDDEN.
			if (_ZZLookupAnyColumn) {
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN"; 
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}

			// The option keys match the lookup_columns list built in Render, so a single chosen
			// option is passed straight through as the filter column. PAY_CODE is labelled with
			// lbl_PMT_CODE.
			_WebOption.Add("VORDTLM.VO_NO", _Captions.Caption(UID_CODE, "lbl_VO_NO"));
			_WebOption.Add("VORDTLM.VO_DT", _Captions.Caption(UID_CODE, "lbl_VO_DT"));
			_WebOption.Add("VORDTLM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
			_WebOption.Add("VORDTLM.ACC_CODE", _Captions.Caption(UID_CODE, "lbl_ACC_CODE"));
			_WebOption.Add("VORDTLM.SIGN_CODE", _Captions.Caption(UID_CODE, "lbl_SIGN_CODE"));
			_WebOption.Add("VORDTLM.VO_DOC_NAME01", _Captions.Caption(UID_CODE, "lbl_VO_DOC_NAME01"));
			_WebOption.Add("VORDTLM.VO_RMKS", _Captions.Caption(UID_CODE, "lbl_VO_RMKS"));
			_WebOption.Add("VORDTLM.UOM_CODE", _Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
			_WebOption.Add("VORDTLM.DOC_NO", _Captions.Caption(UID_CODE, "lbl_DOC_NO"));
			_WebOption.Add("VORDTLM.DOC_TP_CODE", _Captions.Caption(UID_CODE, "lbl_DOC_TP_CODE"));
			_WebOption.Add("VORDTLM.PAY_CODE", _Captions.Caption(UID_CODE, "lbl_PMT_CODE"));
			_WebOption.Add("VORDTLM.DOC_REF_NO", _Captions.Caption(UID_CODE, "lbl_DOC_REF_NO"));
			// The lookup runs query QDD02204B on the shared Trans and draws its column choices
			// from _WebOption. It must be fully set up before AddLookUp.
			_WebLookup.UGET_CODE = "QDD02204B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);

			XOption _XOption = new XOption();
			_XOption.UID_CODE = UID_CODE;
			_XOption.Trans = Trans;

			// Processed near the end of OnInit, after all fields exist, and then added to the
			// form.
			XDepend _XDepend = new XDepend();
			_XDepend.UID_CODE = UID_CODE;
			_XDepend.Trans = Trans;

			// Processed after the fixed fields, so CDF controls are added to the form after them.
			ZZCDF _ZZCDF = new ZZCDF();
			_ZZCDF.UID_CODE = UID_CODE;
			_ZZCDF.Trans = Trans;

			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;

			// Every fixed field follows one pattern: a Name of "Txt_" plus the prefixed column,
			// Length, Decimal_Point, a STATUS_CODE of "", "HIDDEN" or "ADDNEW,UPDATE", Compulsory,
			// a caption from _Captions, spans, and an Index rising in steps of 1000 from 102000.
			// NEW_LINE starts a new row.
			objVORDTLM_VO_NO.Name = "Txt_VORDTLM_VO_NO";
			objVORDTLM_VO_NO.OnBlurEvents = "";
			objVORDTLM_VO_NO.Length = 12;
			objVORDTLM_VO_NO.Height = 0;
			objVORDTLM_VO_NO.Decimal_Point = 0;
			objVORDTLM_VO_NO.STATUS_CODE = "";
			// VO_NO is one of the compulsory fields, together with CCY_CODE, XCHG_RATE, VO_DATE,
			// ACC_CODE, SIGN_CODE and VO_CCY_AMT.
			objVORDTLM_VO_NO.Compulsory = true;
			objVORDTLM_VO_NO.Caption = _Captions.Caption(UID_CODE, "lbl_VO_NO");
			objVORDTLM_VO_NO.COLSPAN = 1;
			objVORDTLM_VO_NO.ROWSPAN = 1;
			objVORDTLM_VO_NO.Index = 102000;
			objVORDTLM_VO_NO.NEW_LINE = true;
			objVORDTLM_VO_NO.NEW_CELL = true;
			objVORDTLM_VO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_NO);

			// The browser is attached after AddObject. The form holds a reference to the same
			// control object.
			objVORDTLM_VO_NO.Browser = objVORDTLM_VO_NOBrw;
			objVORDTLM_VO_NOBrw.UGET_CODE = "UGET0078A";
			objVORDTLM_VO_NOBrw.Data_Viewer = "";
			objVORDTLM_VO_NOBrw.ACTIVE_FIELD = "VORHDTM.VO_NO";
			// OnBlurEvents is assigned twice in a row. The second assignment replaces the first,
			// so the control keeps the UGET0100A VIEW refresh.
			objVORDTLM_VO_NO.OnBlurEvents = "RefreshData('UGET0078A','XREF','Txt_VORDTLM_VO_NO');";
			objVORDTLM_VO_NO.OnBlurEvents = "RefreshData('UGET0100A','VIEW','Txt_VORDTLM_VO_NO');";
			objVORDTLM_VO_NO.UGET_CODE = "UGET0078A";

			objVORDTLM_VO_DT.Name = "Txt_VORDTLM_VO_DT";
			objVORDTLM_VO_DT.OnBlurEvents = "";
			objVORDTLM_VO_DT.Length = 12;
			objVORDTLM_VO_DT.Height = 0;
			objVORDTLM_VO_DT.Decimal_Point = 0;
			// Hidden on the form. setValue still reads it, and on a first request it can be
			// replaced from the lnk_VORDTLM_VO_DT request value.
			objVORDTLM_VO_DT.STATUS_CODE = "HIDDEN";
			objVORDTLM_VO_DT.Compulsory = false;
			objVORDTLM_VO_DT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DT");
			objVORDTLM_VO_DT.COLSPAN = 1;
			objVORDTLM_VO_DT.ROWSPAN = 1;
			objVORDTLM_VO_DT.Index = 103000;
			objVORDTLM_VO_DT.NEW_LINE = false;
			objVORDTLM_VO_DT.NEW_CELL = true;
			objVORDTLM_VO_DT.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_DT);

			objVARIABLE_ODTP_STATUS.Name = "Txt_VARIABLE_ODTP_STATUS";
			objVARIABLE_ODTP_STATUS.OnBlurEvents = "";
			objVARIABLE_ODTP_STATUS.Length = 10;
			objVARIABLE_ODTP_STATUS.Height = 0;
			objVARIABLE_ODTP_STATUS.Decimal_Point = 0;
			objVARIABLE_ODTP_STATUS.STATUS_CODE = "";
			objVARIABLE_ODTP_STATUS.Compulsory = false;
			objVARIABLE_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
			objVARIABLE_ODTP_STATUS.COLSPAN = 1;
			objVARIABLE_ODTP_STATUS.ROWSPAN = 1;
			objVARIABLE_ODTP_STATUS.Index = 104000;
			objVARIABLE_ODTP_STATUS.NEW_LINE = false;
			objVARIABLE_ODTP_STATUS.NEW_CELL = true;
			objVARIABLE_ODTP_STATUS.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ODTP_STATUS);

			objVARIABLE_COMP_CODE.Name = "Txt_VARIABLE_COMP_CODE";
			objVARIABLE_COMP_CODE.OnBlurEvents = "";
			objVARIABLE_COMP_CODE.Length = 8;
			objVARIABLE_COMP_CODE.Height = 0;
			objVARIABLE_COMP_CODE.Decimal_Point = 0;
			objVARIABLE_COMP_CODE.STATUS_CODE = "";
			objVARIABLE_COMP_CODE.Compulsory = false;
			objVARIABLE_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
			objVARIABLE_COMP_CODE.COLSPAN = 1;
			objVARIABLE_COMP_CODE.ROWSPAN = 1;
			objVARIABLE_COMP_CODE.Index = 105000;
			objVARIABLE_COMP_CODE.NEW_LINE = false;
			objVARIABLE_COMP_CODE.NEW_CELL = true;
			objVARIABLE_COMP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_COMP_CODE);

			objVARIABLE_ODTP_CODE.Name = "Txt_VARIABLE_ODTP_CODE";
			objVARIABLE_ODTP_CODE.OnBlurEvents = "";
			objVARIABLE_ODTP_CODE.Length = 10;
			objVARIABLE_ODTP_CODE.Height = 0;
			objVARIABLE_ODTP_CODE.Decimal_Point = 0;
			objVARIABLE_ODTP_CODE.STATUS_CODE = "";
			objVARIABLE_ODTP_CODE.Compulsory = false;
			objVARIABLE_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
			objVARIABLE_ODTP_CODE.COLSPAN = 1;
			objVARIABLE_ODTP_CODE.ROWSPAN = 1;
			objVARIABLE_ODTP_CODE.Index = 106000;
			objVARIABLE_ODTP_CODE.NEW_LINE = true;
			objVARIABLE_ODTP_CODE.NEW_CELL = true;
			objVARIABLE_ODTP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ODTP_CODE);

			objVORDTLM_SERIAL_NO.Name = "Txt_VORDTLM_SERIAL_NO";
			objVORDTLM_SERIAL_NO.OnBlurEvents = "";
			objVORDTLM_SERIAL_NO.Length = 10;
			objVORDTLM_SERIAL_NO.Height = 0;
			objVORDTLM_SERIAL_NO.Decimal_Point = 0;
			objVORDTLM_SERIAL_NO.STATUS_CODE = "";
			objVORDTLM_SERIAL_NO.Compulsory = false;
			objVORDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SERIAL_NO");
			objVORDTLM_SERIAL_NO.COLSPAN = 1;
			objVORDTLM_SERIAL_NO.ROWSPAN = 1;
			objVORDTLM_SERIAL_NO.Index = 107000;
			objVORDTLM_SERIAL_NO.NEW_LINE = false;
			objVORDTLM_SERIAL_NO.NEW_CELL = true;
			objVORDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_SERIAL_NO);

			objVORDTLM_CCY_CODE.Name = "Txt_VORDTLM_CCY_CODE";
			objVORDTLM_CCY_CODE.OnBlurEvents = "";
			objVORDTLM_CCY_CODE.Length = 3;
			objVORDTLM_CCY_CODE.Height = 0;
			objVORDTLM_CCY_CODE.Decimal_Point = 0;
			// CCY_CODE and the other fields listed with "ADDNEW,UPDATE" carry that two-status
			// list, unlike the fields left with an empty status.
			objVORDTLM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_CCY_CODE.Compulsory = true;
			objVORDTLM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
			objVORDTLM_CCY_CODE.COLSPAN = 1;
			objVORDTLM_CCY_CODE.ROWSPAN = 1;
			objVORDTLM_CCY_CODE.Index = 108000;
			objVORDTLM_CCY_CODE.NEW_LINE = true;
			objVORDTLM_CCY_CODE.NEW_CELL = true;
			objVORDTLM_CCY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_CCY_CODE);

			objVORDTLM_CCY_CODE.Browser = objVORDTLM_CCY_CODEBrw;
			objVORDTLM_CCY_CODEBrw.UGET_CODE = "UGET0096A";
			objVORDTLM_CCY_CODEBrw.Data_Viewer = "";
			objVORDTLM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
			// On blur, the currency code is refreshed against the same UGET0096A source its
			// browser uses.
			objVORDTLM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0096A','XREF','Txt_VORDTLM_CCY_CODE');";
			objVORDTLM_CCY_CODE.UGET_CODE = "UGET0096A";

			objVORDTLM_XCHG_RATE.Name = "Txt_VORDTLM_XCHG_RATE";
			objVORDTLM_XCHG_RATE.OnBlurEvents = "";
			objVORDTLM_XCHG_RATE.Length = 18;
			objVORDTLM_XCHG_RATE.Height = 0;
			// Exchange rate is the only field with 5 decimal places. Amounts and quantity use 2.
			objVORDTLM_XCHG_RATE.Decimal_Point = 5;
			objVORDTLM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_XCHG_RATE.Compulsory = true;
			objVORDTLM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
			objVORDTLM_XCHG_RATE.COLSPAN = 1;
			objVORDTLM_XCHG_RATE.ROWSPAN = 1;
			objVORDTLM_XCHG_RATE.Index = 109000;
			objVORDTLM_XCHG_RATE.NEW_LINE = false;
			objVORDTLM_XCHG_RATE.NEW_CELL = true;
			objVORDTLM_XCHG_RATE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_XCHG_RATE);

			objVARIABLE_VO_DATE.Name = "Txt_VARIABLE_VO_DATE";
			objVARIABLE_VO_DATE.OnBlurEvents = "";
			objVARIABLE_VO_DATE.Length = 10;
			objVARIABLE_VO_DATE.Height = 0;
			objVARIABLE_VO_DATE.Decimal_Point = 0;
			objVARIABLE_VO_DATE.STATUS_CODE = "";
			objVARIABLE_VO_DATE.Compulsory = true;
			objVARIABLE_VO_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DATE");
			objVARIABLE_VO_DATE.COLSPAN = 1;
			objVARIABLE_VO_DATE.ROWSPAN = 1;
			objVARIABLE_VO_DATE.Index = 110000;
			objVARIABLE_VO_DATE.NEW_LINE = false;
			objVARIABLE_VO_DATE.NEW_CELL = true;
			objVARIABLE_VO_DATE.LINE_REVEAL = false;
			// Date boxes also get a shared column title from the caption "lbl_Date_Column_Title",
			// looked up without UID_CODE.
			objVARIABLE_VO_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVARIABLE_VO_DATE);

			objVORDTLM_ACC_CODE.Name = "Txt_VORDTLM_ACC_CODE";
			objVORDTLM_ACC_CODE.OnBlurEvents = "";
			objVORDTLM_ACC_CODE.Length = 18;
			objVORDTLM_ACC_CODE.Height = 0;
			objVORDTLM_ACC_CODE.Decimal_Point = 0;
			objVORDTLM_ACC_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_ACC_CODE.Compulsory = true;
			objVORDTLM_ACC_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ACC_CODE");
			objVORDTLM_ACC_CODE.COLSPAN = 1;
			objVORDTLM_ACC_CODE.ROWSPAN = 1;
			objVORDTLM_ACC_CODE.Index = 111000;
			objVORDTLM_ACC_CODE.NEW_LINE = true;
			objVORDTLM_ACC_CODE.NEW_CELL = true;
			// ACC_CODE starts a new row with LINE_REVEAL set. ACC_NAME01 follows on the same row
			// with COLSPAN 4.
			objVORDTLM_ACC_CODE.LINE_REVEAL = true;
			oXForm.AddObject(objVORDTLM_ACC_CODE);

			objVORDTLM_ACC_CODE.Browser = objVORDTLM_ACC_CODEBrw;
			objVORDTLM_ACC_CODEBrw.UGET_CODE = "UGET0098A";
			objVORDTLM_ACC_CODEBrw.Data_Viewer = "";
			objVORDTLM_ACC_CODEBrw.ACTIVE_FIELD = "ACCDTBM.ACC_CODE";
			objVORDTLM_ACC_CODE.OnBlurEvents = "RefreshData('UGET0098A','XREF','Txt_VORDTLM_ACC_CODE');";
			// As with VO_NO, the second OnBlurEvents assignment wins, so the account code keeps
			// the UGET0077A VIEW refresh.
			objVORDTLM_ACC_CODE.OnBlurEvents = "RefreshData('UGET0077A','VIEW','Txt_VORDTLM_ACC_CODE');";
			objVORDTLM_ACC_CODE.UGET_CODE = "UGET0098A";

			objVARIABLE_ACC_NAME01.Name = "Txt_VARIABLE_ACC_NAME01";
			objVARIABLE_ACC_NAME01.OnBlurEvents = "";
			objVARIABLE_ACC_NAME01.Length = 40;
			objVARIABLE_ACC_NAME01.Height = 0;
			objVARIABLE_ACC_NAME01.Decimal_Point = 0;
			objVARIABLE_ACC_NAME01.STATUS_CODE = "";
			objVARIABLE_ACC_NAME01.Compulsory = false;
			objVARIABLE_ACC_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ACC_NAME01");
			objVARIABLE_ACC_NAME01.COLSPAN = 4;
			objVARIABLE_ACC_NAME01.ROWSPAN = 1;
			objVARIABLE_ACC_NAME01.Index = 112000;
			objVARIABLE_ACC_NAME01.NEW_LINE = false;
			objVARIABLE_ACC_NAME01.NEW_CELL = true;
			objVARIABLE_ACC_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ACC_NAME01);

			objVORDTLM_SIGN_CODE.Name = "Txt_VORDTLM_SIGN_CODE";
			objVORDTLM_SIGN_CODE.OnBlurEvents = "";
			objVORDTLM_SIGN_CODE.Length = 2;
			objVORDTLM_SIGN_CODE.Height = 0;
			objVORDTLM_SIGN_CODE.Decimal_Point = 0;
			objVORDTLM_SIGN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_SIGN_CODE.Compulsory = true;
			objVORDTLM_SIGN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SIGN_CODE");
			objVORDTLM_SIGN_CODE.COLSPAN = 1;
			objVORDTLM_SIGN_CODE.ROWSPAN = 1;
			objVORDTLM_SIGN_CODE.Index = 113000;
			objVORDTLM_SIGN_CODE.NEW_LINE = true;
			objVORDTLM_SIGN_CODE.NEW_CELL = true;
			objVORDTLM_SIGN_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_SIGN_CODE);

			// SIGN_CODE has no browser. Its UGET_CODE and refresh source are the literal "{D,C}"
			// rather than a UGET id.
			objVORDTLM_SIGN_CODE.OnBlurEvents = "RefreshData('{D,C}','XREF','Txt_VORDTLM_SIGN_CODE');";
			objVORDTLM_SIGN_CODE.UGET_CODE = "{D,C}";

			objVARIABLE_VO_CCY_AMT.Name = "Txt_VARIABLE_VO_CCY_AMT";
			objVARIABLE_VO_CCY_AMT.OnBlurEvents = "";
			objVARIABLE_VO_CCY_AMT.Length = 10;
			objVARIABLE_VO_CCY_AMT.Height = 0;
			// VO_CCY_AMT is editable in ADDNEW and UPDATE. VO_DET_AMT next to it keeps an empty
			// status.
			objVARIABLE_VO_CCY_AMT.Decimal_Point = 2;
			objVARIABLE_VO_CCY_AMT.STATUS_CODE = "ADDNEW,UPDATE";
			objVARIABLE_VO_CCY_AMT.Compulsory = true;
			objVARIABLE_VO_CCY_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_CCY_AMT");
			objVARIABLE_VO_CCY_AMT.COLSPAN = 1;
			objVARIABLE_VO_CCY_AMT.ROWSPAN = 1;
			objVARIABLE_VO_CCY_AMT.Index = 114000;
			objVARIABLE_VO_CCY_AMT.NEW_LINE = false;
			objVARIABLE_VO_CCY_AMT.NEW_CELL = true;
			objVARIABLE_VO_CCY_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_VO_CCY_AMT);

			objVARIABLE_VO_DET_AMT.Name = "Txt_VARIABLE_VO_DET_AMT";
			objVARIABLE_VO_DET_AMT.OnBlurEvents = "";
			objVARIABLE_VO_DET_AMT.Length = 10;
			objVARIABLE_VO_DET_AMT.Height = 0;
			objVARIABLE_VO_DET_AMT.Decimal_Point = 2;
			objVARIABLE_VO_DET_AMT.STATUS_CODE = "";
			objVARIABLE_VO_DET_AMT.Compulsory = false;
			objVARIABLE_VO_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DET_AMT");
			objVARIABLE_VO_DET_AMT.COLSPAN = 1;
			objVARIABLE_VO_DET_AMT.ROWSPAN = 1;
			objVARIABLE_VO_DET_AMT.Index = 115000;
			objVARIABLE_VO_DET_AMT.NEW_LINE = false;
			objVARIABLE_VO_DET_AMT.NEW_CELL = true;
			objVARIABLE_VO_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_VO_DET_AMT);

			objVORDTLM_VO_DOC_NAME01.Name = "Txt_VORDTLM_VO_DOC_NAME01";
			objVORDTLM_VO_DOC_NAME01.OnBlurEvents = "";
			objVORDTLM_VO_DOC_NAME01.Length = 40;
			objVORDTLM_VO_DOC_NAME01.Height = 0;
			objVORDTLM_VO_DOC_NAME01.Decimal_Point = 0;
			objVORDTLM_VO_DOC_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_VO_DOC_NAME01.Compulsory = false;
			objVORDTLM_VO_DOC_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DOC_NAME01");
			// Document name spans 3 columns on a new row.
			objVORDTLM_VO_DOC_NAME01.COLSPAN = 3;
			objVORDTLM_VO_DOC_NAME01.ROWSPAN = 1;
			objVORDTLM_VO_DOC_NAME01.Index = 116000;
			objVORDTLM_VO_DOC_NAME01.NEW_LINE = true;
			objVORDTLM_VO_DOC_NAME01.NEW_CELL = true;
			objVORDTLM_VO_DOC_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_DOC_NAME01);

			objVORDTLM_VO_RMKS.Name = "Txt_VORDTLM_VO_RMKS";
			objVORDTLM_VO_RMKS.OnBlurEvents = "";
			objVORDTLM_VO_RMKS.Length = 80;
			objVORDTLM_VO_RMKS.Height = 0;
			objVORDTLM_VO_RMKS.Decimal_Point = 0;
			objVORDTLM_VO_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_VO_RMKS.Compulsory = false;
			objVORDTLM_VO_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_VO_RMKS");
			objVORDTLM_VO_RMKS.COLSPAN = 8;
			objVORDTLM_VO_RMKS.ROWSPAN = 1;
			objVORDTLM_VO_RMKS.Index = 117000;
			objVORDTLM_VO_RMKS.NEW_LINE = true;
			objVORDTLM_VO_RMKS.NEW_CELL = true;
			objVORDTLM_VO_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_RMKS);

			objVORDTLM_REQ_QTY.Name = "Txt_VORDTLM_REQ_QTY";
			objVORDTLM_REQ_QTY.OnBlurEvents = "";
			objVORDTLM_REQ_QTY.Length = 18;
			objVORDTLM_REQ_QTY.Height = 0;
			objVORDTLM_REQ_QTY.Decimal_Point = 2;
			objVORDTLM_REQ_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_REQ_QTY.Compulsory = false;
			objVORDTLM_REQ_QTY.Caption = _Captions.Caption(UID_CODE, "lbl_REQ_QTY");
			objVORDTLM_REQ_QTY.COLSPAN = 1;
			objVORDTLM_REQ_QTY.ROWSPAN = 1;
			objVORDTLM_REQ_QTY.Index = 118000;
			objVORDTLM_REQ_QTY.NEW_LINE = true;
			objVORDTLM_REQ_QTY.NEW_CELL = true;
			objVORDTLM_REQ_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_REQ_QTY);

			objVORDTLM_UOM_CODE.Name = "Txt_VORDTLM_UOM_CODE";
			objVORDTLM_UOM_CODE.OnBlurEvents = "";
			objVORDTLM_UOM_CODE.Length = 6;
			objVORDTLM_UOM_CODE.Height = 0;
			objVORDTLM_UOM_CODE.Decimal_Point = 0;
			objVORDTLM_UOM_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_UOM_CODE.Compulsory = false;
			objVORDTLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
			objVORDTLM_UOM_CODE.COLSPAN = 1;
			objVORDTLM_UOM_CODE.ROWSPAN = 1;
			objVORDTLM_UOM_CODE.Index = 119000;
			objVORDTLM_UOM_CODE.NEW_LINE = false;
			objVORDTLM_UOM_CODE.NEW_CELL = true;
			objVORDTLM_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_UOM_CODE);

			objVORDTLM_UOM_CODE.Browser = objVORDTLM_UOM_CODEBrw;
			// UOM and PAY browsers use the column names "UOM_CODE" and "PAY_CODE" as UGET codes,
			// not UGETnnnn ids.
			objVORDTLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
			objVORDTLM_UOM_CODEBrw.Data_Viewer = "";
			objVORDTLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objVORDTLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_VORDTLM_UOM_CODE');";
			objVORDTLM_UOM_CODE.UGET_CODE = "UOM_CODE";

			objVORDTLM_DOC_NO.Name = "Txt_VORDTLM_DOC_NO";
			objVORDTLM_DOC_NO.OnBlurEvents = "";
			objVORDTLM_DOC_NO.Length = 15;
			objVORDTLM_DOC_NO.Height = 0;
			objVORDTLM_DOC_NO.Decimal_Point = 0;
			objVORDTLM_DOC_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_DOC_NO.Compulsory = false;
			objVORDTLM_DOC_NO.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_NO");
			objVORDTLM_DOC_NO.COLSPAN = 1;
			objVORDTLM_DOC_NO.ROWSPAN = 1;
			// The Index jumps from 119000 to 127000 here, leaving the numbers in between unused by
			// fixed fields.
			objVORDTLM_DOC_NO.Index = 127000;
			objVORDTLM_DOC_NO.NEW_LINE = true;
			objVORDTLM_DOC_NO.NEW_CELL = true;
			objVORDTLM_DOC_NO.LINE_REVEAL = true;
			oXForm.AddObject(objVORDTLM_DOC_NO);

			objVORDTLM_DOC_TP_CODE.Name = "Txt_VORDTLM_DOC_TP_CODE";
			objVORDTLM_DOC_TP_CODE.OnBlurEvents = "";
			objVORDTLM_DOC_TP_CODE.Length = 8;
			objVORDTLM_DOC_TP_CODE.Height = 0;
			objVORDTLM_DOC_TP_CODE.Decimal_Point = 0;
			objVORDTLM_DOC_TP_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_DOC_TP_CODE.Compulsory = false;
			objVORDTLM_DOC_TP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_TP_CODE");
			objVORDTLM_DOC_TP_CODE.COLSPAN = 1;
			objVORDTLM_DOC_TP_CODE.ROWSPAN = 1;
			objVORDTLM_DOC_TP_CODE.Index = 128000;
			objVORDTLM_DOC_TP_CODE.NEW_LINE = false;
			objVORDTLM_DOC_TP_CODE.NEW_CELL = true;
			objVORDTLM_DOC_TP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_DOC_TP_CODE);

			objVORDTLM_PAY_CODE.Name = "Txt_VORDTLM_PAY_CODE";
			objVORDTLM_PAY_CODE.OnBlurEvents = "";
			objVORDTLM_PAY_CODE.Length = 8;
			objVORDTLM_PAY_CODE.Height = 0;
			objVORDTLM_PAY_CODE.Decimal_Point = 0;
			objVORDTLM_PAY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_PAY_CODE.Compulsory = false;
			objVORDTLM_PAY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PMT_CODE");
			objVORDTLM_PAY_CODE.COLSPAN = 1;
			objVORDTLM_PAY_CODE.ROWSPAN = 1;
			objVORDTLM_PAY_CODE.Index = 129000;
			objVORDTLM_PAY_CODE.NEW_LINE = false;
			objVORDTLM_PAY_CODE.NEW_CELL = true;
			objVORDTLM_PAY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_PAY_CODE);

			objVORDTLM_PAY_CODE.Browser = objVORDTLM_PAY_CODEBrw;
			objVORDTLM_PAY_CODEBrw.UGET_CODE = "PAY_CODE";
			objVORDTLM_PAY_CODEBrw.Data_Viewer = "";
			objVORDTLM_PAY_CODEBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
			objVORDTLM_PAY_CODE.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_VORDTLM_PAY_CODE');";
			objVORDTLM_PAY_CODE.UGET_CODE = "PAY_CODE";

			objVORDTLM_DOC_REF_NO.Name = "Txt_VORDTLM_DOC_REF_NO";
			objVORDTLM_DOC_REF_NO.OnBlurEvents = "";
			objVORDTLM_DOC_REF_NO.Length = 15;
			objVORDTLM_DOC_REF_NO.Height = 0;
			objVORDTLM_DOC_REF_NO.Decimal_Point = 0;
			objVORDTLM_DOC_REF_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_DOC_REF_NO.Compulsory = false;
			objVORDTLM_DOC_REF_NO.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_REF_NO");
			objVORDTLM_DOC_REF_NO.COLSPAN = 1;
			objVORDTLM_DOC_REF_NO.ROWSPAN = 1;
			objVORDTLM_DOC_REF_NO.Index = 130000;
			objVORDTLM_DOC_REF_NO.NEW_LINE = true;
			objVORDTLM_DOC_REF_NO.NEW_CELL = true;
			objVORDTLM_DOC_REF_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_DOC_REF_NO);

			objVORDTLM_DOC_REQ_DATE.Name = "Txt_VORDTLM_DOC_REQ_DATE";
			objVORDTLM_DOC_REQ_DATE.OnBlurEvents = "";
			// Both document dates set Length 0, unlike the other boxes, which set a positive
			// length.
			objVORDTLM_DOC_REQ_DATE.Length = 0;
			objVORDTLM_DOC_REQ_DATE.Height = 0;
			objVORDTLM_DOC_REQ_DATE.Decimal_Point = 0;
			objVORDTLM_DOC_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_DOC_REQ_DATE.Compulsory = false;
			objVORDTLM_DOC_REQ_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_REQ_DATE");
			objVORDTLM_DOC_REQ_DATE.COLSPAN = 1;
			objVORDTLM_DOC_REQ_DATE.ROWSPAN = 1;
			objVORDTLM_DOC_REQ_DATE.Index = 131000;
			objVORDTLM_DOC_REQ_DATE.NEW_LINE = false;
			objVORDTLM_DOC_REQ_DATE.NEW_CELL = true;
			objVORDTLM_DOC_REQ_DATE.LINE_REVEAL = false;
			objVORDTLM_DOC_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVORDTLM_DOC_REQ_DATE);

			objVORDTLM_DOC_DUE_DATE.Name = "Txt_VORDTLM_DOC_DUE_DATE";
			objVORDTLM_DOC_DUE_DATE.OnBlurEvents = "";
			objVORDTLM_DOC_DUE_DATE.Length = 0;
			objVORDTLM_DOC_DUE_DATE.Height = 0;
			objVORDTLM_DOC_DUE_DATE.Decimal_Point = 0;
			objVORDTLM_DOC_DUE_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVORDTLM_DOC_DUE_DATE.Compulsory = false;
			objVORDTLM_DOC_DUE_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_DUE_DATE");
			objVORDTLM_DOC_DUE_DATE.COLSPAN = 1;
			objVORDTLM_DOC_DUE_DATE.ROWSPAN = 1;
			objVORDTLM_DOC_DUE_DATE.Index = 132000;
			objVORDTLM_DOC_DUE_DATE.NEW_LINE = false;
			objVORDTLM_DOC_DUE_DATE.NEW_CELL = true;
			objVORDTLM_DOC_DUE_DATE.LINE_REVEAL = false;
			objVORDTLM_DOC_DUE_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVORDTLM_DOC_DUE_DATE);

			objVORDTLM_VO_DR_DET_AMT.Name = "Txt_VORDTLM_VO_DR_DET_AMT";
			objVORDTLM_VO_DR_DET_AMT.OnBlurEvents = "";
			objVORDTLM_VO_DR_DET_AMT.Length = 18;
			objVORDTLM_VO_DR_DET_AMT.Height = 0;
			objVORDTLM_VO_DR_DET_AMT.Decimal_Point = 2;
			// The four DR and CR detail amounts on VORDTLM are HIDDEN, but setValue and getValue
			// still move them to and from the entity.
			objVORDTLM_VO_DR_DET_AMT.STATUS_CODE = "HIDDEN";
			objVORDTLM_VO_DR_DET_AMT.Compulsory = false;
			objVORDTLM_VO_DR_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DR_DET_AMT");
			objVORDTLM_VO_DR_DET_AMT.COLSPAN = 1;
			objVORDTLM_VO_DR_DET_AMT.ROWSPAN = 1;
			objVORDTLM_VO_DR_DET_AMT.Index = 133000;
			objVORDTLM_VO_DR_DET_AMT.NEW_LINE = true;
			objVORDTLM_VO_DR_DET_AMT.NEW_CELL = true;
			objVORDTLM_VO_DR_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_DR_DET_AMT);

			objVORDTLM_VO_DR_CCY_AMT.Name = "Txt_VORDTLM_VO_DR_CCY_AMT";
			objVORDTLM_VO_DR_CCY_AMT.OnBlurEvents = "";
			objVORDTLM_VO_DR_CCY_AMT.Length = 18;
			objVORDTLM_VO_DR_CCY_AMT.Height = 0;
			objVORDTLM_VO_DR_CCY_AMT.Decimal_Point = 2;
			objVORDTLM_VO_DR_CCY_AMT.STATUS_CODE = "HIDDEN";
			objVORDTLM_VO_DR_CCY_AMT.Compulsory = false;
			objVORDTLM_VO_DR_CCY_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_DR_CCY_AMT");
			objVORDTLM_VO_DR_CCY_AMT.COLSPAN = 1;
			objVORDTLM_VO_DR_CCY_AMT.ROWSPAN = 1;
			objVORDTLM_VO_DR_CCY_AMT.Index = 134000;
			objVORDTLM_VO_DR_CCY_AMT.NEW_LINE = true;
			objVORDTLM_VO_DR_CCY_AMT.NEW_CELL = true;
			objVORDTLM_VO_DR_CCY_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_DR_CCY_AMT);

			objVORDTLM_VO_CR_DET_AMT.Name = "Txt_VORDTLM_VO_CR_DET_AMT";
			objVORDTLM_VO_CR_DET_AMT.OnBlurEvents = "";
			objVORDTLM_VO_CR_DET_AMT.Length = 18;
			objVORDTLM_VO_CR_DET_AMT.Height = 0;
			objVORDTLM_VO_CR_DET_AMT.Decimal_Point = 2;
			objVORDTLM_VO_CR_DET_AMT.STATUS_CODE = "HIDDEN";
			objVORDTLM_VO_CR_DET_AMT.Compulsory = false;
			objVORDTLM_VO_CR_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_CR_DET_AMT");
			objVORDTLM_VO_CR_DET_AMT.COLSPAN = 1;
			objVORDTLM_VO_CR_DET_AMT.ROWSPAN = 1;
			objVORDTLM_VO_CR_DET_AMT.Index = 135000;
			objVORDTLM_VO_CR_DET_AMT.NEW_LINE = true;
			objVORDTLM_VO_CR_DET_AMT.NEW_CELL = true;
			objVORDTLM_VO_CR_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_CR_DET_AMT);

			objVORDTLM_VO_CR_CCY_AMT.Name = "Txt_VORDTLM_VO_CR_CCY_AMT";
			objVORDTLM_VO_CR_CCY_AMT.OnBlurEvents = "";
			objVORDTLM_VO_CR_CCY_AMT.Length = 18;
			objVORDTLM_VO_CR_CCY_AMT.Height = 0;
			objVORDTLM_VO_CR_CCY_AMT.Decimal_Point = 2;
			objVORDTLM_VO_CR_CCY_AMT.STATUS_CODE = "HIDDEN";
			objVORDTLM_VO_CR_CCY_AMT.Compulsory = false;
			objVORDTLM_VO_CR_CCY_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_VO_CR_CCY_AMT");
			objVORDTLM_VO_CR_CCY_AMT.COLSPAN = 1;
			objVORDTLM_VO_CR_CCY_AMT.ROWSPAN = 1;
			objVORDTLM_VO_CR_CCY_AMT.Index = 136000;
			objVORDTLM_VO_CR_CCY_AMT.NEW_LINE = true;
			objVORDTLM_VO_CR_CCY_AMT.NEW_CELL = true;
			objVORDTLM_VO_CR_CCY_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVORDTLM_VO_CR_CCY_AMT);

			// The visible totals DR_DET_AMT, CR_DET_AMT and DIFF_DET_AMT sit on one row. DR starts
			// the row, and the other two follow with NEW_LINE false.
			objVARIABLE_DR_DET_AMT.Name = "Txt_VARIABLE_DR_DET_AMT";
			objVARIABLE_DR_DET_AMT.OnBlurEvents = "";
			objVARIABLE_DR_DET_AMT.Length = 10;
			objVARIABLE_DR_DET_AMT.Height = 0;
			objVARIABLE_DR_DET_AMT.Decimal_Point = 2;
			objVARIABLE_DR_DET_AMT.STATUS_CODE = "";
			objVARIABLE_DR_DET_AMT.Compulsory = false;
			objVARIABLE_DR_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_DR_DET_AMT");
			objVARIABLE_DR_DET_AMT.COLSPAN = 1;
			objVARIABLE_DR_DET_AMT.ROWSPAN = 1;
			objVARIABLE_DR_DET_AMT.Index = 137000;
			objVARIABLE_DR_DET_AMT.NEW_LINE = true;
			objVARIABLE_DR_DET_AMT.NEW_CELL = true;
			objVARIABLE_DR_DET_AMT.LINE_REVEAL = true;
			oXForm.AddObject(objVARIABLE_DR_DET_AMT);

			objVARIABLE_CR_DET_AMT.Name = "Txt_VARIABLE_CR_DET_AMT";
			objVARIABLE_CR_DET_AMT.OnBlurEvents = "";
			objVARIABLE_CR_DET_AMT.Length = 10;
			objVARIABLE_CR_DET_AMT.Height = 0;
			objVARIABLE_CR_DET_AMT.Decimal_Point = 2;
			objVARIABLE_CR_DET_AMT.STATUS_CODE = "";
			objVARIABLE_CR_DET_AMT.Compulsory = false;
			objVARIABLE_CR_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_CR_DET_AMT");
			objVARIABLE_CR_DET_AMT.COLSPAN = 1;
			objVARIABLE_CR_DET_AMT.ROWSPAN = 1;
			objVARIABLE_CR_DET_AMT.Index = 138000;
			objVARIABLE_CR_DET_AMT.NEW_LINE = false;
			objVARIABLE_CR_DET_AMT.NEW_CELL = true;
			objVARIABLE_CR_DET_AMT.LINE_REVEAL = true;
			oXForm.AddObject(objVARIABLE_CR_DET_AMT);

			objVARIABLE_DIFF_DET_AMT.Name = "Txt_VARIABLE_DIFF_DET_AMT";
			objVARIABLE_DIFF_DET_AMT.OnBlurEvents = "";
			objVARIABLE_DIFF_DET_AMT.Length = 10;
			objVARIABLE_DIFF_DET_AMT.Height = 0;
			objVARIABLE_DIFF_DET_AMT.Decimal_Point = 2;
			objVARIABLE_DIFF_DET_AMT.STATUS_CODE = "";
			objVARIABLE_DIFF_DET_AMT.Compulsory = false;
			objVARIABLE_DIFF_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_DIFF_DET_AMT");
			objVARIABLE_DIFF_DET_AMT.COLSPAN = 1;
			objVARIABLE_DIFF_DET_AMT.ROWSPAN = 1;
			objVARIABLE_DIFF_DET_AMT.Index = 139000;
			objVARIABLE_DIFF_DET_AMT.NEW_LINE = false;
			objVARIABLE_DIFF_DET_AMT.NEW_CELL = true;
			objVARIABLE_DIFF_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_DIFF_DET_AMT);

			// Loads the CDF rows for this form id. Each row then becomes one extra control, added
			// after the fixed fields.
			_ZZCDF.Process();
			foreach (VContexts _ZZCDFCTXS in _ZZCDF.ZZCDFS) {
		  		AComponent _Wx;
			  	// The control type comes from CDF_TP_CODE: "D" gives a date box, "L" a check box,
			  	// "N" a float box, and any other value, including empty, a text box.
			  	if (_ZZCDFCTXS.getValue("CDF_TP_CODE") =="D") {
					_Wx = new WebDateBox();
			  	} else if (_ZZCDFCTXS.getValue("CDF_TP_CODE")=="L") {
					_Wx = new WebCheckBox();
			  	} else if (_ZZCDFCTXS.getValue("CDF_TP_CODE")=="N") {
					_Wx = new WebFloatBox();
			  	} else {
					_Wx = new WebTextBox();
			  	}
			  	// For example, a row with CDF_CODE "X1" produces a control named "Txt_CDF_X1".
			  	_Wx.Name = "Txt_CDF_" + _ZZCDFCTXS.getValue("CDF_CODE");
			  	_Wx.Length = _ZZCDFCTXS.getInteger("CDF_LENGTH");
			  	_Wx.Height = 1;
			  	_Wx.Decimal_Point = _ZZCDFCTXS.getInteger("DECIMAL_POINT");
			  	_Wx.STATUS_CODE = _ZZCDFCTXS.getValue("STATUS_CODE");
			  	// A nullable column makes the field optional, and a non-nullable one makes it
			  	// compulsory.
			  	_Wx.Compulsory = !_ZZCDFCTXS.getBoolean("COLUMN_NULLABLE");

			  	// A non-empty LABEL_ID is resolved through the caption store. Otherwise the raw
			  	// CDF_NAME01 text is used as the caption.
			  	if (_ZZCDFCTXS.getValue("LABEL_ID") != "") {
					_Wx.Caption = _Captions.Caption(UID_CODE, _ZZCDFCTXS.getValue("LABEL_ID"));
			  	} else {
					_Wx.Caption = _ZZCDFCTXS.getValue("CDF_NAME01");
			  	}

			  	_Wx.COLSPAN = 1;
			  	_Wx.ROWSPAN = 1;
			  	// Index comes from ORDINAL. In the fixed fields' numbering, an ordinal of 112500
			  	// would fall between ACC_NAME01 (112000) and SIGN_CODE (113000).
			  	_Wx.Index = _ZZCDFCTXS.getInteger("ORDINAL");
			  	_Wx.NEW_LINE = true;
			  	_Wx.NEW_CELL = true;
			  	_Wx.LINE_REVEAL = false;

			  	_ZZCDFElect.Add(_Wx);

			  	oXForm.AddObject(_Wx);
			}

			// The security codes, rights, stage and add/change audit captions are added only when
			// the user has the SECURITY_CODE access right on this form. Otherwise they stay off
			// the form, and getValue's writes to them are not shown.
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")) {
				// Captions come in pairs. The first of each pair sets NEW_LINE, the second shares
				// its row: CODE1 with CODE2, 3 with 4, 5 with 6, and RIGHT with USTAGE.
				objVORDTLM_USECURITY_CODE1.NEW_LINE = true;
				objVORDTLM_USECURITY_CODE1.Name = "Txt_VORDTLM_USECURITY_CODE1";
				objVORDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE1);

				objVORDTLM_USECURITY_CODE2.Name = "Txt_VORDTLM_USECURITY_CODE2";
				objVORDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE2);

				objVORDTLM_USECURITY_CODE3.NEW_LINE = true;
				objVORDTLM_USECURITY_CODE3.Name = "Txt_VORDTLM_USECURITY_CODE3";
				objVORDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE3);

				objVORDTLM_USECURITY_CODE4.Name = "Txt_VORDTLM_USECURITY_CODE4";
				objVORDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE4);

				objVORDTLM_USECURITY_CODE5.NEW_LINE = true;
				objVORDTLM_USECURITY_CODE5.Name = "Txt_VORDTLM_USECURITY_CODE5";
				objVORDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE5);

				objVORDTLM_USECURITY_CODE6.Name = "Txt_VORDTLM_USECURITY_CODE6";
				objVORDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objVORDTLM_USECURITY_CODE6);

				objVORDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objVORDTLM_USECURITY_RIGHT.Name = "Txt_VORDTLM_USECURITY_RIGHT";
				objVORDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objVORDTLM_USECURITY_RIGHT);

				// The stage caption gets its text in Render from ZZVIEW_STAGEU_CODE, not from the
				// entity.
				objVORDTLM_USTAGE_CODE.NEW_LINE = false;
				objVORDTLM_USTAGE_CODE.Name = "Txt_VORDTLM_USTAGE_CODE";
				objVORDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objVORDTLM_USTAGE_CODE);

				objVORDTLM_UZADD_DATE.NEW_LINE = true;
				objVORDTLM_UZADD_DATE.Name = "Txt_VORDTLM_UZADD_DATE";
				objVORDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objVORDTLM_UZADD_DATE);

				objVORDTLM_UZADD_USER.Name = "Txt_VORDTLM_UZADD_USER";
				objVORDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objVORDTLM_UZADD_USER);

				objVORDTLM_UZCHG_DATE.NEW_LINE = true;
				objVORDTLM_UZCHG_DATE.Name = "Txt_VORDTLM_UZCHG_DATE";
				objVORDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objVORDTLM_UZCHG_DATE);

				objVORDTLM_UZCHG_USER.Name = "Txt_VORDTLM_UZCHG_USER";
				objVORDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objVORDTLM_UZCHG_USER);
			}

			// Added on every request, whatever the permission check returned. It is hidden and
			// indexed just after VO_NO.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			objVORDTLM_XUID_CODE.NEW_LINE = true;
			objVORDTLM_XUID_CODE.Name = "Txt_VORDTLM_XUID_CODE";
			objVORDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objVORDTLM_XUID_CODE.Text = "UID02204B";
			oXForm.AuthObject(objVORDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			// Dependencies are processed after all fields, including the CDF ones, have been
			// added, then attached to the form. The form goes to the window last.
			_XDepend.Process();
			oXForm.AddXDepend(_XDepend.Depends);
			oWindow.AddWebForm(oXForm);

			// Grid over query QID02204B in VIEW status, 15 rows per page. Its OnInit runs with the
			// request context before WxfLook_Up is switched on.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02204B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// USQL_CODE is set to a non-empty literal just above, so the grid is added to the
			// window.
			if (_WebCellsPanel.USQL_CODE != "") {
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			oWindow.DbName = DbName;
			// The window's own OnInit runs only after the panels, lookup, form and grid have all
			// been registered.
			oWindow.OnInit(objHttpContext);
		}

		#endregion
		#region " Render "
		/// <summary>
		/// Produces the page. It builds the toolbars from the entity's data status, saves view
		/// status and stage to the status bag, filters and processes the grid, and then lets the
		/// window write the HTML. It relies on OnInit having set Trans, panels and the grid.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// The grid's VIEW_STATUS and the current stage are published under panel UID02204B
			// before the toolbar is built.
			objWebPanels.setValue("UID02204B", "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02204B", "stage"] = ZZVIEW_STAGEU_CODE;
			// The BASIC toolbar depends on the entity's DATA_STATUS_CODE. Its buttons replace
			// objWebBTNS, which is added to the window further down.
			dbToolbar _Toolbar = new dbToolbar();
  			_Toolbar.BTNS_CODE = "BASIC;";
			_Toolbar.UID_CODE = UID_CODE;
			_Toolbar.Trans = Trans;
			_Toolbar.DATA_STATUS_CODE = _UID02204BEntity.DATA_STATUS_CODE;
			_Toolbar.Process();
			objWebBTNS = _Toolbar.XWebBTNS;

			// FUNS buttons, from the codes UID02204B_FUNS and Basic_VFS, are processed on the
			// shared Trans with the entity's data status.
			ZZBTNS _ZZBtns = new ZZBTNS();
			_ZZBtns.BTNS_CODE = "UID02204B_FUNS;Basic_VFS";
			_ZZBtns.UID_CODE = UID_CODE;
			_ZZBtns.BTN_CLASS_CODE = "FUNS";
			_ZZBtns.Trans = Trans;
			_ZZBtns.DATA_STATUS_CODE = _UID02204BEntity.DATA_STATUS_CODE;
			_ZZBtns.Process();

			if (_ZZBtns.BTNS != null){
		  	}

			// PRINT buttons take the view stage as well as the data status.
			ZZBTNS _ZZBtns2 = new ZZBTNS();
			_ZZBtns2.BTNS_CODE = "ADVANCE;UID02204B";
			_ZZBtns2.UID_CODE = UID_CODE;
			_ZZBtns2.BTN_CLASS_CODE = "PRINT";
			_ZZBtns2.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_ZZBtns2.Trans = Trans;
			_ZZBtns2.DATA_STATUS_CODE = _UID02204BEntity.DATA_STATUS_CODE;
			_ZZBtns2.Process();

			if (_ZZBtns2.BTNS != null){
		  	}

			oWindow.AddToolBar(objWebBTNS);
			// The stage caption shows the current view stage. It appears only if OnInit added it
			// through the permission check.
			objVORDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writing both codes back to the status bag keeps the current view status and stage
			// for the next request.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] =  ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] =  ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The grid's pointer is set to the entity's PK_DATA, so the grid can match the row
			// currently loaded into the form.
			_WebCellsPanel.Pointer_Value = _UID02204BEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != "") {
				// Grid rows are limited to VORDTLM.VO_NO equal to the XVO_NO value under panel
				// UID02204A.
				_WebCellsPanel.AddSimpleWhereClause("VORDTLM","VO_NO", objWebPanels["UID02204A", "XVO_NO"]);
				// A lookup filter is added only when both the selected option text and the lookup
				// text are non-empty. If either is empty, only the VO_NO filter applies.
				if (_WebOption.Text != "" && _WebLookup.Text != "") {
					// The list begins with ';' and joins twelve columns, giving
					// ";VORDTLM.VO_NO;VORDTLM.VO_DT;...;VORDTLM.DOC_REF_NO". It is used only in
					// the ZZLOOKUP_ANY_COLUMN branch.
					string lookup_columns = "";
 					lookup_columns = lookup_columns + ";VORDTLM.VO_NO";
 					lookup_columns = lookup_columns + ";VORDTLM.VO_DT";
					lookup_columns = lookup_columns + ";VORDTLM.CCY_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.ACC_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.SIGN_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.VO_DOC_NAME01";
					lookup_columns = lookup_columns + ";VORDTLM.VO_RMKS";
					lookup_columns = lookup_columns + ";VORDTLM.UOM_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.DOC_NO";
					lookup_columns = lookup_columns + ";VORDTLM.DOC_TP_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.PAY_CODE";
					lookup_columns = lookup_columns + ";VORDTLM.DOC_REF_NO";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// Option text that contains ';' is already a column list, so it is passed as
					// the any-column set. For example, ";VORDTLM.DOC_NO;VORDTLM.DOC_REF_NO"
					// searches those two columns for the lookup text.
					if (_WebOption.Text.IndexOf(";") >= 0) {
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}  else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", lookup_columns, _WebLookup.Text);
					}  else {
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}

			// Runs after all filters are added, so the rendered page reflects both the VO_NO
			// filter and the lookup filter.
			_WebCellsPanel.Process();
			
			// The window receives the status bag, a fixed form id, an empty template, the shared
			// Trans and the exception list, and then writes everything through objTextWriter.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02204B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}
		#endregion
		#region " CDF's Subroutine "

		#endregion
	}
}
