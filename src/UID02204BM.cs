/*
 * Implements the business logic for one voucher detail line: entities of type UID02204BE are
 * checked, given defaults, browsed, inserted, updated and deleted against the VORDTLM table, with
 * the VORHDTM header, CCYRTBM, ACCDTBM, UOMTBLM and PMTCDTM tables used as lookups. Initialize
 * must run first, because it hands the caller's Trans, ZZLiveBlock and logon id to the helper
 * objects that every later method uses. AddNew and Update run Verify, write the row, refresh
 * header and account fields, and then recompute the voucher's debit and credit totals. Retrieves,
 * Default and Delete recompute those totals the same way. Errors are mostly added to the entity's
 * Exceptions list rather than thrown. The exception is a failed header status check, which throws.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

using Dot.StreamObject;
using Ixlelin.Entity;

//업무 처리 클래스
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// UID02204BM	DETAIL
	/// </summary>
	public class UID02204BM : BLogic
	{
		//========================================================= CLASS MEMBER 처리
		private const string ZFILE_NAME = "UID02204BM";
		private const string IXLELIN_EDITION = "MIN";
		//========================================================= CLASS MEMBER 처리

        //========================================================= TABLE DCL
		//========================================================= TABLE DCL
		
		//========================================================= 변수, 객체의 선언 
		private CriteriaRetrieve objRetrieveEntity;
		/// <summary>
		/// Scratch fields shared by every lookup in this class. Each lookup block overwrites
		/// objRetrieveEntity, objCondition and objEntityContainer, so their values are only
		/// meaningful inside the block that just set them.
		/// </summary>
		private List<Dot.StreamObject.EntityObject> objEntityContainer;
		private Condition objCondition;

		/// <summary>
		/// Default-value helper. The constructor keys it to UID_CODE "UID02204B", and Initialize
		/// gives it the transaction and logon id before Default reads field defaults from it.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Row-level permission helper. Its TABLE_NAME is changed by every lookup before
		/// AccessCondition is called, so whatever table was set last is what the next
		/// AccessCondition or DataAccessRight call applies to.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Screen-level permission helper. Search, Retrieves, AddNew, Update and Delete each ask it
		/// for the ACCESS, ADDNEW, UPDATE or DELETE right on "UID02204B" before doing any work.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Settings reader. Retrieves uses it for the ZZOrderByAsc flag that decides the browse
		/// direction.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Converter used to turn the stored ZADD_DATE and ZCHG_DATE values into the display
        /// strings UZADD_DATE and UZCHG_DATE.
        /// </summary>
        private XConvert _Convert = new XConvert();
		//========================================================= 변수, 객체의 선언 

		public UID02204BM()
		{
			// Sets the screen code under which objDefault looks up default values. It must match
			// the code used in the permission checks and the Search query.
			objDefault.UID_CODE = "UID02204B";
		}

		/// <summary>
		/// Must be called after Trans, ZZLiveBlock and ZZLOGON_ID are set on this object and before
		/// any other method, because the helpers only receive those values here. Later calls such
		/// as Trans.RetrieveEntitys and _DocsPermission.AccessRight depend on them.
		/// </summary>
		public void Initialize()
		{
            objDefault.ZZLiveBlock = this.ZZLiveBlock;              //ZZLiveBlock이 있으면 ZZLiveBlock을 생성하지 않음
            objDefault.Trans = this.Trans;                          //트랜잭션 연계
            objDefault.ZZLOGON_ID = this.ZZLOGON_ID;                //로그인 이디
            _Convert.ZZLiveBlock = this.ZZLiveBlock;              //ZZLiveBlock이 있으면 ZZLiveBlock을 생성하지 않음
            _Convert.Trans = this.Trans;                          //트랜잭션 연계
            _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DataPermission.Trans = this.Trans;                     //트랜잭션연계
            // Loads the caller's data access rights for the detail table. AddNew later reads the
            // SECURITY_CODE values it stamps on new rows from ACCESS_AUTH, after reloading it for
            // this same table.
            _DataPermission.TABLE_NAME = "VORDTLM";
            _DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;           //로그인 이디
            _DataPermission.DataAccessRight();                      //정보 권한
            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans = this.Trans;                     //트랜잭션연계
            _Setting.ZZLOGON_ID = this.ZZLOGON_ID;                  //로그인 이디
            _Setting.Trans = this.Trans;                     //트랜잭션연계
		}

        //SQL 문자열 값의 따옴표 처리
        private string QuoteSql(string value)
        {
            // Doubles each single quote so that a value can be placed inside a quoted SQL literal,
            // for example O'X becomes O''X. A null value becomes an empty string, so the totals
            // query then matches VO_NO = ''.
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// Returns the same entity instance with any problems appended to Exceptions. Blank
        /// required fields get DataMiss, codes that fail lookup get DataNotFd, and a bad SIGN_CODE
        /// gets InvalidData. Only a forbidden header status throws. Callers decide what to do by
        /// checking Exceptions.Count afterwards, as AddNew and Update do.
        /// </summary>
        public UID02204BE Verify(UID02204BE _Entity)
        {

            //바로 활성화 ---------------------

            _Entity.SIGN_CODE = _Entity.SIGN_CODE.ToUpper();
            _Entity.VO_DT = _Entity.VO_DT.Trim(); 

            //필수항목 입력 체크
            if (Util.IsNullOrEmpty(_Entity.VO_NO)) { _Entity.Exceptions.Add(new LogisticException("VO_NO"	, "DataMiss")); }
            // Required fields are VO_NO, CCY_CODE, XCHG_RATE, VO_DATE, ACC_CODE, SIGN_CODE and
            // VO_CCY_AMT. UOM_CODE and PAY_CODE are optional and are only looked up further down
            // when they are non-blank.
            if (Util.IsNullOrEmpty(_Entity.CCY_CODE)) { _Entity.Exceptions.Add(new LogisticException("CCY_CODE"	, "DataMiss")); }
            if (Util.IsNullOrEmpty(_Entity.XCHG_RATE)) { _Entity.Exceptions.Add(new LogisticException("XCHG_RATE"	, "DataMiss")); }
            if (Util.IsNullOrEmpty(_Entity.VO_DATE)) { _Entity.Exceptions.Add(new LogisticException("VO_DATE"	, "DataMiss")); }
            if (Util.IsNullOrEmpty(_Entity.ACC_CODE)) { _Entity.Exceptions.Add(new LogisticException("ACC_CODE"	, "DataMiss")); }

            // SIGN_CODE was upper-cased above, so a "d" entered by the user becomes "D" and
            // passes. The test passes when the value occurs inside the pattern text, so "D" and
            // "C" are accepted and "X" gets InvalidData.
            string TYPE_CHECK_SIGN_CODE = "{D,C}";
            if (TYPE_CHECK_SIGN_CODE.IndexOf(_Entity.SIGN_CODE) < 0)
            {
                _Entity.Exceptions.Add(new LogisticException("SIGN_CODE", "InvalidData", _Entity.SIGN_CODE));
            }

            // An empty string is found by IndexOf at position 0 and so slips through the pattern
            // test. This separate check is what reports a blank SIGN_CODE as DataMiss.
            if (Util.IsNullOrEmpty(_Entity.SIGN_CODE)) { _Entity.Exceptions.Add(new LogisticException("SIGN_CODE"	, "DataMiss")); }
            if (Util.IsNullOrEmpty(_Entity.VO_CCY_AMT)) { _Entity.Exceptions.Add(new LogisticException("VO_CCY_AMT"	, "DataMiss")); }


            //KEY 체크
            if (!Util.IsNullOrEmpty(_Entity.VO_NO))
            {
                // Every key check follows the same pattern. It fetches at most one row whose key
                // equals the entered value, narrowed by the caller's data permissions on that
                // table. It reports DataNotFd when no row comes back or the row is not Verified.
                // It writes the stored code back when the row is found.
                objRetrieveEntity = new CriteriaRetrieve(typeof(VORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VO_NO", _Entity.VO_NO);
                _DataPermission.TABLE_NAME = "VORHDTM";
                // TABLE_NAME must be set before AccessCondition, because the permission helper
                // adds the restrictions of whichever table it currently holds.
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("VO_NO", "DataNotFd", _Entity.VO_NO));
                }
                else
                {
                    VORHDTMEntity wEntity = (VORHDTMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
                        // Copies the stored key back, so the entity carries the value exactly as
                        // it is held in the table.
                        _Entity.VO_NO = wEntity.VO_NO; 
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("VO_NO", "DataNotFd", _Entity.VO_NO));
                    }
                }
            }

            //KEY 체크
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    CCYRTBMEntity wEntity = (CCYRTBMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
                        _Entity.CCY_CODE = wEntity.CCY_CODE; 
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                    }
                }
            }

            //KEY 체크
            if (!Util.IsNullOrEmpty(_Entity.ACC_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ACCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                _DataPermission.TABLE_NAME = "ACCDTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ACC_CODE", "DataNotFd", _Entity.ACC_CODE));
                }
                else
                {
                    ACCDTBMEntity wEntity = (ACCDTBMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
                        _Entity.ACC_CODE = wEntity.ACC_CODE; 
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ACC_CODE", "DataNotFd", _Entity.ACC_CODE));
                    }
                }
            }

            //KEY 체크
            if (!Util.IsNullOrEmpty(_Entity.UOM_CODE))
            {
                // UOM_CODE is not required. This check only runs when a value was entered, and an
                // unknown code is then reported the same way as for the required keys.
                objRetrieveEntity = new CriteriaRetrieve(typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UOM_CODE", _Entity.UOM_CODE);
                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                }
                else
                {
                    UOMTBLMEntity wEntity = (UOMTBLMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
                        _Entity.UOM_CODE = wEntity.UOM_CODE; 
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                    }
                }
            }

            //KEY 체크
            if (!Util.IsNullOrEmpty(_Entity.PAY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                // The payment table's key column is PMT_CODE, while the entity's field is
                // PAY_CODE. Both the query here and the copy-back below map between the two names.
                objCondition.Equals("PMT_CODE", _Entity.PAY_CODE);
                _DataPermission.TABLE_NAME = "PMTCDTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("PAY_CODE", "DataNotFd", _Entity.PAY_CODE));
                }
                else
                {
                    PMTCDTMEntity wEntity = (PMTCDTMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
                        _Entity.PAY_CODE = wEntity.PMT_CODE; 
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("PAY_CODE", "DataNotFd", _Entity.PAY_CODE));
                    }
                }
            }


            //예외항목 체크
            CriteriaRetrieve obj = new CriteriaRetrieve(typeof(VORHDTMEntity));
            // Status gate. It reads the voucher header by VO_NO without a Top limit and without
            // data permissions. When a header exists, ZZStatusCheck decides whether the entity's
            // ATVT_CODE (ADDNEW or UPDATE when called from those methods) is allowed for the
            // header's ODTP_STATUS.
            objCondition = obj.NewCondition();
            objCondition.Equals("VO_NO", _Entity.VO_NO);
            EntityObject objEntity = Trans.RetrieveEntity(obj);
            if (objEntity != null)
            {
                VORHDTMEntity wEntity = (VORHDTMEntity)objEntity;
                ZZStatusCheck objStatus = new ZZStatusCheck();
                objStatus.Trans = Trans;
                //기능한을 체크 하기
                if (!objStatus.Validate("ODTP_CODE_DT", wEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                {
                    // Unlike the other checks, a forbidden status throws, carrying the checker's
                    // Caption as the message key. This aborts AddNew or Update before anything is
                    // written.
                    throw new LogisticException("ODTP_STATUS", objStatus.Caption, wEntity.ODTP_STATUS);
                }
            }

            // The returned object is the argument itself, so the caller's reference already holds
            // any changes made to it.
            return _Entity;
        }
		
		/// <summary>
		/// Runs the single-entity Verify on each item in order and returns a new list holding the
		/// same entity objects. ATVT_CODE is whatever each entity already carries, because this
		/// overload does not set it.
		/// </summary>
		public List<UID02204BE> Verify( List<UID02204BE> _Entitys)
		{
			List<UID02204BE> ro_Entitys = new List<UID02204BE>();
			
			foreach( UID02204BE entity in _Entitys )
			{
				ro_Entitys.Add ( Verify ( entity ) );
			}
			
			return ro_Entitys;
		}
		
        //기본값을 넣어줌
        public UID02204BE Default(UID02204BE _Entity)
        {
			//LABEL 기본값 넣기
            _Entity.VO_DT = objDefault.getDefault("VO_DT", _Entity.VO_DT);
            // Each field keeps its current value unless getDefault supplies one for it under this
            // screen's UID_CODE. Afterwards the header, currency and account lookups below
            // overwrite some of these fields.
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.VO_DATE = objDefault.getDefault("VO_DATE", _Entity.VO_DATE);
            _Entity.ACC_CODE = objDefault.getDefault("ACC_CODE", _Entity.ACC_CODE);
            _Entity.ACC_NAME01 = objDefault.getDefault("ACC_NAME01", _Entity.ACC_NAME01);
            _Entity.SIGN_CODE = objDefault.getDefault("SIGN_CODE", _Entity.SIGN_CODE);
            _Entity.VO_CCY_AMT = objDefault.getDefault("VO_CCY_AMT", _Entity.VO_CCY_AMT);
            _Entity.VO_DET_AMT = objDefault.getDefault("VO_DET_AMT", _Entity.VO_DET_AMT);
            _Entity.VO_DOC_NAME01 = objDefault.getDefault("VO_DOC_NAME01", _Entity.VO_DOC_NAME01);
            _Entity.VO_RMKS = objDefault.getDefault("VO_RMKS", _Entity.VO_RMKS);
            _Entity.REQ_QTY = objDefault.getDefault("REQ_QTY", _Entity.REQ_QTY);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.DOC_NO = objDefault.getDefault("DOC_NO", _Entity.DOC_NO);
            _Entity.DOC_TP_CODE = objDefault.getDefault("DOC_TP_CODE", _Entity.DOC_TP_CODE);
            _Entity.PAY_CODE = objDefault.getDefault("PAY_CODE", _Entity.PAY_CODE);
            _Entity.DOC_REF_NO = objDefault.getDefault("DOC_REF_NO", _Entity.DOC_REF_NO);
            _Entity.DOC_REQ_DATE = objDefault.getDefault("DOC_REQ_DATE", _Entity.DOC_REQ_DATE);
            _Entity.DOC_DUE_DATE = objDefault.getDefault("DOC_DUE_DATE", _Entity.DOC_DUE_DATE);
            _Entity.VO_DR_DET_AMT = objDefault.getDefault("VO_DR_DET_AMT", _Entity.VO_DR_DET_AMT);
            _Entity.VO_DR_CCY_AMT = objDefault.getDefault("VO_DR_CCY_AMT", _Entity.VO_DR_CCY_AMT);
            _Entity.VO_CR_DET_AMT = objDefault.getDefault("VO_CR_DET_AMT", _Entity.VO_CR_DET_AMT);
            _Entity.VO_CR_CCY_AMT = objDefault.getDefault("VO_CR_CCY_AMT", _Entity.VO_CR_CCY_AMT);
            _Entity.DR_DET_AMT = objDefault.getDefault("DR_DET_AMT", _Entity.DR_DET_AMT);
            _Entity.CR_DET_AMT = objDefault.getDefault("CR_DET_AMT", _Entity.CR_DET_AMT);
            _Entity.DIFF_DET_AMT = objDefault.getDefault("DIFF_DET_AMT", _Entity.DIFF_DET_AMT);
			//LABEL 기본값 넣기
            
			ZZTrace.Debug(ZFILE_NAME, "_Entity.VO_NO=" + _Entity.VO_NO);
            // When the header exists and is Verified, its currency, company, order type, status,
            // voucher date and exchange rate replace the defaults. The CCY_CODE copied here is the
            // one the currency lookup below uses.
            if (!Util.IsNullOrEmpty(_Entity.VO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VO_NO", _Entity.VO_NO);
                _DataPermission.TABLE_NAME = "VORHDTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "VORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    VORHDTMEntity wEntity = (VORHDTMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
						//기본값 넣기
						_Entity.VO_NO = wEntity.VO_NO;
						// The header's CCY_CODE and XCHG_RATE are set here, but the currency
						// lookup that follows runs after this and overwrites XCHG_RATE with the
						// currency table's rate whenever that currency row is found and Verified.
						_Entity.CCY_CODE = wEntity.CCY_CODE;
						_Entity.COMP_CODE = wEntity.COMP_CODE;
						_Entity.ODTP_CODE = wEntity.ODTP_CODE;
						_Entity.ODTP_STATUS = wEntity.ODTP_STATUS;
						_Entity.VO_DATE = wEntity.VO_DATE;
						_Entity.XCHG_RATE = wEntity.XCHG_RATE;
						//기본값 넣기
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
			ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            // A missing or unverified currency row silently keeps the earlier values. Default only
            // fills in fields and never records exceptions.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity wEntity = (CCYRTBMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
						//기본값 넣기
						_Entity.CCY_CODE = wEntity.CCY_CODE;
						// The currency table's rate wins over both the default value and the
						// header value, because this step runs last among the rate sources.
						_Entity.XCHG_RATE = wEntity.XCHG_RATE;
						//기본값 넣기
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
			ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE=" + _Entity.ACC_CODE);
            // The account row supplies both the account name and SIGN_CODE, so choosing an account
            // presets the debit/credit side shown to the user.
            if (!Util.IsNullOrEmpty(_Entity.ACC_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ACCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                _DataPermission.TABLE_NAME = "ACCDTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "ACCDTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    ACCDTBMEntity wEntity = (ACCDTBMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
						//기본값 넣기
						_Entity.ACC_CODE = wEntity.ACC_CODE;
						_Entity.ACC_NAME01 = wEntity.ACC_NAME01;
						_Entity.SIGN_CODE = wEntity.SIGN_CODE;
						//기본값 넣기
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            // Totals every stored detail line of this voucher. A line whose SIGN_CODE is "D" adds
            // the absolute value of VO_DR_DET_AMT; any other sign adds the absolute value of
            // VO_CR_DET_AMT.
            decimal SUM_VO_DR_DET_AMT = 0;
            decimal SUM_VO_CR_DET_AMT = 0;
            QueryRows objRows = new QueryRows(Trans);
            // VO_NO is embedded as a quoted literal via QuoteSql. The read goes through the same
            // Trans, so it sees whatever that transaction has already written.
            objRows.CommandText = "SELECT * FROM VORDTLM WHERE VO_NO='"+QuoteSql(_Entity.VO_NO)+"'";
            objRows.Open();
            while (!objRows.EOF)
            {
                // Because Math.Abs is applied, a stored credit of -200 counts the same as 200.
                // Only the side chosen by SIGN_CODE is read from each row.
                if (objRows.getValue("SIGN_CODE") == "D")
                {
                    SUM_VO_DR_DET_AMT += Math.Abs(objRows.getDecimal("VO_DR_DET_AMT"));
                }
                else
                {
                    SUM_VO_CR_DET_AMT += Math.Abs(objRows.getDecimal("VO_CR_DET_AMT"));
                }

                objRows.MoveNext();
            }
            objRows.Close();

            _Entity.DR_DET_AMT = SUM_VO_DR_DET_AMT;
            _Entity.CR_DET_AMT = SUM_VO_CR_DET_AMT;
            // Worked example: lines D 500, C 300 and C -200 give DR_DET_AMT 500, CR_DET_AMT 300 +
            // 200 = 500 and DIFF_DET_AMT 0. A non-zero difference means the voucher's debit and
            // credit sides do not balance.
            _Entity.DIFF_DET_AMT = _Entity.DR_DET_AMT - _Entity.CR_DET_AMT;

            return _Entity;
        }

        //기본값을 넣어줌
        public List<UID02204BE> Default(List<UID02204BE> _Entitys)
        {
			// Applies the single-entity Default to each item in input order and returns a new list
			// of the same objects.
			List<UID02204BE> ro_Entitys = new List<UID02204BE>();
			
			foreach( UID02204BE entity in _Entitys )
			{
				ro_Entitys.Add ( Default ( entity ) );
			}       
			     
            return ro_Entitys;
        }


		/// <summary>
		/// Builds the grid result for the screen's list view. It runs the configured query
		/// "QID02204B" with up to three user filters and returns the rows as a Wxf object on
		/// _Entity.Wxf. A missing ACCESS right returns early with NotAccessRight and no Wxf set.
		/// </summary>
		public UID02204BE Search(XEventArgs objEventArgs, UID02204BE _Entity )
		{
			//권한을 체크 하는 방식이 약간 달라진다
			if (!this._DocsPermission.AccessRight("UID02204B", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02204B", "NotAccessRight"));
				return _Entity;
			}

            ZZSQLStatement objZZSQL = new ZZSQLStatement();
			objZZSQL.Trans				= Trans;
            objZZSQL.UID_CODE           = "UID02204B";
            objZZSQL.ZZLiveBlock		= this.ZZLiveBlock;
            // Restrict is one more than the requested Top, so for Top 20 up to 21 rows may come
            // back. The extra row lets the caller tell whether more rows exist beyond the page.
            objZZSQL.Restrict 			= objEventArgs.Top + 1; //좀 다름
			
			//QUERY ID를 가지고 BUFFERING 처리
			objZZSQL.Process("QID02204B");
            // Process fills oZZQLite with the stored statement and its AttributeMappings. The
            // where clauses and Make must follow it, in that order.
            ZZQLite objQuery = objZZSQL.oZZQLite;
            // Each filter is a pair of entries taken from the event data, T1 with V1, T2 with V2
            // and T3 with V3. All three are always passed; how a blank pair is treated is decided
            // by AddXWhereClause.
            objQuery.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQuery.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQuery.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objQuery.Make();

            QueryRows objRows = new QueryRows(Trans);
            objRows.CommandText = objQuery.SQLStatement;
			// Sets Top = 10 on the row reader for the initial fetch, in addition to the Restrict
			// given to the statement.
			objRows.Top = 10; //초기데이타 FETCHING
			objRows.Open(); 
			
			//그리드로 보내기 위해서 WXF 문자열을 만들어 내게 됨
			Wxf objWxf = new Wxf();
			// The column declarations must be written, and closed by XDeclareFinal, before AddNew
			// adds any row. Each AttributeMapping becomes one grid column.
			objWxf.XDeclareStart();
			foreach (AttributeMapping mapping in objQuery.AttributeMappings)
			{
				objWxf.XDeclare(mapping); 
			}
			objWxf.XDeclareFinal();

            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans			= Trans;//트랜젝션
			//아키텍쳐에 대한 자료를 추가 하도록 한다
			string PK_DATA;
			while ( ! objRows.EOF )
			{
				PK_DATA = "";

				objWxf.AddNew();
				object objValue;
				int index=0;
				foreach (AttributeMapping mapping in objQuery.AttributeMappings)
				{
					// Values are read by position, so the index-th column of the result must line
					// up with the index-th AttributeMapping.
					objValue = objRows[index];
					objWxf[mapping.Name] = objValue;
					
					// Loads the column metadata for this table and column on every cell of every
					// row. PK_COLUMN_BIT then says whether the column is part of the key.
					objZZCOLUMN.getDefault(mapping.TableName, mapping.ColumnName );
					if (objZZCOLUMN.PK_COLUMN_BIT) 
					{ 
						if (PK_DATA != "")
						{
							PK_DATA = PK_DATA + "|";
						}
						// Key cells are encoded one by one as Base64 of "COLUMN=value" and joined
						// with "|". For key columns VO_NO = V1 and VO_DT = 3 this gives
						// Base64("VO_NO=V1") + "|" + Base64("VO_DT=3"). Rows with no key column
						// get an empty PK_DATA.
						PK_DATA = PK_DATA + Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(  mapping.ColumnName + "=" + objValue );
					}
					index++;
				}
				
				// The row's key string must be set before Update commits the row into the Wxf.
				objWxf.PK_DATA = PK_DATA;
				objWxf.Update();
				objRows.MoveNext();
			}
			
			objRows.Close();
			
			// The grid data travels back on the entity itself. Exceptions stays empty on success.
			_Entity.Wxf = objWxf;

            return _Entity;
		}
		
	
        //단일 헤더만 가지고 있을 시에 해당되는 부분
        //KEY가 네개이상인 상태에서 ONE:MANY를 할 때, 단일 엔티티를 넘겨주는 경우 컨테이너의 IF 체크가 되지 않는다.
		public UID02204BE Retrieves(XEventArgs objEventArgs, UID02204BE _Entity)
		{
			//권한을 체크 하는 방식이 약간 달라진다
			if (!this._DocsPermission.AccessRight("UID02204B", this.ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02204B", "NotAccessRight"));
				return _Entity;
			}

			//RETRIEVE 할 시에 제한한 수 만큼만 가지고 온다.
			CriteriaRetrieve obj = new CriteriaRetrieve(typeof( VORDTLMEntity));
			//TOP 을 설정하는 부분 (항상 1보다 큰 수를 입력한다)
			//예를 들어 1개만 조회 해본다하여도 2 이상을 입력하게 된다
			//EOF 체크을 하기 위함 이다.
			obj.Top = objEventArgs.Top;
			
			// Browses detail rows ordered by VO_DT. UDEF_CODE selects the move (FIRST, LAST, NEXT,
			// PREV, CANCEL, LOOKUP, ACTIVETAB or a plain key fetch), and the first matching row is
			// loaded into _Entity. obj.Top above comes straight from the caller.
			objCondition = obj.NewCondition();
			
			// When ZZOrderByAsc is YES, the screen's natural order is ascending VO_DT. Every
			// branch below derives its comparison and sort direction from this one flag.
			bool ROW_ORDER_BY_ASC = _Setting.getBoolean("ZZOrderByAsc", "YES");
            
			switch( objEventArgs.UDEF_CODE )
			{
	            //200611
	            case "FIRST":
	                //First: 인덱스에서 가장 처음 위치의 Row
	                //Last: 인덱스에서 가장 끝 위치의 Row
	                obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );
	                // FIRST sorts in the natural direction with no bound, so the first row
	                // returned is the start of the index.
	                break;
	                
	            case "LAST":
	                // LAST reverses the natural sort, so the first row returned is the end of the
	                // index. For example, with ascending order the highest VO_DT comes first.
	                obj.OrderBy("VO_DT", !ROW_ORDER_BY_ASC );
	                break;
	
	            case "NEXT":
	                // NEXT bounds strictly past the current key. It uses P_DATA when that is
	                // non-empty and otherwise VO_DT, then sorts in the natural direction so the
	                // nearest following row comes first. For example, from VO_DT 5 in ascending
	                // order it fetches VO_DT > 5 sorted ascending.
	                if (_Entity.P_DATA == "")
	                {
	                    if (ROW_ORDER_BY_ASC) 
	                    { 
	                        objCondition.GreaterThan("VO_DT", _Entity.VO_DT); 
	                    } 
	                    else 
	                    {
	                        objCondition.LessThan("VO_DT", _Entity.VO_DT );
	                    } 
	                }
	                else
	                {
	                    if (ROW_ORDER_BY_ASC) 
	                    { 
	                        objCondition.GreaterThan("VO_DT", _Entity.P_DATA ); 
	                    } 
	                    else 
	                    {
	                        objCondition.LessThan("VO_DT", _Entity.P_DATA );
	                    } 
	                }
					obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );
	                break;
	
	            case "PREV":
	                // PREV bounds strictly before the current VO_DT and reverses the sort, so the
	                // nearest preceding row is returned first. For example, from 5 in ascending
	                // order it fetches VO_DT < 5 sorted descending.
	                if (ROW_ORDER_BY_ASC) 
	                { 
	                    objCondition.LessThan("VO_DT", _Entity.VO_DT ); 
	                } 
	                else 
	                {
	                    objCondition.GreaterThan("VO_DT", _Entity.VO_DT );
	                } 
					obj.OrderBy("VO_DT", !ROW_ORDER_BY_ASC );
	                break;
	
	            case "CANCEL": //취소 후에 coupl_cd를 가지고 보여주기 
					// CANCEL adds no key condition. It only sorts naturally, so the first row
					// within VO_NO and the data permissions is returned.
					obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );
	                break;
					
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"] );
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"] );
                    // LOOKUP_COLUMN_NAME may hold several column names separated by ';'. Each name
                    // gets an Expression condition against the same LOOKUP_DATA value.
                    string LOOKUP_COLUMN_NAMES = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    // A ';' is appended before splitting, so "A;B" becomes "A;B;" and splits into
                    // A, B and an empty last element. Each element is passed to Expression.
                    LOOKUP_COLUMN_NAMES = LOOKUP_COLUMN_NAMES + ";";
                    string[] arrColumn = LOOKUP_COLUMN_NAMES.Split(';');
                    for (int i = 0; i < arrColumn.Length; i++) //COLUMN NAME 수만큼
                    {
		                string COLUMN_NAME = arrColumn[i];
		                // With more than one entry in the event data, each column's expression
		                // goes into its own nested condition under objCondition. Otherwise the
		                // expression is added directly to objCondition.
		                if (objEventArgs.Data.Count > 1) //단일 AND의 경우
		                {
		                    Condition wCondition = objCondition.NewCondition();
		                    wCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
		                }
		                else
		                {
		                    objCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
		                }   
					}                 
					obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );

					break;
				
				case "ACTIVETAB":
	                // ACTIVETAB and the default case fetch the row with exactly this VO_DT. A
	                // blank VO_DT adds no key condition, so the first row in natural order is
	                // returned.
	                if (_Entity.VO_DT != "") 
	                {
	                    objCondition.Equals("VO_DT", _Entity.VO_DT);
	                } 
					obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );
					break;
				
	            default:

	                if (_Entity.VO_DT != "") 
	                {
	                    objCondition.Equals("VO_DT", _Entity.VO_DT);
	                } 
					obj.OrderBy("VO_DT", ROW_ORDER_BY_ASC );

					break;
	            //200611
			}

			// 데이타 권한을 부여하기 200804
			_DataPermission.AccessCondition( objCondition );
			
			// Data permissions are applied after the switch; this relies on the TABLE_NAME the
			// permission helper currently holds. The voucher number is then added so that every
			// move stays inside the current voucher when VO_NO is known.
			if (!Util.IsNullOrEmpty(_Entity.VO_NO))
            {
                objCondition.Equals("VO_NO", _Entity.VO_NO);
            }
			
			// The trace line after this logs the row count under a fixed label.
			List<VORDTLMEntity> objEntitys = Trans.RetrieveEntitys<VORDTLMEntity>(obj);
			ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);
			
			//하나도 안나올 시 혹은 에러 발생시
			if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE=="NEXT") 
			{
				// An empty result maps to a different message per move: NEXT gives DataEOF, PREV
				// gives DataBOF, and FIRST or LAST give DataBlank. Each of these returns at once
				// without touching the entity's fields.
				_Entity.Exceptions.Add( new LogisticException( "VO_DT", "DataEOF", "DataEOF" ));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE=="PREV")
			{
				_Entity.Exceptions.Add( new LogisticException( "VO_DT","DataBOF", "DataBOF" ));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE=="FIRST" || objEventArgs.UDEF_CODE=="LAST"))
			{
				_Entity.Exceptions.Add( new LogisticException( "VO_DT","DataBlank", "DataBlank" ));
				return _Entity;
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE=="LOOKUP"){
			}
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE=="ACTIVETAB"){
			}
			else if (objEntitys.Count == 0)
			{
				// LOOKUP, ACTIVETAB and other moves with no rows return the entity unchanged and
				// without exceptions. Only CANCEL marks it Verified despite finding nothing.
				if (objEventArgs.UDEF_CODE=="CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else
			{
				// Only the first row is used. The sort chosen above ensures it is the row the
				// requested move should land on.
				VORDTLMEntity objEntity = objEntitys[0];
				
                //00020000 검색한 내용이 차변인 경우
                if (objEntity.SIGN_CODE=="D") 
                {
                    // The single-amount fields VO_DET_AMT and VO_CCY_AMT shown to the user are
                    // taken from whichever side the stored SIGN_CODE names. For example, a credit
                    // row copies VO_CR_DET_AMT and VO_CR_CCY_AMT.
                    _Entity.VO_DET_AMT = objEntity.VO_DR_DET_AMT;
                    _Entity.VO_CCY_AMT = objEntity.VO_DR_CCY_AMT;
                }
                else
                {
                    _Entity.VO_DET_AMT = objEntity.VO_CR_DET_AMT;
                    _Entity.VO_CCY_AMT = objEntity.VO_CR_CCY_AMT;
                }
				// Sets the trace flag to true whenever a row is found, and it is never set back in
				// this class.
				ZZTrace.IXLELIN_DEBUG_LOG=true;
				_Entity.VO_NO	=	objEntity.VO_NO;
				_Entity.VO_DT	=	objEntity.VO_DT;
				_Entity.SERIAL_NO	=	objEntity.SERIAL_NO;
				_Entity.CCY_CODE	=	objEntity.CCY_CODE;
				_Entity.XCHG_RATE	=	objEntity.XCHG_RATE;
				_Entity.ACC_CODE	=	objEntity.ACC_CODE;
				_Entity.SIGN_CODE	=	objEntity.SIGN_CODE;
				_Entity.VO_DOC_NAME01	=	objEntity.VO_DOC_NAME01;
				_Entity.VO_RMKS	=	objEntity.VO_RMKS;
				_Entity.REQ_QTY	=	objEntity.REQ_QTY;
				_Entity.UOM_CODE	=	objEntity.UOM_CODE;
				_Entity.DOC_NO	=	objEntity.DOC_NO;
				_Entity.DOC_TP_CODE	=	objEntity.DOC_TP_CODE;
				_Entity.PAY_CODE	=	objEntity.PAY_CODE;
				_Entity.DOC_REF_NO	=	objEntity.DOC_REF_NO;
				_Entity.DOC_REQ_DATE	=	objEntity.DOC_REQ_DATE;
				_Entity.DOC_DUE_DATE	=	objEntity.DOC_DUE_DATE;
				_Entity.VO_DR_DET_AMT	=	objEntity.VO_DR_DET_AMT;
				_Entity.VO_DR_CCY_AMT	=	objEntity.VO_DR_CCY_AMT;
				_Entity.VO_CR_DET_AMT	=	objEntity.VO_CR_DET_AMT;
				_Entity.VO_CR_CCY_AMT	=	objEntity.VO_CR_CCY_AMT;
				// Audit and security columns are copied into the U-prefixed display fields. Dates
				// pass through _Convert so the client receives strings.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
				_Entity.UZADD_USER = objEntity.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
				_Entity.UZCHG_USER = objEntity.ZCHG_USER;
				_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
				
				ZZTrace.Debug(ZFILE_NAME, "_Entity.VO_NO=" + _Entity.VO_NO);
	            // After loading the row, it refreshes the header fields (company, order type,
	            // status, voucher date) and below them the account name. The same blocks run again
	            // in AddNew and Update.
	            if (!Util.IsNullOrEmpty(_Entity.VO_NO))
	            {
	                objRetrieveEntity = new CriteriaRetrieve(typeof(VORHDTMEntity));
	                objRetrieveEntity.Top = 1;
	                objCondition = objRetrieveEntity.NewCondition();
	                objCondition.Equals("VO_NO", _Entity.VO_NO);
	                _DataPermission.TABLE_NAME = "VORHDTM";
	                _DataPermission.AccessCondition(objCondition);
	
	                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					ZZTrace.Debug(ZFILE_NAME, "VORHDTM" + objEntityContainer.Count);
	                if (objEntityContainer.Count > 0)
	                {
	                    VORHDTMEntity wEntity = (VORHDTMEntity)objEntityContainer[0];
	                    if (wEntity.Verified)
	                    {
							//기본값 넣기
							_Entity.VO_NO = wEntity.VO_NO;
							_Entity.COMP_CODE = wEntity.COMP_CODE;
							_Entity.ODTP_CODE = wEntity.ODTP_CODE;
							_Entity.ODTP_STATUS = wEntity.ODTP_STATUS;
							_Entity.VO_DATE = wEntity.VO_DATE;
							//기본값 넣기
	                    }
	                    else
	                    {
	                    }
	                }
	                else
	                {
	                }
	            }
				ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE=" + _Entity.ACC_CODE);
	            if (!Util.IsNullOrEmpty(_Entity.ACC_CODE))
	            {
	                objRetrieveEntity = new CriteriaRetrieve(typeof(ACCDTBMEntity));
	                objRetrieveEntity.Top = 1;
	                objCondition = objRetrieveEntity.NewCondition();
	                objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
	                _DataPermission.TABLE_NAME = "ACCDTBM";
	                _DataPermission.AccessCondition(objCondition);
	
	                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					ZZTrace.Debug(ZFILE_NAME, "ACCDTBM" + objEntityContainer.Count);
	                if (objEntityContainer.Count > 0)
	                {
	                    ACCDTBMEntity wEntity = (ACCDTBMEntity)objEntityContainer[0];
	                    if (wEntity.Verified)
	                    {
							//기본값 넣기
							_Entity.ACC_CODE = wEntity.ACC_CODE;
							_Entity.ACC_NAME01 = wEntity.ACC_NAME01;
							//기본값 넣기
	                    }
	                    else
	                    {
	                    }
	                }
	                else
	                {
	                }
	            }
	            // Recomputes the voucher totals over all of this voucher's lines, not only the
	            // loaded one, using the same rule as Default.
	            decimal SUM_VO_DR_DET_AMT = 0;
	            decimal SUM_VO_CR_DET_AMT = 0;
	            QueryRows objRows = new QueryRows(Trans);
	            objRows.CommandText = "SELECT * FROM VORDTLM WHERE VO_NO='"+QuoteSql(_Entity.VO_NO)+"'";
	            objRows.Open();
	            while (!objRows.EOF)
	            {
	                if (objRows.getValue("SIGN_CODE") == "D")
	                {
	                    SUM_VO_DR_DET_AMT += Math.Abs(objRows.getDecimal("VO_DR_DET_AMT"));
	                }
	                else
	                {
	                    SUM_VO_CR_DET_AMT += Math.Abs(objRows.getDecimal("VO_CR_DET_AMT"));
	                }
	
	                objRows.MoveNext();
	            }
	            objRows.Close();
	
	            _Entity.DR_DET_AMT = SUM_VO_DR_DET_AMT;
	            _Entity.CR_DET_AMT = SUM_VO_CR_DET_AMT;
	            _Entity.DIFF_DET_AMT = _Entity.DR_DET_AMT - _Entity.CR_DET_AMT;
 
				// Marks the entity as loaded from storage. The client distinguishes a found row by
				// this status.
				_Entity.DATA_STATUS_CODE = "Verified";
			}
			
			return _Entity;
		}



		/// <summary>
		/// Inserts one detail line. It checks the ADDNEW right, runs Verify with ATVT_CODE ADDNEW,
		/// allocates the line number, derives the debit/credit columns, saves, and then returns the
		/// entity with header fields, account name and voucher totals refreshed.
		/// </summary>
		public UID02204BE AddNew(UID02204BE _Entity)
		{
			if (!this._DocsPermission.AccessRight("UID02204B", this.ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02204B", "NotAddnewRight"));
				return _Entity;
			}

			// ATVT_CODE must be set before Verify, because the header status check inside Verify
			// validates this activity.
			_Entity.ATVT_CODE = "ADDNEW";
			// Any validation problem stops the insert here with nothing written. A forbidden
			// header status throws out of Verify instead.
			_Entity = Verify ( _Entity );
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			VORDTLMEntity entity = new VORDTLMEntity();
			ZZHDKeyLib objSerial = new ZZHDKeyLib();
			objSerial.Trans					= Trans;
			objSerial.LNK_COLUMN("VO_NO",		_Entity.VO_NO );
			// The serial allocator is linked to the parent voucher by VO_NO and uses this screen's
			// prefix. getSerial on VORDTLM then yields DT_NO, which becomes the new line key
			// VO_DT, and LAST_NO, which is saved as SERIAL_NO.
			objSerial.LNK_COLUMN_VALUE = _Entity.VO_NO;
			objSerial.PREFIX_CODE = "UID02204B";
			objSerial.getSerial("VORDTLM");
			int niSAVE = objSerial.LAST_NO;
			_Entity.VO_DT = objSerial.DT_NO;
			entity.VO_DT = _Entity.VO_DT;
            // Probes for an existing row with the newly allocated VO_DT. If one is found and
            // Verified, the insert stops with DataExist rather than overwriting it.
            Trans.RetrieveEntity(entity);

			if (entity.Verified)
			{
				_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataExist", _Entity.VO_DT));
				return _Entity;
			}
			
			//LABEL 값 넣기
			entity.ZADD_DATE = DateTime.Now;
			// Only the creation stamp is set here. ZCHG_DATE and ZCHG_USER are left as the new
			// entity holds them.
			entity.ZADD_USER = ZZLOGON_ID;

			//권한 넣기
			_DataPermission.TABLE_NAME = "VORDTLM";
			// Permissions are reloaded for the detail table, because the lookups in Verify left
			// the helper pointing at another table. The new row's security codes and right are
			// read from this reload.
			_DataPermission.DataAccessRight();

			entity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			entity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			entity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			entity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			entity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			entity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			entity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

			// The U-prefixed display fields mirror what will be stored, so the client sees the
			// audit and security values without a re-read.
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(entity.ZADD_DATE);
			_Entity.UZADD_USER = entity.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(entity.ZCHG_DATE);
			_Entity.UZCHG_USER = entity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = entity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = entity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = entity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = entity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = entity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = entity.ZSECURITY_CODE6;
            //LABEL 값 넣기

            _Entity.VO_DET_AMT = _Entity.VO_CCY_AMT * _Entity.XCHG_RATE;
            ZZTrace.Debug(ZFILE_NAME, _Entity.VO_DET_AMT);
            ZZTrace.Debug(ZFILE_NAME, _Entity.VO_CCY_AMT);

            /********(차대구분에 따른 자국금액, 외화금액 셋업)********/
            if (_Entity.SIGN_CODE=="D") //차변
            {
                // VO_DET_AMT was set just above as VO_CCY_AMT × XCHG_RATE; for example 100 × 1200
                // = 120000. With SIGN_CODE D, the debit columns get 120000 and 100 and both credit
                // columns are zeroed.
                _Entity.VO_CR_DET_AMT = 0;
                _Entity.VO_CR_CCY_AMT = 0;

                _Entity.VO_DR_DET_AMT = _Entity.VO_DET_AMT;
                _Entity.VO_DR_CCY_AMT = _Entity.VO_CCY_AMT;
            }
            else // 대변
            {
                // Every sign other than D is treated as credit. Verify has already limited this in
                // practice to C, so the credit columns get the amounts and the debit columns are
                // zeroed.
                _Entity.VO_CR_DET_AMT = _Entity.VO_DET_AMT;
                _Entity.VO_CR_CCY_AMT = _Entity.VO_CCY_AMT;

                _Entity.VO_DR_DET_AMT = 0;
                _Entity.VO_DR_CCY_AMT = 0;
            }
            /********(차대구분에 따른 자국금액, 외화금액 셋업)********/
            

			entity.VO_NO	=	_Entity.VO_NO;
			entity.VO_DT	=	_Entity.VO_DT;
			entity.SERIAL_NO	=	_Entity.SERIAL_NO;
			entity.CCY_CODE	=	_Entity.CCY_CODE;
			entity.XCHG_RATE	=	_Entity.XCHG_RATE;
			entity.ACC_CODE	=	_Entity.ACC_CODE;
			entity.SIGN_CODE	=	_Entity.SIGN_CODE;
			entity.VO_DOC_NAME01	=	_Entity.VO_DOC_NAME01;
			entity.VO_RMKS	=	_Entity.VO_RMKS;
			entity.REQ_QTY	=	_Entity.REQ_QTY;
			entity.UOM_CODE	=	_Entity.UOM_CODE;
			entity.DOC_NO	=	_Entity.DOC_NO;
			entity.DOC_TP_CODE	=	_Entity.DOC_TP_CODE;
			entity.PAY_CODE	=	_Entity.PAY_CODE;
			entity.DOC_REF_NO	=	_Entity.DOC_REF_NO;
			entity.DOC_REQ_DATE	=	_Entity.DOC_REQ_DATE;
			entity.DOC_DUE_DATE	=	_Entity.DOC_DUE_DATE;
			entity.VO_DR_DET_AMT	=	_Entity.VO_DR_DET_AMT;
			entity.VO_DR_CCY_AMT	=	_Entity.VO_DR_CCY_AMT;
			entity.VO_CR_DET_AMT	=	_Entity.VO_CR_DET_AMT;
			entity.VO_CR_CCY_AMT	=	_Entity.VO_CR_CCY_AMT;
			
			// Overrides any SERIAL_NO copied from the caller with the allocator's LAST_NO, on both
			// the stored row and the returned entity.
			entity.SERIAL_NO = niSAVE;
			_Entity.SERIAL_NO = niSAVE;
			// The new line is written through the shared Trans. The totals query below therefore
			// reads through that transaction.
			Trans.SaveChanges(entity); 
			
			ZZTrace.Debug(ZFILE_NAME, "_Entity.VO_NO=" + _Entity.VO_NO);
            // Refreshes header fields onto the returned entity. A missing or unverified header
            // leaves them as they were and raises no error.
            if (!Util.IsNullOrEmpty(_Entity.VO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VO_NO", _Entity.VO_NO);
                _DataPermission.TABLE_NAME = "VORHDTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "VORHDTM" + objEntityContainer.Count);
               
                if (objEntityContainer.Count > 0)
                {
                    VORHDTMEntity wEntity = (VORHDTMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
						//기본값 넣기
						_Entity.VO_NO = wEntity.VO_NO;
						_Entity.COMP_CODE = wEntity.COMP_CODE;
						_Entity.ODTP_CODE = wEntity.ODTP_CODE;
						_Entity.ODTP_STATUS = wEntity.ODTP_STATUS;
						_Entity.VO_DATE = wEntity.VO_DATE;
						//기본값 넣기
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
			ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE=" + _Entity.ACC_CODE);
            if (!Util.IsNullOrEmpty(_Entity.ACC_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ACCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                _DataPermission.TABLE_NAME = "ACCDTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "ACCDTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    ACCDTBMEntity wEntity = (ACCDTBMEntity)objEntityContainer[0];
                    if (wEntity.Verified)
                    {
						//기본값 넣기
						_Entity.ACC_CODE = wEntity.ACC_CODE;
						_Entity.ACC_NAME01 = wEntity.ACC_NAME01;
						//기본값 넣기
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            // Recomputes the voucher totals after the save. Read through the same Trans, they
            // include the line just inserted.
            decimal SUM_VO_DR_DET_AMT = 0;
            decimal SUM_VO_CR_DET_AMT = 0;
            QueryRows objRows = new QueryRows(Trans);
            objRows.CommandText = "SELECT * FROM VORDTLM WHERE VO_NO='"+QuoteSql(_Entity.VO_NO)+"'";
            objRows.Open();
            while (!objRows.EOF)
            {
                if (objRows.getValue("SIGN_CODE") == "D")
                {
                    SUM_VO_DR_DET_AMT += Math.Abs(objRows.getDecimal("VO_DR_DET_AMT"));
                }
                else
                {
                    SUM_VO_CR_DET_AMT += Math.Abs(objRows.getDecimal("VO_CR_DET_AMT"));
                }

                objRows.MoveNext();
            }
            objRows.Close();

            _Entity.DR_DET_AMT = SUM_VO_DR_DET_AMT;
            _Entity.CR_DET_AMT = SUM_VO_CR_DET_AMT;
            _Entity.DIFF_DET_AMT = _Entity.DR_DET_AMT - _Entity.CR_DET_AMT;
            //오라클 처럼 회신 할 정보가 있다면, 입력한다 (SP가 끝난 다음 결과를 전제로 한 결과값 회신값이 있으면, 출력 시킴)
			_Entity.DATA_STATUS_CODE = "Verified";

			return _Entity;
		}
		
		/// <summary>
		/// Updates the detail line identified by VO_DT. Both the record fields and the debit/credit
		/// split are recomputed from the entity. The creation stamp and security codes already on
		/// the stored row are kept and returned for display.
		/// </summary>
		public UID02204BE Update(UID02204BE _Entity)
        {
			if (!this._DocsPermission.AccessRight("UID02204B", this.ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02204B", "NotUpdateRight"));
				return _Entity;
			}
			
			_Entity.ATVT_CODE = "UPDATE";
			
			// A blank key is recorded as DataMiss before Verify runs. Verify then appends its own
			// errors, so the caller receives every problem in one pass.
			if (_Entity.VO_DT == "")
			{
				_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataMiss"));
			}
            
			// With ATVT_CODE UPDATE, the header status check inside Verify decides whether this
			// voucher's lines may still change.
			_Entity = Verify ( _Entity );
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

            objRetrieveEntity = new CriteriaRetrieve(typeof(VORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            // The row is located by VO_DT alone. UpdateCondition then narrows it to rows the user
            // may update, so a row outside those rights comes back as not found.
            objCondition.Equals("VO_DT", _Entity.VO_DT);

			_DataPermission.UpdateCondition( objCondition );
			EntityObject entityObject = Trans.RetrieveEntity(objRetrieveEntity);

            if (entityObject != null)
            {
                VORDTLMEntity entity = (VORDTLMEntity)entityObject;
                // The row must exist and be Verified. Otherwise DataNotFd is added and nothing is
                // saved.
                if (entity.Verified)	//존재 여부 CHECK
                {
                    //LABEL 값 넣기
                    entity.ZCHG_DATE = DateTime.Now;
                    // Only the change stamp is updated. ZADD_DATE, ZADD_USER and the ZSECURITY
                    // fields keep their stored values.
                    entity.ZCHG_USER = ZZLOGON_ID;

                    _Entity.VO_DET_AMT = _Entity.VO_CCY_AMT * _Entity.XCHG_RATE;
                    ZZTrace.Debug(ZFILE_NAME, _Entity.VO_DET_AMT);
                    ZZTrace.Debug(ZFILE_NAME, _Entity.VO_CCY_AMT);

                    /********(차대구분에 따른 자국금액, 외화금액 셋업)********/
                    if (_Entity.SIGN_CODE == "D") //차변
                    {
                        // Same split as in AddNew. VO_DET_AMT is VO_CCY_AMT × XCHG_RATE, and the
                        // side named by SIGN_CODE receives it while the other side is zeroed, so
                        // switching a line from D to C moves its amounts across.
                        _Entity.VO_CR_DET_AMT = 0;
                        _Entity.VO_CR_CCY_AMT = 0;

                        _Entity.VO_DR_DET_AMT = _Entity.VO_DET_AMT;
                        _Entity.VO_DR_CCY_AMT = _Entity.VO_CCY_AMT;
                    }
                    else // 대변
                    {
                        _Entity.VO_CR_DET_AMT = _Entity.VO_DET_AMT;
                        _Entity.VO_CR_CCY_AMT = _Entity.VO_CCY_AMT;

                        _Entity.VO_DR_DET_AMT = 0;
                        _Entity.VO_DR_CCY_AMT = 0;
                    }
                    /********(차대구분에 따른 자국금액, 외화금액 셋업)********/

                    entity.VO_NO = _Entity.VO_NO;
                    entity.VO_DT = _Entity.VO_DT;
                    // Here SERIAL_NO comes from the caller, unlike AddNew, which takes it from the
                    // allocator.
                    entity.SERIAL_NO = _Entity.SERIAL_NO;
                    entity.CCY_CODE = _Entity.CCY_CODE;
                    entity.XCHG_RATE = _Entity.XCHG_RATE;
                    entity.ACC_CODE = _Entity.ACC_CODE;
                    entity.SIGN_CODE = _Entity.SIGN_CODE;
                    entity.VO_DOC_NAME01 = _Entity.VO_DOC_NAME01;
                    entity.VO_RMKS = _Entity.VO_RMKS;
                    entity.REQ_QTY = _Entity.REQ_QTY;
                    entity.UOM_CODE = _Entity.UOM_CODE;
                    entity.DOC_NO = _Entity.DOC_NO;
                    entity.DOC_TP_CODE = _Entity.DOC_TP_CODE;
                    entity.PAY_CODE = _Entity.PAY_CODE;
                    entity.DOC_REF_NO = _Entity.DOC_REF_NO;
                    entity.DOC_REQ_DATE = _Entity.DOC_REQ_DATE;
                    entity.DOC_DUE_DATE = _Entity.DOC_DUE_DATE;
                    entity.VO_DR_DET_AMT = _Entity.VO_DR_DET_AMT;
                    entity.VO_DR_CCY_AMT = _Entity.VO_DR_CCY_AMT;
                    entity.VO_CR_DET_AMT = _Entity.VO_CR_DET_AMT;
                    entity.VO_CR_CCY_AMT = _Entity.VO_CR_CCY_AMT;

                    // The save goes through Trans. The header refresh and totals below then read
                    // through that same transaction.
                    Trans.SaveChanges(entity);

					ZZTrace.Debug(ZFILE_NAME, "_Entity.VO_NO=" + _Entity.VO_NO);
		            if (!Util.IsNullOrEmpty(_Entity.VO_NO))
		            {
		                objRetrieveEntity = new CriteriaRetrieve(typeof(VORHDTMEntity));
		                objRetrieveEntity.Top = 1;
		                objCondition = objRetrieveEntity.NewCondition();
		                objCondition.Equals("VO_NO", _Entity.VO_NO);
		                _DataPermission.TABLE_NAME = "VORHDTM";
		                _DataPermission.AccessCondition(objCondition);

		                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
						ZZTrace.Debug(ZFILE_NAME, "VORHDTM" + objEntityContainer.Count);
		                if (objEntityContainer.Count > 0)
		                {
		                    VORHDTMEntity wEntity = (VORHDTMEntity)objEntityContainer[0];
		                    if (wEntity.Verified)
		                    {
								//기본값 넣기
								_Entity.VO_NO = wEntity.VO_NO;
								_Entity.COMP_CODE = wEntity.COMP_CODE;
								_Entity.ODTP_CODE = wEntity.ODTP_CODE;
								_Entity.ODTP_STATUS = wEntity.ODTP_STATUS;
								_Entity.VO_DATE = wEntity.VO_DATE;
								//기본값 넣기
		                    }
		                    else
		                    {
		                    }
		                }
		                else
		                {
		                }
		            }
					ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE=" + _Entity.ACC_CODE);
		            if (!Util.IsNullOrEmpty(_Entity.ACC_CODE))
		            {
		                objRetrieveEntity = new CriteriaRetrieve(typeof(ACCDTBMEntity));
		                objRetrieveEntity.Top = 1;
		                objCondition = objRetrieveEntity.NewCondition();
		                objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
		                _DataPermission.TABLE_NAME = "ACCDTBM";
		                _DataPermission.AccessCondition(objCondition);

		                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
						ZZTrace.Debug(ZFILE_NAME, "ACCDTBM" + objEntityContainer.Count);
		                if (objEntityContainer.Count > 0)
		                {
		                    ACCDTBMEntity wEntity = (ACCDTBMEntity)objEntityContainer[0];
		                    if (wEntity.Verified)
		                    {
								//기본값 넣기
								_Entity.ACC_CODE = wEntity.ACC_CODE;
								_Entity.ACC_NAME01 = wEntity.ACC_NAME01;
								//기본값 넣기
		                    }
		                    else
		                    {
		                    }
		                }
		                else
		                {
		                }
		            }
		            decimal SUM_VO_DR_DET_AMT = 0;
		            decimal SUM_VO_CR_DET_AMT = 0;
		            QueryRows objRows = new QueryRows(Trans);
		            objRows.CommandText = "SELECT * FROM VORDTLM WHERE VO_NO='"+QuoteSql(_Entity.VO_NO)+"'";
		            objRows.Open();
		            while (!objRows.EOF)
		            {
		                if (objRows.getValue("SIGN_CODE") == "D")
		                {
		                    SUM_VO_DR_DET_AMT += Math.Abs(objRows.getDecimal("VO_DR_DET_AMT"));
		                }
		                else
		                {
		                    SUM_VO_CR_DET_AMT += Math.Abs(objRows.getDecimal("VO_CR_DET_AMT"));
		                }

		                objRows.MoveNext();
		            }
		            objRows.Close();

		            _Entity.DR_DET_AMT = SUM_VO_DR_DET_AMT;
		            _Entity.CR_DET_AMT = SUM_VO_CR_DET_AMT;
		            _Entity.DIFF_DET_AMT = _Entity.DR_DET_AMT - _Entity.CR_DET_AMT;
                    // Display audit fields are taken from the stored row, which now holds the new
                    // change stamp and the original creation data.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(entity.ZADD_DATE);
                    _Entity.UZADD_USER = entity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(entity.ZCHG_DATE);
                    _Entity.UZCHG_USER = entity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = entity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = entity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = entity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = entity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = entity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = entity.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";
                    //오라클 처럼 회신 할 정보가 있다면, 입력한다 (SP가 끝난 다음 결과를 전제로 한 결과값 회신값이 있으면, 출력 시킴)
                }
                else
                {
					// Covers a row that came back but is not Verified. The branch below covers no
					// row at all; both report DataNotFd against VO_DT.
					_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataNotFd" ));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("VO_DT", "DataNotFd" ));
            }
			return _Entity;
        }


        /// <summary>
        /// Deletes the detail line with the given VO_DT and returns the recomputed voucher totals.
        /// It needs the DELETE right and a header status that permits DELETE, and it does not call
        /// Verify.
        /// </summary>
        public UID02204BE Delete(UID02204BE _Entity)
        {
			if (!this._DocsPermission.AccessRight("UID02204B", this.ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02204B", "NotDeleteRight"));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE"; //DELETE

			// Unlike Update, a blank key returns at once, because no further check can run without
			// it.
			if (_Entity.VO_DT == "")
			{
				_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataMiss"));
				return _Entity;
			}

			// Header status gate, the same as in Verify but with ATVT_CODE DELETE. It reads the
			// header by VO_NO without data permissions and throws when the status forbids
			// deletion.
			CriteriaRetrieve objRetrieveEntity1 = new CriteriaRetrieve(typeof(VORHDTMEntity));
			objCondition = objRetrieveEntity1.NewCondition();
			objCondition.Equals("VO_NO", _Entity.VO_NO);
			EntityObject entityObject1 = Trans.RetrieveEntity(objRetrieveEntity1);

			if (entityObject1 != null)
			{
				VORHDTMEntity wEntity = (VORHDTMEntity)entityObject1;
				ZZStatusCheck objStatus = new ZZStatusCheck();
				objStatus.Trans = Trans;
				//기능한을 체크 하기
				if (!objStatus.Validate("ODTP_CODE_DT", wEntity.ODTP_STATUS, _Entity.ATVT_CODE))
				{
					throw new LogisticException("ODTP_STATUS", objStatus.Caption, wEntity.ODTP_STATUS);
				}
			}
			
            objRetrieveEntity = new CriteriaRetrieve(typeof(VORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("VO_DT", _Entity.VO_DT);
			
			// The row is located by VO_DT and restricted by DeleteCondition. A row the user may
			// not delete comes back as not found and gets DataNotFd.
			_DataPermission.DeleteCondition( objCondition );
            EntityObject entityObject = Trans.RetrieveEntity(objRetrieveEntity);

            if (entityObject != null)
            {
                if (entityObject.Verified)
                {
                    // The row is removed through Trans before the totals are summed. The sum
                    // therefore reads the voucher's lines through the same transaction that
                    // performed the delete.
                    Trans.DeleteEntity(entityObject);
					 // Same totals rule as elsewhere: D lines add |VO_DR_DET_AMT| and the rest add
					 // |VO_CR_DET_AMT|. For example, deleting a D 500 line from D 500, C 500
					 // leaves DR 0, CR 500 and DIFF -500.
					 decimal SUM_VO_DR_DET_AMT = 0;
					 decimal SUM_VO_CR_DET_AMT = 0;
					 QueryRows objRows = new QueryRows(Trans);
					 objRows.CommandText = "SELECT * FROM VORDTLM WHERE VO_NO='"+QuoteSql(_Entity.VO_NO)+"'";
					 objRows.Open();
					 while (!objRows.EOF)
					 {
					     if (objRows.getValue("SIGN_CODE") == "D")
					     {
					         SUM_VO_DR_DET_AMT += Math.Abs(objRows.getDecimal("VO_DR_DET_AMT"));
					     }
					     else
					     {
					         SUM_VO_CR_DET_AMT += Math.Abs(objRows.getDecimal("VO_CR_DET_AMT"));
					     }

					     objRows.MoveNext();
					 }
					 objRows.Close();

					 _Entity.DR_DET_AMT = SUM_VO_DR_DET_AMT;
					 _Entity.CR_DET_AMT = SUM_VO_CR_DET_AMT;
					 _Entity.DIFF_DET_AMT = _Entity.DR_DET_AMT - _Entity.CR_DET_AMT;
                }
                else
                {
					_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataNotFd" ));
					return _Entity;
                }
            }
            else
            {
				// DATA_STATUS_CODE is not changed on either outcome, so the caller relies on
				// Exceptions to learn whether the delete happened.
				_Entity.Exceptions.Add(new LogisticException("VO_DT", "DataNotFd" ));
            }

			return _Entity;
        }

        /// <summary>
        /// Returns the entity unchanged and ignores cMethod, so any custom action routed here has
        /// no effect.
        /// </summary>
        public UID02204BE UserDefine(XEventArgs cMethod, UID02204BE _Entity)
        {
            return _Entity;
        }

    }
}
