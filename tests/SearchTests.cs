/*
 * Tests the module's Search against a test database: each case sets XEventArgs filters, runs
 * Search into a fresh UID02204BE and compares the returned WXF rows, read through Rows and Key.
 */
using System;
using System.Linq;
using System.Text;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02204B.Tests
{
    public class SearchTests
    {
        /// <summary>The WXF rows that Search gives back: each row's PK_DATA and VO_DT.</summary>
        private static string[] Rows(UID02204BE entity)
        {
            // The first line holds the tab-separated column names; with only that header, Rows
            // returns an empty array.
            string[] lines = entity.Wxf.ToString().Split('\n');
            string[] names = lines[0].Split('\t');
            return lines.Skip(1).Select(l => l.Split('\t')).Select(v => v[Array.IndexOf(names, "PK_DATA")] + " " + v[Array.IndexOf(names, "VO_DT")]).ToArray();
        }

        private static string Key(string line)
        {
            // Builds the expected row text for one line: the Base64 of the UTF-8 text VO_DT= plus
            // the line, a space, then the line.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("VO_DT=" + line)) + " " + line;
        }

        [Fact]
        public void Search_lists_the_lines_that_match_its_filters_with_their_keys()
        {
            using (TestDb db = new TestDb())
            {
                db.Exec("INSERT INTO VORDTLM (VO_DT, VO_NO, SERIAL_NO, ACC_CODE, SIGN_CODE) VALUES ('V2026-0002-001', 'V2026-0002', 1, '1110', 'D')");
                UID02204BM module = db.Module();
                XEventArgs args = new XEventArgs { Top = 50 };
                args.Data["T1"] = "VORDTLM.VO_NO";
                args.Data["V1"] = "V2026-0001";
                Assert.Equal(new[] { Key("V2026-0001-001"), Key("V2026-0001-002") }, Rows(module.Search(args, new UID02204BE())));

                args.Data["T2"] = "VORDTLM.ACC_CODE";
                args.Data["V2"] = "1110";
                // The inserted V2026-0002-001 row also has ACC_CODE 1110 but is still left out, so
                // both filter pairs must hold.
                Assert.Equal(new[] { Key("V2026-0001-002") }, Rows(module.Search(args, new UID02204BE())));

                // With no T/V pairs every line is listed, including the inserted one.
                Assert.Equal(new[] { Key("V2026-0001-001"), Key("V2026-0001-002"), Key("V2026-0002-001") }, Rows(module.Search(new XEventArgs { Top = 50 }, new UID02204BE())));
            }
        }

        [Fact]
        public void Search_without_the_access_right_is_refused()
        {
            using (TestDb db = new TestDb())
            {
                UID02204BE entity = db.Module("GUEST").Search(new XEventArgs { Top = 50 }, new UID02204BE());
                // Refusal comes back as one entity exception, not as a thrown error.
                Assert.Equal("NotAccessRight", entity.Exceptions.Single().Logistic);
                Assert.Empty(Rows(entity));
            }
        }
    }
}
