/*
 * Handles the UID02204B screen's events by moving a UID02204BE entity between the view object
 * _UID02204BV and the model _UID02204BM. OnInit copies settings from the view; Process then opens
 * a writeable StreamContext, shares it with the model and calls base.Process. Each handler calls
 * one model method. OnDefault, OnUpdate, OnAddNew and OnDelete commit only when the returned
 * entity has no exceptions, then adopt the result and advance the view's status and stage codes.
 * OnRetrieve adopts only a "Verified" result, and every handler copies the returned Exceptions to
 * the view. Errors thrown during Process are added to that list and trigger a rollback.
 */
using System;
using System.Web;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.SQL;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// UserPanel.UID02204B.UID02204BUI
    /// </summary>
    public class UID02204BUI : BaseAction
    {
        /// <summary>
        /// A single instance per screen object. OnRetrieve and OnUserDef set fields on it before
        /// handing it to the model, and its values persist between calls on the same instance, as
        /// when OnDelete calls OnRetrieve.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        /// <summary>
        /// Gets the logon id in OnInit and the transaction and ZZLiveBlock in Process, both before
        /// its Initialize call.
        /// </summary>
        private UID02204BM _UID02204BM = new UID02204BM();

        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();

        /*---- ZZZZZM Variable & Constant */
        private UID02204BV _UID02204BV = new UID02204BV();
        /// <summary>
        /// Tags every ZZTrace entry here and is the source name given to exceptions that Process
        /// wraps.
        /// </summary>
        private const string ZFILE_NAME = "UID02204BC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// The view is initialised from the HTTP context first, and only then are its DbName, event
        /// args, view status and logon id copied out. That order lets Process build its
        /// StreamContext from the database name the view supplied. setValue runs last.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            /*---- ZZZZZV Variable */
            _UID02204BV.OnInit(objHttpContext);
            DbName = _UID02204BV.DbName;
            ZZEventArgs = _UID02204BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02204BV.ZZVIEW_STATUS_CODE;
            _UID02204BM.ZZLOGON_ID = _UID02204BV.ZZLOGON_ID;

            _UID02204BV.setValue();
        }

        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            _UID02204BV.getValue();
            _UID02204BV.Render(objTextWriter);
        }

        /// <summary>
        /// Prepares the view's entity according to cDefined_Code, calls UID02204BM.Retrieves, and
        /// adopts the result only if verified. Any code other than LOOKUP, PICKUP or ACTIVETAB,
        /// such as the NEXT passed by OnDelete, skips preparation and goes straight to the VO_NO
        /// copy and the retrieve.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            /*---- 
             * Calling ZZZZZ Module : "UID02204BM.Retrieves"
             */
            _XEventArgs.UDEF_CODE = cDefined_Code;

            /*---- Variable ZZZZZE Entity */
            UID02204BE _UID02204BE = _UID02204BV.Entity;

            // There are three lookup forms. No web option searches VO_DT, a named option searches
            // that one column, and ZZLOOKUP_ANY_COLUMN searches a list of columns. Each also
            // stores its lookup text and column under the UID02204B panel so that ACTIVETAB can
            // restore them.
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02204BV.ZZWebOption != "")
                {
                    if (_UID02204BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02204BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02204BV.ZZWebOption;

                        _UID02204BV.ZZPanels["UID02204B", "lookup"] = _UID02204BV.ZZLookup;
                        _UID02204BV.ZZPanels["UID02204B", "column"] = _UID02204BV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a semicolon-led list of the twelve VORDTLM string columns, e.g.
                        // ";VORDTLM.VO_NO;VORDTLM.VO_DT;...;VORDTLM.DOC_REF_NO". Numeric and date
                        // columns are not included.
                        string sColumns = "";
                        sColumns += ";VORDTLM.VO_NO";
                        sColumns += ";VORDTLM.VO_DT";
                        sColumns += ";VORDTLM.CCY_CODE";
                        sColumns += ";VORDTLM.ACC_CODE";
                        sColumns += ";VORDTLM.SIGN_CODE";
                        sColumns += ";VORDTLM.VO_DOC_NAME01";
                        sColumns += ";VORDTLM.VO_RMKS";
                        sColumns += ";VORDTLM.UOM_CODE";
                        sColumns += ";VORDTLM.DOC_NO";
                        sColumns += ";VORDTLM.DOC_TP_CODE";
                        sColumns += ";VORDTLM.PAY_CODE";
                        sColumns += ";VORDTLM.DOC_REF_NO";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02204BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = sColumns;

                        _UID02204BV.ZZPanels["UID02204B", "lookup"] = _UID02204BV.ZZLookup;
                        // The panel keeps the marker rather than the list, so after ACTIVETAB
                        // restores it, the next LOOKUP rebuilds the list.
                        _UID02204BV.ZZPanels["UID02204B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02204BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "VO_DT";

                    _UID02204BV.ZZPanels["UID02204B", "lookup"] = _UID02204BV.ZZLookup;
                    // Stores the option itself (empty), as the other branch does, so ACTIVETAB
                    // restores the web option and not the lookup text.
                    _UID02204BV.ZZPanels["UID02204B", "column"] = _UID02204BV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                /* For : Picking-Up */
                Spliter objSpliterData = new Spliter(_UID02204BV.ZZEventOpts);

                // The event options are split on '|' and '=' with Base64 decoding, the same
                // name=value form PK_DATA produces. Only VO_DT is read from the result.
                objSpliterData.Separator = '|';
                objSpliterData.Separatorb = '=';
                objSpliterData.DecodeBase64 = true;
                objSpliterData.Split();

                _UID02204BE.VO_DT = objSpliterData["VO_DT"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                /* For : ActivateTab */
                _UID02204BV.ZZLookup = _UID02204BV.ZZPanels["UID02204B", "lookup"];
                // Restores the lookup text, web option, stage and view status saved in the
                // UID02204B panel.
                _UID02204BV.ZZWebOption = _UID02204BV.ZZPanels["UID02204B", "column"];
                _UID02204BV.ZZEventStage = _UID02204BV.ZZPanels["UID02204B", "stage"];

                oWebWxfPanel.VIEW_STATUS = _UID02204BV.ZZPanels.getVContexts("UID02204B", "view_status");

                _UID02204BE.VO_NO = _UID02204BV.ZZPanels["UID02204A", "XVO_NO"];

            }

            // This runs for every code, so VO_NO always comes from the XVO_NO value held under the
            // UID02204A panel just before the retrieve, overriding whatever the entity had.
            _UID02204BE.VO_NO = _UID02204BV.ZZPanels["UID02204A", "XVO_NO"];

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // Retrieves receives the shared _XEventArgs, whose UDEF_CODE is cDefined_Code. Within
            // this call, only the LOOKUP path filled LOOKUP_DATA and LOOKUP_COLUMN_NAME in its
            // Data.
            UID02204BE _UID02204BEReturned = _UID02204BM.Retrieves(_XEventArgs, _UID02204BE);
            ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02204BEReturned.DATA_STATUS_CODE);
          
            foreach (LogisticException oException  in _UID02204BEReturned.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _UID02204BEReturned.Exceptions.Count);
            
            ZZTrace.Debug(ZFILE_NAME, _UID02204BEReturned.VO_DT);

            /*---- 
             * Management EVENT "LOOKUP" For Moving to next state
             * 
             * STATUS_CODE <> "Verified" -> Not Moving to Next State
             */
            if (cDefined_Code == "LOOKUP")
            {
                // Both branches accept the result only when DATA_STATUS_CODE is exactly
                // "Verified". Otherwise the view keeps its current entity, status and stage,
                // though it still receives the returned exceptions below.
                if (_UID02204BEReturned.DATA_STATUS_CODE == "Verified")
                {
                    _UID02204BV.Entity = _UID02204BEReturned;

                    _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                    _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;
                }
            }
            else
            {
                if (_UID02204BEReturned.DATA_STATUS_CODE == "Verified")
                {
                    _UID02204BV.Entity = _UID02204BEReturned;

                    _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                    _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;
                }
            }

            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        /// <summary>
        /// Asks the model for defaults based on the current entity. With an empty exception list it
        /// commits before adopting the result and advancing status and stage; otherwise only the
        /// exceptions reach the view.
        /// </summary>
        public override void OnDefault()
        {
            UID02204BE _UID02204BEReturned = _UID02204BM.Default(_UID02204BV.Entity);
            if (_UID02204BEReturned.Exceptions.Count == 0)
            {
                this.Trans.Commit();

                _UID02204BV.Entity = _UID02204BEReturned;

                _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;

            }

            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        public override void OnUpdate()
        {
            /*---- 
             * Calling Module : "UID02204BM.Update"
             */
            UID02204BE _UID02204BEReturned = _UID02204BM.Update(_UID02204BV.Entity);

            ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02204BEReturned.DATA_STATUS_CODE);
          
            foreach (LogisticException oException  in _UID02204BEReturned.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _UID02204BEReturned.Exceptions.Count);            

            // The commit happens before the view takes the result, so the view adopts only an
            // entity whose transaction was committed. With any exception nothing is committed
            // here, and the view keeps its previous entity.
            if (_UID02204BEReturned.Exceptions.Count == 0)
            {
                this.Trans.Commit();

                _UID02204BV.Entity = _UID02204BEReturned;

                _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;
            }

            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        public override void OnAddNew()
        {
            /*---- 
             * Calling Module : "UID02204BM.AddNew"
             */

            UID02204BE _UID02204BEReturned = _UID02204BM.AddNew(_UID02204BV.Entity);
            
            ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02204BEReturned.DATA_STATUS_CODE);
          
            foreach (LogisticException oException  in _UID02204BEReturned.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _UID02204BEReturned.Exceptions.Count);
            
            // Same rule as OnUpdate: commit, then adopt the new entity, only when the model
            // returned no exceptions.
            if (_UID02204BEReturned.Exceptions.Count == 0)
            {
                this.Trans.Commit();

                _UID02204BV.Entity = _UID02204BEReturned;

                _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;
            }

            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        public override void OnDelete()
        {
            /*---- 
             * Calling Module : "UID02204BM.Delete"
             */
            UID02204BE _UID02204BEReturned = _UID02204BM.Delete(_UID02204BV.Entity);

            // After the commit, OnRetrieve("NEXT") loads a record using VO_NO from the UID02204A
            // panel. Status and stage are then set again whether or not that retrieve was
            // Verified. The delete's own exception list, empty on this path, replaces the one
            // OnRetrieve stored.
            if (_UID02204BEReturned.Exceptions.Count == 0)
            {
                /*---- COMMIT, Transaction */
                this.Trans.Commit();

                this.OnRetrieve("NEXT");

                _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;
            }
       
            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        /// <summary>
        /// Passes the action, defined code, current view status and sender name UID02204B to
        /// UID02204BM.UserDefine. Unlike the save and delete handlers, it commits nothing; a result
        /// without exceptions is adopted and the codes are traced.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            /*---- 
             * Calling Module : "UID02204BM.UserDefine"
             */
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02204BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02204B";

            UID02204BE _UID02204BEReturned = _UID02204BM.UserDefine(_XEventArgs, _UID02204BV.Entity);

            if (_UID02204BEReturned.Exceptions.Count == 0)
            {
                _UID02204BV.Entity = _UID02204BEReturned;

                _UID02204BV.ZZVIEW_STATUS_CODE = _UID02204BV.ZZEventStatus;
                _UID02204BV.ZZVIEW_STAGEU_CODE = _UID02204BV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }

            _UID02204BV.Exceptions = _UID02204BEReturned.Exceptions;
        }
        /// <summary>
        /// The same StreamContext object goes to the model before base.Process runs, so the
        /// handlers' Commit calls and the model's work use one context.
        /// </summary>
        public override void Process()
        {
            try
            {
                this.Trans = new StreamContext(this.DbName);
                this.Trans.Writeable = true;

                _UID02204BM.Trans = this.Trans;
                _UID02204BM.ZZLiveBlock = _UID02204BV.ZZLiveBlock;
                _UID02204BM.Initialize();

                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException err)
            {
                // A LogisticException is added as thrown. Any other exception is wrapped below
                // with ZFILE_NAME and its message, so the view's list holds only LogisticException
                // objects.
                _UID02204BV.Exceptions.Add(err);

                ZZTrace.Error(ZFILE_NAME, err);
                // RollBack sits in its own try, so a failure there, including a
                // NullReferenceException when Trans is null, is only logged and does not hide the
                // first error.
                try
                {
                    this.Trans.RollBack();
                }
                catch (Exception ex)
                {
                    ZZTrace.Error(ZFILE_NAME, ex);
                }

            }
            catch (Exception err)
            {
                _UID02204BV.Exceptions.Add(new LogisticException(ZFILE_NAME, err.Message));

                ZZTrace.Error(ZFILE_NAME, err);
                try
                {
                    this.Trans.RollBack();
                }
                catch (Exception ex)
                {
                    ZZTrace.Error(ZFILE_NAME, ex);
                }
            }
            finally
            {
                // Runs on success and on failure. If the constructor threw, there is no context
                // to close.
                if (this.Trans != null) this.Trans.Close();

                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }
    }
}
