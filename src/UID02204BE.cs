/*
 * Holds one record's values for the UID02204B screen as plain get/set properties with no logic;
 * UID02204BUI moves this object between its view and the model UID02204BM. Properties tagged with
 * AttributeMapping carry a table name, either VORDTLM or VARIABLE, plus a column name. The status,
 * activity, P_DATA, Wxf, USECURITY_ and UZ properties carry no mapping. Results come back through
 * Exceptions and DATA_STATUS_CODE: the screen treats an empty Exceptions list as success for saves
 * and deletes, and accepts a retrieve only when DATA_STATUS_CODE is "Verified". PK_DATA is the one
 * derived value.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.SQL;
using Ixlelin.Framework.Sys;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// UserPanel.UID02204B.UID02204BE
    /// </summary>
    public class UID02204BE : EntityObject
    {
        /// <summary>
        /// String fields start as "" and numeric ones as 0, so a new entity reads empty text and
        /// zero rather than null for them. The DateTime fields _VO_DATE, _DOC_REQ_DATE and
        /// _DOC_DUE_DATE have no initializer, so they hold DateTime.MinValue until set.
        /// </summary>
        private string _VO_NO = "";
        private string _VO_DT = "";
        private string _ODTP_STATUS = "";
        private string _COMP_CODE = "";
        private string _ODTP_CODE = "";
        private int _SERIAL_NO = 0;
        private string _CCY_CODE = "";
        /// <summary>
        /// The rate is only stored here; no property in this class multiplies by it or derives one
        /// amount from another.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private DateTime _VO_DATE;
        private string _ACC_CODE = "";
        private string _ACC_NAME01 = "";
        private string _SIGN_CODE = "";
        private decimal _VO_CCY_AMT = 0;
        private decimal _VO_DET_AMT = 0;
        private string _VO_DOC_NAME01 = "";
        private string _VO_RMKS = "";
        private decimal _REQ_QTY = 0;
        private string _UOM_CODE = "";
        private string _DOC_NO = "";
        private string _DOC_TP_CODE = "";
        private string _PAY_CODE = "";
        private string _DOC_REF_NO = "";
        private DateTime _DOC_REQ_DATE;
        private DateTime _DOC_DUE_DATE;
        /// <summary>
        /// The four VO_DR/VO_CR amounts map to VORDTLM, while _DR_DET_AMT, _CR_DET_AMT and
        /// _DIFF_DET_AMT below map to VARIABLE. Each is set independently by whoever fills the
        /// entity.
        /// </summary>
        private decimal _VO_DR_DET_AMT = 0;
        private decimal _VO_DR_CCY_AMT = 0;
        private decimal _VO_CR_DET_AMT = 0;
        private decimal _VO_CR_CCY_AMT = 0;
        private decimal _DR_DET_AMT = 0;
        private decimal _CR_DET_AMT = 0;
        private decimal _DIFF_DET_AMT = 0;


        /// <summary>
        /// This is a public field, not a property, created empty with each entity. UID02204BUI
        /// reads Count == 0 as success before committing and copies the list to its view, so those
        /// reads need a non-null list.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// The attribute, not the property name, carries the table and column name, so the two
        /// could differ. In this class every ColumnName equals its property name.
        /// </summary>
        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_NO")]
        public string VO_NO
        {
            get { return _VO_NO; }
            set { _VO_NO = value; }
        }

        /// <summary>
        /// VO_DT is the only value PK_DATA encodes. The PICKUP branch of UID02204BUI.OnRetrieve
        /// fills it from the event options, and it is the lookup column used when no web option is
        /// chosen.
        /// </summary>
        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_DT")]
        public string VO_DT
        {
            get { return _VO_DT; }
            set { _VO_DT = value; }
        }

        /// <summary>
        /// ODTP_STATUS, COMP_CODE, ODTP_CODE, VO_DATE, ACC_NAME01, VO_CCY_AMT, VO_DET_AMT and the
        /// DR, CR and DIFF totals are tagged VARIABLE, not VORDTLM. None of them appears in the
        /// any-column lookup list that UID02204BUI builds.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        /// <summary>
        /// SERIAL_NO, like every other non-string VORDTLM property, is left out of the any-column
        /// lookup, which names only the twelve string columns.
        /// </summary>
        [AttributeMapping(TableName = "VORDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get { return _SERIAL_NO; }
            set { _SERIAL_NO = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        /// <summary>
        /// VO_DATE is a DateTime tagged VARIABLE, separate from the string VO_DT; nothing here
        /// keeps the two in step.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VO_DATE")]
        public DateTime VO_DATE
        {
            get { return _VO_DATE; }
            set { _VO_DATE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "ACC_CODE")]
        public string ACC_CODE
        {
            get { return _ACC_CODE; }
            set { _ACC_CODE = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ACC_NAME01")]
        public string ACC_NAME01
        {
            get { return _ACC_NAME01; }
            set { _ACC_NAME01 = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "SIGN_CODE")]
        public string SIGN_CODE
        {
            get { return _SIGN_CODE; }
            set { _SIGN_CODE = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VO_CCY_AMT")]
        public decimal VO_CCY_AMT
        {
            get { return _VO_CCY_AMT; }
            set { _VO_CCY_AMT = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VO_DET_AMT")]
        public decimal VO_DET_AMT
        {
            get { return _VO_DET_AMT; }
            set { _VO_DET_AMT = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_DOC_NAME01")]
        public string VO_DOC_NAME01
        {
            get { return _VO_DOC_NAME01; }
            set { _VO_DOC_NAME01 = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_RMKS")]
        public string VO_RMKS
        {
            get { return _VO_RMKS; }
            set { _VO_RMKS = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "REQ_QTY")]
        public decimal REQ_QTY
        {
            get { return _REQ_QTY; }
            set { _REQ_QTY = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "DOC_NO")]
        public string DOC_NO
        {
            get { return _DOC_NO; }
            set { _DOC_NO = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "DOC_TP_CODE")]
        public string DOC_TP_CODE
        {
            get { return _DOC_TP_CODE; }
            set { _DOC_TP_CODE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "PAY_CODE")]
        public string PAY_CODE
        {
            get { return _PAY_CODE; }
            set { _PAY_CODE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "DOC_REF_NO")]
        public string DOC_REF_NO
        {
            get { return _DOC_REF_NO; }
            set { _DOC_REF_NO = value; }
        }

        /// <summary>
        /// Both document dates read DateTime.MinValue on a new entity until a caller assigns them.
        /// </summary>
        [AttributeMapping(TableName = "VORDTLM", ColumnName = "DOC_REQ_DATE")]
        public DateTime DOC_REQ_DATE
        {
            get { return _DOC_REQ_DATE; }
            set { _DOC_REQ_DATE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "DOC_DUE_DATE")]
        public DateTime DOC_DUE_DATE
        {
            get { return _DOC_DUE_DATE; }
            set { _DOC_DUE_DATE = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_DR_DET_AMT")]
        public decimal VO_DR_DET_AMT
        {
            get { return _VO_DR_DET_AMT; }
            set { _VO_DR_DET_AMT = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_DR_CCY_AMT")]
        public decimal VO_DR_CCY_AMT
        {
            get { return _VO_DR_CCY_AMT; }
            set { _VO_DR_CCY_AMT = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_CR_DET_AMT")]
        public decimal VO_CR_DET_AMT
        {
            get { return _VO_CR_DET_AMT; }
            set { _VO_CR_DET_AMT = value; }
        }

        [AttributeMapping(TableName = "VORDTLM", ColumnName = "VO_CR_CCY_AMT")]
        public decimal VO_CR_CCY_AMT
        {
            get { return _VO_CR_CCY_AMT; }
            set { _VO_CR_CCY_AMT = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "DR_DET_AMT")]
        public decimal DR_DET_AMT
        {
            get { return _DR_DET_AMT; }
            set { _DR_DET_AMT = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "CR_DET_AMT")]
        public decimal CR_DET_AMT
        {
            get { return _CR_DET_AMT; }
            set { _CR_DET_AMT = value; }
        }

        /// <summary>
        /// DIFF_DET_AMT is stored, not computed, so it holds whatever the caller last set, not
        /// necessarily DR_DET_AMT minus CR_DET_AMT.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "DIFF_DET_AMT")]
        public decimal DIFF_DET_AMT
        {
            get { return _DIFF_DET_AMT; }
            set { _DIFF_DET_AMT = value; }
        }

        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// The status starts as "Unproven". UID02204BUI.OnRetrieve adopts a returned entity only
        /// when this reads exactly "Verified", so any other value, this default included, leaves
        /// the screen on its previous record.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        private string _P_DATA = "";
        /// <summary>
        /// _Wxf is created along with the entity, so Wxf is non-null until a caller assigns another
        /// value.
        /// </summary>
        private Wxf _Wxf = new Wxf();

        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        /// <summary>
        /// PK_DATA is recomputed on every read from the current VO_DT and follows any change to it.
        /// For example, VO_DT "V01" gives "VO_DT=V01" before Base64 encoding. That name=value form
        /// matches the '=' separator and Base64 decoding the PICKUP branch of
        /// UID02204BUI.OnRetrieve sets up to read VO_DT back. VO_NO is not included.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder(
                "VO_DT=" + VO_DT
                );
            }
        }

        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        /// <summary>
        /// _USECURITY_RIGHT starts at 50, unlike the other integer fields, which start at 0. The
        /// six codes start empty.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        /// <summary>
        /// The UZ add and change stamps are kept as strings, not DateTime, and carry no
        /// AttributeMapping, so this class does no date parsing or formatting for them.
        /// </summary>
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
