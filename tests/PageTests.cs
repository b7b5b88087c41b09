/*
 * Posts alternating field names and values to the screen through db.Page and reads the returned
 * HTML with TestDb.Field, Listed and Messages. The checks cover the line shown, the totals written
 * with two decimals, the list with the shown line marked by a trailing asterisk, and the messages.
 * ZZEventArgs names the event (RETRIEVE:NEXT, ADDNEW, DELETE and so on), ZZEventStatus the state
 * it is sent from, and ZZVIEW_STATUS_CODE the view state. Stored rows are checked through
 * db.Value.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

namespace UID02204B.Tests
{
    /// <summary>The screen's jobs through UID02204BUI.ProcessRequest, as the page posts them.</summary>
    public class PageTests
    {
        /// <summary>
        /// Posts a debit line in USD at 1300 for the sample voucher. Index 11 holds the sign's
        /// value, and index Length - 5 (15 of 20) holds the ADDNEW event value, which the edit test
        /// overwrites.
        /// </summary>
        private static string[] NewLine(string account, string amount)
        {
            return new[] { "Txt_VORDTLM_VO_NO", TestDb.Voucher, "Txt_VORDTLM_CCY_CODE", "USD", "Txt_VORDTLM_XCHG_RATE", "1300.00000",
                "Txt_VARIABLE_VO_DATE", "2026-12-01", "Txt_VORDTLM_ACC_CODE", account, "Txt_VORDTLM_SIGN_CODE", "D", "Txt_VARIABLE_VO_CCY_AMT", amount,
                "ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "ADDNEW" };
        }

        /// <summary>
        /// With no fields posted, the page opens on the first line -001. It shows debit total
        /// 130000.00, difference 0.00 and no messages, and -001 is starred in the list.
        /// </summary>
        [Fact]
        public void Open_shows_the_first_line_or_the_linked_one_with_the_totals_and_the_list()
        {
            using (TestDb db = new TestDb())
            {
                string page = db.Page();
                Assert.Equal("V2026-0001-001", TestDb.Field(page, "Txt_VORDTLM_VO_DT"));
                Assert.Equal("Travel expenses", TestDb.Field(page, "Txt_VARIABLE_ACC_NAME01"));
                Assert.Equal("130000.00", TestDb.Field(page, "Txt_VARIABLE_DR_DET_AMT"));
                Assert.Equal("0.00", TestDb.Field(page, "Txt_VARIABLE_DIFF_DET_AMT"));
                Assert.Equal(new[] { "V2026-0001-001*", "V2026-0001-002" }, TestDb.Listed(page));
                Assert.Empty(TestDb.Messages(page));

                // A posted link field lnk_VORDTLM_VO_DT opens the line it names.
                Assert.Equal("V2026-0001-002", TestDb.Field(db.Page("lnk_VORDTLM_VO_DT", "V2026-0001-002"), "Txt_VORDTLM_VO_DT"));
            }
        }

        /// <summary>
        /// Each move sends RETRIEVE with the direction after the colon and the current key in
        /// Txt_VORDTLM_VO_DT.
        /// </summary>
        [Fact]
        public void First_Next_Previous_Last_move_through_the_lines_and_Next_at_the_end_says_DataEOF()
        {
            using (TestDb db = new TestDb())
            {
                Func<string, string, string> move = (code, current) => db.Page("ZZEventArgs", "RETRIEVE:" + code, "ZZEventStatus", "VIEW", "IsPostBack", "Y", "Txt_VORDTLM_VO_DT", current);
                Assert.Equal("V2026-0001-001", TestDb.Field(move("FIRST", "V2026-0001-002"), "Txt_VORDTLM_VO_DT"));
                Assert.Equal("V2026-0001-002", TestDb.Field(move("NEXT", "V2026-0001-001"), "Txt_VORDTLM_VO_DT"));
                Assert.Equal("V2026-0001-001", TestDb.Field(move("PREV", "V2026-0001-002"), "Txt_VORDTLM_VO_DT"));
                Assert.Equal("V2026-0001-002", TestDb.Field(move("LAST", "V2026-0001-001"), "Txt_VORDTLM_VO_DT"));
                string end = move("NEXT", "V2026-0001-002");
                // A message reads as code, field in brackets, then reference. At the end of the
                // list the page keeps showing the last line.
                Assert.Equal(new[] { "DataEOF [VO_DT] DataEOF" }, TestDb.Messages(end));
                Assert.Equal("V2026-0001-002", TestDb.Field(end, "Txt_VORDTLM_VO_DT"));
            }
        }

        /// <summary>
        /// Txt_Quick_Field names a TABLE.COLUMN to search. Searching ACC_CODE for 1110 lists only
        /// -002 and shows it.
        /// </summary>
        [Fact]
        public void Lookup_by_a_column_and_by_any_column_filters_the_list_and_ActiveTab_restores_it()
        {
            using (TestDb db = new TestDb())
            {
                string byColumn = db.Page("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "VORDTLM.ACC_CODE", "Txt_Lookup", "1110");
                Assert.Equal(new[] { "V2026-0001-002*" }, TestDb.Listed(byColumn));
                Assert.Equal("V2026-0001-002", TestDb.Field(byColumn, "Txt_VORDTLM_VO_DT"));

                // With no column given, every column is searched: 5110 finds only -001, and the
                // panel stores ZZLOOKUP_ANY_COLUMN.
                string anyColumn = db.Page("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Lookup", "5110");
                Assert.Equal(new[] { "V2026-0001-001*" }, TestDb.Listed(anyColumn));
                Assert.Equal("ZZLOOKUP_ANY_COLUMN", TestDb.Field(anyColumn, "ZZPNL.UID02204B.column"));

                // ACTIVETAB posts back the panel's saved lookup and column. The page restores
                // Txt_Lookup and the filtered list. Stars are trimmed because only the listed keys
                // are checked.
                string back = db.Page("ZZEventArgs", "RETRIEVE:ACTIVETAB", "ZZPNL.UID02204B.lookup", "1110", "ZZPNL.UID02204B.column", "VORDTLM.ACC_CODE");
                Assert.Equal("1110", TestDb.Field(back, "Txt_Lookup"));
                Assert.Equal(new[] { "V2026-0001-002" }, TestDb.Listed(back).Select(l => l.TrimEnd('*')));
            }
        }

        /// <summary>
        /// An empty column option still shows the line whose key was typed, but stores an empty
        /// panel column. Posting those saved values back to ACTIVETAB then lists both of the
        /// voucher's lines.
        /// </summary>
        [Fact]
        public void Lookup_with_an_empty_option_keeps_the_option_so_ActiveTab_lists_the_vouchers_lines()
        {
            using (TestDb db = new TestDb())
            {
                string lookup = db.Page("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "", "Txt_Lookup", "V2026-0001-002");
                Assert.Equal("V2026-0001-002", TestDb.Field(lookup, "Txt_VORDTLM_VO_DT"));
                Assert.Equal("", TestDb.Field(lookup, "ZZPNL.UID02204B.column"));

                string back = db.Page("ZZEventArgs", "RETRIEVE:ACTIVETAB", "ZZPNL.UID02204B.lookup", TestDb.Field(lookup, "ZZPNL.UID02204B.lookup"),
                    "ZZPNL.UID02204B.column", TestDb.Field(lookup, "ZZPNL.UID02204B.column"));
                Assert.Equal(new[] { "V2026-0001-001", "V2026-0001-002" }, TestDb.Listed(back).Select(l => l.TrimEnd('*')));
            }
        }

        [Fact]
        public void Pickup_of_a_listed_line_shows_it_and_marks_it()
        {
            using (TestDb db = new TestDb())
            {
                // A pickup key is the Base64 of the UTF-8 text VO_DT=<key>. The page emits one
                // zz('RETRIEVE:PICKUP','VIEW',key) call per listed line.
                string key = Convert.ToBase64String(Encoding.UTF8.GetBytes("VO_DT=V2026-0001-002"));
                Assert.Contains("zz('RETRIEVE:PICKUP','VIEW','" + key + "')", db.Page());
                // The picked key wins over the -001 in Txt_VORDTLM_VO_DT, and the star moves to
                // -002.
                string page = db.Page("ZZEventArgs", "RETRIEVE:PICKUP", "ZZEventOpts", key, "Txt_VORDTLM_VO_DT", "V2026-0001-001");
                Assert.Equal("V2026-0001-002", TestDb.Field(page, "Txt_VORDTLM_VO_DT"));
                Assert.Equal(new[] { "V2026-0001-001", "V2026-0001-002*" }, TestDb.Listed(page));
            }
        }

        /// <summary>
        /// DEFAULT sent from ADDNEW fills account 1110 Cash with sign D, the rate written with five
        /// decimals, the currency USD and the date. The view stays in ADDNEW with a Save button
        /// that posts ADDNEW, and the amount input is editable.
        /// </summary>
        [Fact]
        public void New_fills_the_defaults_and_Save_adds_the_line_and_changes_the_totals()
        {
            using (TestDb db = new TestDb())
            {
                string fresh = db.Page("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "Txt_VORDTLM_VO_NO", TestDb.Voucher);
                Assert.Equal(new[] { "1110", "Cash", "D", "1300.00000", "USD", "2026-12-01" }, new[] { "Txt_VORDTLM_ACC_CODE", "Txt_VARIABLE_ACC_NAME01",
                    "Txt_VORDTLM_SIGN_CODE", "Txt_VORDTLM_XCHG_RATE", "Txt_VORDTLM_CCY_CODE", "Txt_VARIABLE_VO_DATE" }.Select(f => TestDb.Field(fresh, f)));
                Assert.Equal("ADDNEW", TestDb.Field(fresh, "ZZVIEW_STATUS_CODE"));
                Assert.Contains("zz('ADDNEW','VIEW',null)\">Save", fresh);
                Assert.DoesNotContain(" readonly", System.Text.RegularExpressions.Regex.Match(fresh, "<input[^>]*Txt_VARIABLE_VO_CCY_AMT[^>]*>").Value);

                // Saving 20 at 1300 stores 26000 on new line -003. The debit total becomes 130000
                // + 26000 = 156000.00, the view returns to VIEW, and the new line is listed last
                // and starred.
                string saved = db.Page(NewLine("1110", "20"));
                Assert.Empty(TestDb.Messages(saved));
                Assert.Equal("V2026-0001-003", TestDb.Field(saved, "Txt_VORDTLM_VO_DT"));
                Assert.Equal("156000.00", TestDb.Field(saved, "Txt_VARIABLE_DR_DET_AMT"));
                Assert.Equal("VIEW", TestDb.Field(saved, "ZZVIEW_STATUS_CODE"));
                Assert.Equal("V2026-0001-003*", TestDb.Listed(saved).Last());
                Assert.Equal("26000", db.Value("SELECT VO_DR_DET_AMT FROM VORDTLM WHERE VO_DT = 'V2026-0001-003'"));
            }
        }

        [Fact]
        public void Edit_and_Save_updates_the_line_and_Delete_shows_the_next_one()
        {
            using (TestDb db = new TestDb())
            {
                // RETRIEVE sent from UPDATE opens -002 for editing, with a Save button that posts
                // UPDATE.
                string edit = db.Page("ZZEventArgs", "RETRIEVE", "ZZEventStatus", "UPDATE", "Txt_VORDTLM_VO_DT", "V2026-0001-002");
                Assert.Equal("UPDATE", TestDb.Field(edit, "ZZVIEW_STATUS_CODE"));
                Assert.Contains("zz('UPDATE','VIEW',null)\">Save", edit);

                string[] fields = NewLine("2110", "120");
                // Index 15 is the ADDNEW event value in NewLine.
                fields[fields.Length - 5] = "UPDATE";
                // Index 11 is the sign's value, which becomes C.
                fields[10 + 1] = "C";
                // The key and serial 2 are appended so the save targets -002. Crediting 120 at
                // 1300 gives 156000, which replaces 130000 as the only credit, so the difference
                // is 130000 - 156000 = -26000.
                string saved = db.Page(fields.Concat(new[] { "Txt_VORDTLM_VO_DT", "V2026-0001-002", "Txt_VORDTLM_SERIAL_NO", "2" }).ToArray());
                Assert.Empty(TestDb.Messages(saved));
                Assert.Equal("156000.00", TestDb.Field(saved, "Txt_VARIABLE_CR_DET_AMT"));
                Assert.Equal("-26000.00", TestDb.Field(saved, "Txt_VARIABLE_DIFF_DET_AMT"));
                Assert.Equal("2110,156000", db.Value("SELECT ACC_CODE || ',' || VO_CR_DET_AMT FROM VORDTLM WHERE VO_DT = 'V2026-0001-002'"));

                // Deleting -001 shows the next remaining line, -002, which is then the only line
                // listed.
                string deleted = db.Page("ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW", "Txt_VORDTLM_VO_NO", TestDb.Voucher, "Txt_VORDTLM_VO_DT", "V2026-0001-001");
                Assert.Empty(TestDb.Messages(deleted));
                Assert.Equal("V2026-0001-002", TestDb.Field(deleted, "Txt_VORDTLM_VO_DT"));
                Assert.Equal(new[] { "V2026-0001-002*" }, TestDb.Listed(deleted));
                Assert.Equal("1", db.Value("SELECT COUNT(*) FROM VORDTLM"));
            }
        }

        [Fact]
        public void A_user_defined_event_keeps_the_line_and_moves_the_view_status()
        {
            using (TestDb db = new TestDb())
            {
                // An unrecognised USERDEF event produces no message, keeps the posted line and
                // returns the view status from UPDATE to VIEW.
                string page = db.Page("ZZEventArgs", "USERDEF:PRINT:SLIP", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_VORDTLM_VO_DT", "V2026-0001-002");
                Assert.Empty(TestDb.Messages(page));
                Assert.Equal("V2026-0001-002", TestDb.Field(page, "Txt_VORDTLM_VO_DT"));
                Assert.Equal("VIEW", TestDb.Field(page, "ZZVIEW_STATUS_CODE"));
            }
        }

        [Fact]
        public void Save_with_a_missing_field_a_refused_write_or_on_a_closed_voucher_shows_why_and_saves_nothing()
        {
            using (TestDb db = new TestDb())
            {
                // A blank account gives DataMiss and keeps the page in ADDNEW, so the entry can be
                // corrected.
                string missing = db.Page(NewLine("", "20"));
                Assert.Equal(new[] { "DataMiss [ACC_CODE]" }, TestDb.Messages(missing));
                Assert.Equal("ADDNEW", TestDb.Field(missing, "ZZVIEW_STATUS_CODE"));

                // The trigger makes every insert abort. Its SQLite error text becomes the page's
                // single message and the page stays in ADDNEW.
                db.Exec("CREATE TRIGGER REFUSE BEFORE INSERT ON VORDTLM BEGIN SELECT RAISE(ABORT, 'write refused'); END");
                string refused = db.Page(NewLine("1110", "20"));
                Assert.Contains("write refused", TestDb.Messages(refused).Single());
                Assert.Equal("ADDNEW", TestDb.Field(refused, "ZZVIEW_STATUS_CODE"));

                db.Exec("UPDATE VORHDTM SET ODTP_STATUS = 'CLOSED'");
                // A closed voucher is reported with its status as the reference.
                Assert.Equal(new[] { "StatusClosed [ODTP_STATUS] CLOSED" }, TestDb.Messages(db.Page(NewLine("1110", "20"))));
                Assert.Equal("2", db.Value("SELECT COUNT(*) FROM VORDTLM"));
                // ZZHDKEY's LAST_NO is still 2, so none of the three refused saves advanced the
                // line counter.
                Assert.Equal("2", db.Value("SELECT LAST_NO FROM ZZHDKEY"));
            }
        }

        [Fact]
        public void Custom_fields_render_by_their_type_and_security_captions_need_the_right()
        {
            using (TestDb db = new TestDb())
            {
                // ZZCDF defines two custom fields for the screen: QTY of type N and PAID of type
                // L.
                db.Exec("INSERT INTO ZZCDF VALUES ('UID02204B', 'QTY', 'N', 'Quantity', '', 10, 2, 'ADDNEW,UPDATE', 'Y', 140000),"
                    + " ('UID02204B', 'PAID', 'L', 'Paid', '', 1, 0, 'ADDNEW,UPDATE', 'Y', 141000)");
                string page = db.Page();
                // Type N renders as a number input and type L as a checkbox whose checked value is
                // Y.
                Assert.Matches("<input type=\"number\" step=\"any\" name=\"Txt_CDF_QTY\"", page);
                Assert.Matches("<input type=\"checkbox\" value=\"Y\" name=\"Txt_CDF_PAID\"", page);
                Assert.Contains("lbl_USECURITY_CODE1", page);

                // The security caption is rendered only while ZZDOCSRIGHT holds the SECURITY_CODE
                // right.
                db.Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
                Assert.DoesNotContain("lbl_USECURITY_CODE1", db.Page());
            }
        }
    }
}
