/*
 * Drives UID02204BM's AddNew, Update, Delete, Retrieves and Default directly against a TestDb that
 * holds one voucher with a balanced pair of lines: -001 debits 100 at rate 1300 (130000) and -002
 * credits 130000. Each test opens its own TestDb, takes a module from db.Module and checks the
 * entity it gets back. Refusals are compared as ordered Name:Logistic lists through Codes. Where a
 * test reads rows back through db.Value or db.Exec, it first commits, or closes module.Trans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02204B.Tests
{
    /// <summary>UID02204BM's jobs, on the sample voucher V2026-0001 (lines -001 D 130000 and -002 C 130000).</summary>
    public class ModuleTests
    {
        /// <summary>
        /// Every line is built for the sample voucher with the same account, currency USD, rate
        /// 1300 and date, so only the sign and the amount vary unless overridden; an amount of 50
        /// therefore means a detail amount of 50 × 1300 = 65000.
        /// </summary>
        private static UID02204BE Line(string sign, decimal amount, string account = "5110", string currency = "USD", decimal rate = 1300)
        {
            return new UID02204BE { VO_NO = TestDb.Voucher, CCY_CODE = currency, XCHG_RATE = rate, VO_DATE = new DateTime(2026, 12, 1), ACC_CODE = account, SIGN_CODE = sign, VO_CCY_AMT = amount };
        }

        /// <summary>
        /// Keeps the entity's order of Exceptions, so a test that expects several codes also fixes
        /// their sequence.
        /// </summary>
        private static string[] Codes(UID02204BE entity)
        {
            return entity.Exceptions.Select(e => e.Name + ":" + e.Logistic).ToArray();
        }

        /// <summary>
        /// Starting from 130000 on each side, a debit of 50 at 1300 adds 65000, giving 195000
        /// debit, 130000 credit and a difference of 65000. The line takes serial 3 and key -003.
        /// The sign is posted as lowercase d.
        /// </summary>
        [Fact]
        public void AddNew_debit_and_credit_lines_land_by_sign_and_total_the_voucher()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module();
                UID02204BE debit = module.AddNew(Line("d", 50));
                Assert.Empty(debit.Exceptions);
                Assert.Equal(3, debit.SERIAL_NO);
                Assert.Equal("V2026-0001-003", debit.VO_DT);
                Assert.Equal(65000m, debit.VO_DR_DET_AMT);
                Assert.Equal(0m, debit.VO_CR_DET_AMT);
                Assert.Equal(new[] { 195000m, 130000m, 65000m }, new[] { debit.DR_DET_AMT, debit.CR_DET_AMT, debit.DIFF_DET_AMT });

                // A credit of 65000 KRW at rate 1 adds 65000 to the credit side, so both sides
                // reach 195000 and the difference drops to 0; the next key is -004.
                UID02204BE credit = module.AddNew(Line("C", 65000, "2110", "KRW", 1));
                Assert.Equal("V2026-0001-004", credit.VO_DT);
                Assert.Equal(new[] { 195000m, 195000m, 0m }, new[] { credit.DR_DET_AMT, credit.CR_DET_AMT, credit.DIFF_DET_AMT });
                module.Trans.Commit();
                module.Trans.Close();
                // The stored debit row has sign D, so the lowercase d was normalised.
                // VO_DR_CCY_AMT keeps the currency amount 50 beside the converted 65000, and the
                // credit row records the logon DEMO in ZADD_USER.
                Assert.Equal("D,65000,0,50", db.Value("SELECT SIGN_CODE || ',' || VO_DR_DET_AMT || ',' || VO_CR_DET_AMT || ',' || VO_DR_CCY_AMT FROM VORDTLM WHERE VO_DT = 'V2026-0001-003'"));
                Assert.Equal("C,0,65000,DEMO", db.Value("SELECT SIGN_CODE || ',' || VO_DR_DET_AMT || ',' || VO_CR_DET_AMT || ',' || ZADD_USER FROM VORDTLM WHERE VO_DT = 'V2026-0001-004'"));
            }
        }

        /// <summary>
        /// Every refusal except the closed voucher comes back in the entity's Exceptions. The
        /// closed voucher throws LogisticException.
        /// </summary>
        [Fact]
        public void Verify_refuses_missing_fields_a_bad_sign_unknown_codes_and_a_closed_voucher()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module();
                UID02204BE missing = Line("D", 0, "");
                missing.CCY_CODE = "";
                // A blank currency, a blank account and a zero amount give three DataMiss codes,
                // in the order currency, account, amount.
                Assert.Equal(new[] { "CCY_CODE:DataMiss", "ACC_CODE:DataMiss", "VO_CCY_AMT:DataMiss" }, Codes(module.AddNew(missing)));

                // Every other field is valid, so the unknown sign X is the only refusal.
                Assert.Equal(new[] { "SIGN_CODE:InvalidData" }, Codes(module.AddNew(Line("X", 10))));

                // Each code is filled in but absent from its table, so each gives DataNotFd, in
                // the order voucher, currency, account, unit, payment.
                UID02204BE unknown = Line("D", 10, "9999", "XXX");
                unknown.VO_NO = "NOVOUCHER";
                unknown.UOM_CODE = "NOUNIT";
                unknown.PAY_CODE = "NOPAY";
                Assert.Equal(new[] { "VO_NO:DataNotFd", "CCY_CODE:DataNotFd", "ACC_CODE:DataNotFd", "UOM_CODE:DataNotFd", "PAY_CODE:DataNotFd" }, Codes(module.AddNew(unknown)));

                // The module's context is closed before the header is changed with a separate
                // statement, and a fresh module is taken afterwards.
                module.Trans.Close();
                db.Exec("UPDATE VORHDTM SET ODTP_STATUS = 'CLOSED'");
                module = db.Module();
                // Refx carries the status that was found, CLOSED.
                LogisticException closed = Assert.Throws<LogisticException>(() => module.AddNew(Line("D", 10)));
                Assert.Equal("StatusClosed", closed.Logistic);
                Assert.Equal("CLOSED", closed.Refx);
                module.Trans.Close();
                // The table still holds only the two sample lines, so none of the refused adds was
                // written.
                Assert.Equal("2", db.Value("SELECT COUNT(*) FROM VORDTLM"));
            }
        }

        /// <summary>
        /// Switching -001 from a 100 debit to a 200 credit makes it 260000 on the credit side. The
        /// totals become 0 debit, 130000 + 260000 = 390000 credit and a difference of -390000.
        /// </summary>
        [Fact]
        public void Update_and_Delete_change_the_line_and_the_totals_and_a_missing_line_is_not_found()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module();
                // The line is loaded first, so the update starts from its stored fields.
                UID02204BE line = module.Retrieves(new XEventArgs(), new UID02204BE { VO_NO = TestDb.Voucher, VO_DT = "V2026-0001-001" });
                line.VO_CCY_AMT = 200;
                line.SIGN_CODE = "C";
                UID02204BE updated = module.Update(line);
                Assert.Empty(updated.Exceptions);
                Assert.Equal(new[] { 0m, 390000m, -390000m }, new[] { updated.DR_DET_AMT, updated.CR_DET_AMT, updated.DIFF_DET_AMT });
                module.Trans.Commit();
                // After the switch, the currency amount sits in VO_CR_CCY_AMT and ZCHG_USER
                // records the logon.
                Assert.Equal("0,260000,200,DEMO", db.Value("SELECT VO_DR_DET_AMT || ',' || VO_CR_DET_AMT || ',' || VO_CR_CCY_AMT || ',' || ZCHG_USER FROM VORDTLM WHERE VO_DT = 'V2026-0001-001'"));

                // Removing -002, a 130000 credit, leaves 260000 credit and a difference of
                // -260000.
                UID02204BE deleted = module.Delete(new UID02204BE { VO_NO = TestDb.Voucher, VO_DT = "V2026-0001-002" });
                Assert.Empty(deleted.Exceptions);
                Assert.Equal(new[] { 0m, 260000m, -260000m }, new[] { deleted.DR_DET_AMT, deleted.CR_DET_AMT, deleted.DIFF_DET_AMT });
                module.Trans.Commit();
                Assert.Equal("0", db.Value("SELECT COUNT(*) FROM VORDTLM WHERE VO_DT = 'V2026-0001-002'"));

                // Both a second delete of the same key and an update of it report VO_DT:DataNotFd.
                Assert.Equal(new[] { "VO_DT:DataNotFd" }, Codes(module.Delete(new UID02204BE { VO_NO = TestDb.Voucher, VO_DT = "V2026-0001-002" })));
                UID02204BE missing = Line("D", 1);
                missing.VO_DT = "V2026-0001-002";
                Assert.Equal(new[] { "VO_DT:DataNotFd" }, Codes(module.Update(missing)));
            }
        }

        /// <summary>
        /// A third line -003 is added first, so FIRST, NEXT, LAST and PREV have three keys to move
        /// across. Each move is given the key currently shown in VO_DT.
        /// </summary>
        [Fact]
        public void Retrieves_walks_the_lines_and_reports_the_ends()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module();
                Assert.Empty(module.AddNew(Line("D", 1)).Exceptions);
                module.Trans.Commit();
                Func<string, string, UID02204BE> retrieve = (code, current) =>
                    module.Retrieves(new XEventArgs { UDEF_CODE = code }, new UID02204BE { VO_NO = TestDb.Voucher, VO_DT = current });

                UID02204BE first = retrieve("FIRST", "");
                Assert.Equal("V2026-0001-001", first.VO_DT);
                Assert.Equal("Verified", first.DATA_STATUS_CODE);
                Assert.Equal("Travel expenses", first.ACC_NAME01);
                // A retrieved line also carries its account name and its original currency amount
                // 100.
                Assert.Equal(100m, first.VO_CCY_AMT);
                UID02204BE next = retrieve("NEXT", "V2026-0001-001");
                Assert.Equal("V2026-0001-002", next.VO_DT);
                Assert.Equal(130000m, next.VO_DET_AMT);
                Assert.Equal("V2026-0001-003", retrieve("LAST", "").VO_DT);
                Assert.Equal("V2026-0001-002", retrieve("PREV", "V2026-0001-003").VO_DT);

                // Moving past either end reports DataEOF or DataBOF on VO_DT.
                Assert.Equal(new[] { "VO_DT:DataEOF" }, Codes(retrieve("NEXT", "V2026-0001-003")));
                Assert.Equal(new[] { "VO_DT:DataBOF" }, Codes(retrieve("PREV", "V2026-0001-001")));
                // This second voucher header has no lines.
                db.Exec("INSERT INTO VORHDTM VALUES ('V2026-0002', 'C01', 'GJ', 'OPEN', '2026-12-02', 'USD', 1300)");
                UID02204BE blank = module.Retrieves(new XEventArgs { UDEF_CODE = "FIRST" }, new UID02204BE { VO_NO = "V2026-0002" });
                // FIRST on an empty voucher gives DataBlank and leaves the entity unverified.
                Assert.Equal(new[] { "VO_DT:DataBlank" }, Codes(blank));
                Assert.NotEqual("Verified", blank.DATA_STATUS_CODE);
            }
        }

        /// <summary>
        /// ZZDEFAULT asks for currency KRW and the remark Expenses, but only the remark survives.
        /// The currency still comes back as the header's USD, and the rate 1310 is read from
        /// CCYRTBM. Account 1110 Cash with sign D is filled in as well. The totals stay at 130000 a
        /// side, because Default writes nothing.
        /// </summary>
        [Fact]
        public void Default_takes_configured_values_then_the_header_currency_and_account()
        {
            using (TestDb db = new TestDb())
            {
                db.Exec("INSERT INTO ZZDEFAULT VALUES ('UID02204B', 'CCY_CODE', 'KRW'), ('UID02204B', 'VO_RMKS', 'Expenses')");
                db.Exec("UPDATE CCYRTBM SET XCHG_RATE = 1310 WHERE CCY_CODE = 'USD'");
                UID02204BE entity = db.Module().Default(new UID02204BE { VO_NO = TestDb.Voucher });
                Assert.Equal("Expenses", entity.VO_RMKS);
                Assert.Equal("USD", entity.CCY_CODE);
                Assert.Equal(1310m, entity.XCHG_RATE);
                Assert.Equal(new DateTime(2026, 12, 1), entity.VO_DATE);
                Assert.Equal("OPEN", entity.ODTP_STATUS);
                Assert.Equal(new[] { "1110", "Cash", "D" }, new[] { entity.ACC_CODE, entity.ACC_NAME01, entity.SIGN_CODE });
                Assert.Equal(new[] { 130000m, 130000m, 0m }, new[] { entity.DR_DET_AMT, entity.CR_DET_AMT, entity.DIFF_DET_AMT });
            }
        }

        /// <summary>
        /// GUEST has none of the screen's rights. Each job returns a single code named after the
        /// screen, and the count of lines stays at two.
        /// </summary>
        [Fact]
        public void A_user_without_the_screens_rights_is_refused_each_job()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module("GUEST");
                UID02204BE line = new UID02204BE { VO_NO = TestDb.Voucher, VO_DT = "V2026-0001-001" };
                Assert.Equal(new[] { "UID02204B:NotAccessRight" }, Codes(module.Retrieves(new XEventArgs(), line)));
                Assert.Equal(new[] { "UID02204B:NotAddnewRight" }, Codes(module.AddNew(Line("D", 1))));
                Assert.Equal(new[] { "UID02204B:NotUpdateRight" }, Codes(module.Update(Line("D", 1))));
                Assert.Equal(new[] { "UID02204B:NotDeleteRight" }, Codes(module.Delete(Line("D", 1))));
                Assert.Equal("2", db.Value("SELECT COUNT(*) FROM VORDTLM"));
            }
        }

        /// <summary>
        /// ZZDATAAUTH gives DEMO the security code SEOUL with right 30 on VORDTLM, and a new line
        /// is stamped with both. FIRST from a fresh module then lands on -003, so the unstamped
        /// sample lines are hidden. Updating -001 reports DataNotFd while -003 updates.
        /// </summary>
        [Fact]
        public void Row_security_stamps_new_lines_with_the_users_profile_and_hides_and_guards_other_lines()
        {
            using (TestDb db = new TestDb())
            {
                db.Exec("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('DEMO', 'VORDTLM', 'SEOUL', 30)");
                UID02204BM module = db.Module();
                UID02204BE added = module.AddNew(Line("D", 1));
                Assert.Equal("SEOUL", added.USECURITY_CODE1);
                module.Trans.Commit();
                Assert.Equal("SEOUL,30", db.Value("SELECT ZSECURITY_CODE1 || ',' || ZSECURITY_RIGHT FROM VORDTLM WHERE VO_DT = 'V2026-0001-003'"));
                Assert.Equal("V2026-0001-003", db.Module().Retrieves(new XEventArgs { UDEF_CODE = "FIRST" }, new UID02204BE { VO_NO = TestDb.Voucher }).VO_DT);

                UID02204BE other = Line("D", 1);
                other.VO_DT = "V2026-0001-001";
                other.VO_DOC_NAME01 = "CHANGED";
                module = db.Module();
                Assert.Equal(new[] { "VO_DT:DataNotFd" }, Codes(module.Update(other)));
                UID02204BE own = Line("D", 1);
                own.VO_DT = "V2026-0001-003";
                own.VO_DOC_NAME01 = "CHANGED";
                Assert.Empty(module.Update(own).Exceptions);
                module.Trans.Commit();
                // -001 keeps its document name Taxi, and only -003 shows CHANGED.
                Assert.Equal("Taxi,CHANGED", db.Value("SELECT VO_DOC_NAME01 || ',' || (SELECT VO_DOC_NAME01 FROM VORDTLM WHERE VO_DT = 'V2026-0001-003') FROM VORDTLM WHERE VO_DT = 'V2026-0001-001'"));
            }
        }
    }
}
