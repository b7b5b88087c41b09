using System;
using System.Linq;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02204B.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void AddNew_debit_and_credit_lines_land_by_sign_and_total_the_voucher()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BM module = db.Module();
                UID02204BE debit = module.AddNew(new UID02204BE { VO_NO = TestDb.Voucher, CCY_CODE = "USD", XCHG_RATE = 1300, VO_DATE = new DateTime(2026, 12, 1), ACC_CODE = "5110", SIGN_CODE = "d", VO_CCY_AMT = 50 });
                Assert.Empty(debit.Exceptions);
                Assert.Equal(3, debit.SERIAL_NO);
                Assert.Equal("V2026-0001-003", debit.VO_DT);
                Assert.Equal(65000m, debit.VO_DR_DET_AMT);
                Assert.Equal(0m, debit.VO_CR_DET_AMT);
                Assert.Equal(new[] { 195000m, 130000m, 65000m }, new[] { debit.DR_DET_AMT, debit.CR_DET_AMT, debit.DIFF_DET_AMT });

                UID02204BE credit = module.AddNew(new UID02204BE { VO_NO = TestDb.Voucher, CCY_CODE = "KRW", XCHG_RATE = 1, VO_DATE = new DateTime(2026, 12, 1), ACC_CODE = "2110", SIGN_CODE = "C", VO_CCY_AMT = 65000 });
                Assert.Equal("V2026-0001-004", credit.VO_DT);
                Assert.Equal(new[] { 195000m, 195000m, 0m }, new[] { credit.DR_DET_AMT, credit.CR_DET_AMT, credit.DIFF_DET_AMT });
                module.Trans.Commit();
                module.Trans.Close();
                Assert.Equal("D,65000,0,50", db.Value("SELECT SIGN_CODE || ',' || VO_DR_DET_AMT || ',' || VO_CR_DET_AMT || ',' || VO_DR_CCY_AMT FROM VORDTLM WHERE VO_DT = 'V2026-0001-003'"));
                Assert.Equal("C,0,65000,DEMO", db.Value("SELECT SIGN_CODE || ',' || VO_DR_DET_AMT || ',' || VO_CR_DET_AMT || ',' || ZADD_USER FROM VORDTLM WHERE VO_DT = 'V2026-0001-004'"));
            }
        }
    }
}
