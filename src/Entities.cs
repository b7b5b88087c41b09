/*
 * Holds rows of six tables as plain objects: each class keeps one private field per column with an
 * initial value, and exposes it through a property whose getter and setter pass the value through
 * unchanged. Nothing here validates, converts, rounds or links values. Agreement between classes
 * is left to the code that fills them, such as a VORDTLMEntity line carrying the same VO_NO,
 * CCY_CODE or ACC_CODE as a VORHDTMEntity, CCYRTBMEntity or ACCDTBMEntity row. Strings start empty
 * and numbers at zero, while DateTime fields have no initializer and start at DateTime.MinValue.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// Table VORDTLM: voucher lines.
    /// </summary>
    public class VORDTLMEntity : EntityObject
    {
        /// <summary>
        /// Every string field starts as empty text rather than null, so a newly built entity reads
        /// as blanks; a setter given null stores null, and after that the empty default no longer
        /// holds.
        /// </summary>
        private string _VO_NO = "";
        private string _VO_DT = "";
        /// <summary>
        /// Zero until set; no code here numbers lines or checks SERIAL_NO for duplicates within one
        /// VO_NO.
        /// </summary>
        private int _SERIAL_NO = 0;
        private string _CCY_CODE = "";
        /// <summary>
        /// The line keeps its own rate, separate from VORHDTMEntity.XCHG_RATE and
        /// CCYRTBMEntity.XCHG_RATE; it is zero until set, and any decimal, including zero or a
        /// negative, is accepted.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private string _ACC_CODE = "";
        private string _SIGN_CODE = "";
        private string _VO_DOC_NAME01 = "";
        private string _VO_RMKS = "";
        private decimal _REQ_QTY = 0;
        private string _UOM_CODE = "";
        private string _DOC_NO = "";
        private string _DOC_TP_CODE = "";
        private string _PAY_CODE = "";
        private string _DOC_REF_NO = "";
        /// <summary>
        /// With no initializer, this and the other DateTime fields hold DateTime.MinValue until
        /// set, so a caller cannot tell an unset date from that value.
        /// </summary>
        private DateTime _DOC_REQ_DATE;
        private DateTime _DOC_DUE_DATE;
        /// <summary>
        /// The four amounts are stored separately: nothing here derives a CCY amount from a DET
        /// amount through XCHG_RATE, or keeps the DR and CR pairs related to each other.
        /// </summary>
        private decimal _VO_DR_DET_AMT = 0;
        private decimal _VO_DR_CCY_AMT = 0;
        private decimal _VO_CR_DET_AMT = 0;
        private decimal _VO_CR_CCY_AMT = 0;
        /// <summary>
        /// Set only by callers; no property here stamps ZADD_DATE, ZADD_USER, ZCHG_DATE or
        /// ZCHG_USER when other values change.
        /// </summary>
        private DateTime _ZADD_DATE;
        private string _ZADD_USER = "";
        private DateTime _ZCHG_DATE;
        private string _ZCHG_USER = "";
        /// <summary>
        /// Six separate code fields, each empty until set; nothing here reads them together with
        /// ZSECURITY_RIGHT.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        private int _ZSECURITY_RIGHT = 0;

        public string VO_NO
        {
            get { return _VO_NO; }
            set { _VO_NO = value; }
        }

        /// <summary>
        /// VO_DT is text, while VORHDTMEntity keeps VO_DATE as a DateTime; no conversion between
        /// the two happens here.
        /// </summary>
        public string VO_DT
        {
            get { return _VO_DT; }
            set { _VO_DT = value; }
        }

        public int SERIAL_NO
        {
            get { return _SERIAL_NO; }
            set { _SERIAL_NO = value; }
        }

        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        public string ACC_CODE
        {
            get { return _ACC_CODE; }
            set { _ACC_CODE = value; }
        }

        public string SIGN_CODE
        {
            get { return _SIGN_CODE; }
            set { _SIGN_CODE = value; }
        }

        public string VO_DOC_NAME01
        {
            get { return _VO_DOC_NAME01; }
            set { _VO_DOC_NAME01 = value; }
        }

        public string VO_RMKS
        {
            get { return _VO_RMKS; }
            set { _VO_RMKS = value; }
        }

        /// <summary>
        /// REQ_QTY is a decimal, so fractional quantities are kept as given; its unit is the
        /// separate UOM_CODE text, which is not checked against UOMTBLMEntity.
        /// </summary>
        public decimal REQ_QTY
        {
            get { return _REQ_QTY; }
            set { _REQ_QTY = value; }
        }

        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }

        public string DOC_NO
        {
            get { return _DOC_NO; }
            set { _DOC_NO = value; }
        }

        public string DOC_TP_CODE
        {
            get { return _DOC_TP_CODE; }
            set { _DOC_TP_CODE = value; }
        }

        /// <summary>
        /// PAY_CODE is free text; nothing ties it to PMTCDTMEntity.PMT_CODE, whose name differs.
        /// </summary>
        public string PAY_CODE
        {
            get { return _PAY_CODE; }
            set { _PAY_CODE = value; }
        }

        public string DOC_REF_NO
        {
            get { return _DOC_REF_NO; }
            set { _DOC_REF_NO = value; }
        }

        public DateTime DOC_REQ_DATE
        {
            get { return _DOC_REQ_DATE; }
            set { _DOC_REQ_DATE = value; }
        }

        public DateTime DOC_DUE_DATE
        {
            get { return _DOC_DUE_DATE; }
            set { _DOC_DUE_DATE = value; }
        }

        /// <summary>
        /// A decimal keeps the scale it is given, so 10.50 stays 10.50; the setter does no rounding
        /// to any number of places.
        /// </summary>
        public decimal VO_DR_DET_AMT
        {
            get { return _VO_DR_DET_AMT; }
            set { _VO_DR_DET_AMT = value; }
        }

        public decimal VO_DR_CCY_AMT
        {
            get { return _VO_DR_CCY_AMT; }
            set { _VO_DR_CCY_AMT = value; }
        }

        public decimal VO_CR_DET_AMT
        {
            get { return _VO_CR_DET_AMT; }
            set { _VO_CR_DET_AMT = value; }
        }

        public decimal VO_CR_CCY_AMT
        {
            get { return _VO_CR_CCY_AMT; }
            set { _VO_CR_CCY_AMT = value; }
        }

        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }

    /// <summary>
    /// Table VORHDTM: voucher header.
    /// </summary>
    public class VORHDTMEntity : EntityObject
    {
        private string _VO_NO = "";
        private string _CCY_CODE = "";
        private string _COMP_CODE = "";
        private string _ODTP_CODE = "";
        private string _ODTP_STATUS = "";
        /// <summary>
        /// DateTime.MinValue until set, as in VORDTLMEntity.
        /// </summary>
        private DateTime _VO_DATE;
        /// <summary>
        /// The header's rate is stored apart from each line's rate; setting one does not change the
        /// other.
        /// </summary>
        private decimal _XCHG_RATE = 0;

        public string VO_NO
        {
            get { return _VO_NO; }
            set { _VO_NO = value; }
        }

        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        public string ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }

        public DateTime VO_DATE
        {
            get { return _VO_DATE; }
            set { _VO_DATE = value; }
        }

        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }
    }

    /// <summary>
    /// Table CCYRTBM: currencies.
    /// </summary>
    public class CCYRTBMEntity : EntityObject
    {
        private string _CCY_CODE = "";
        /// <summary>
        /// Zero until set, like the other rates; a rate read from here reaches a voucher only if a
        /// caller copies it there.
        /// </summary>
        private decimal _XCHG_RATE = 0;

        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }
    }

    /// <summary>
    /// Table ACCDTBM: accounts.
    /// </summary>
    public class ACCDTBMEntity : EntityObject
    {
        private string _ACC_CODE = "";
        private string _ACC_NAME01 = "";
        /// <summary>
        /// Same name and type as VORDTLMEntity.SIGN_CODE, but nothing here copies one into the
        /// other.
        /// </summary>
        private string _SIGN_CODE = "";

        public string ACC_CODE
        {
            get { return _ACC_CODE; }
            set { _ACC_CODE = value; }
        }

        public string ACC_NAME01
        {
            get { return _ACC_NAME01; }
            set { _ACC_NAME01 = value; }
        }

        public string SIGN_CODE
        {
            get { return _SIGN_CODE; }
            set { _SIGN_CODE = value; }
        }
    }

    /// <summary>
    /// Table UOMTBLM: units.
    /// </summary>
    public class UOMTBLMEntity : EntityObject
    {
        /// <summary>
        /// Empty until set; this is the only column the class keeps.
        /// </summary>
        private string _UOM_CODE = "";

        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }
    }

    /// <summary>
    /// Table PMTCDTM: payment codes.
    /// </summary>
    public class PMTCDTMEntity : EntityObject
    {
        private string _PMT_CODE = "";

        public string PMT_CODE
        {
            get { return _PMT_CODE; }
            set { _PMT_CODE = value; }
        }
    }
}
