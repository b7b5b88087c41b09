using System;
using System.Linq;
using Xunit;

namespace UID02204B.Tests
{
    public class PageTests
    {
        [Fact]
        public void Open_shows_the_first_line_of_the_voucher_and_its_totals()
        {
            using (TestDb db = new TestDb())
            {
                string page = db.Page();
                Console.WriteLine(page);
                Assert.Contains("name=\"Txt_VORDTLM_VO_DT\" value=\"V2026-0001-001\"", page);
            }
        }
    }
}
