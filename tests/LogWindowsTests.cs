/*
 * Drives the log window: seeds today's payment and system entry plus one payment from yesterday,
 * clicks Search and checks the grids' rows and cells, then empties the grids with InitDataView and
 * deletes today's records with ClearLog.
 */
using RENVILIN.Data.Settings.PayConfig.LogUtility;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RENVILIN.Data.Settings.PayConfig.Tests
{
    public class LogWindowsTests
    {
        [Fact]
        public void SearchFillsTheGridsAndClearEmptiesThem()
        {
            DateTime today = DateTime.Now.Date, tomorrow = today.AddDays(1);
            // Emptying today first leaves only this test's rows in today's range, so the
            // single-row checks hold on a reused file.
            Log.ClearPayLog(today, tomorrow);
            Log.ClearSystemLog(today, tomorrow);
            var inside = LogTests.Payment(LogTests.Now);
            // An hour before midnight falls on yesterday, outside the range that Search shows.
            var outside = LogTests.Payment(today.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            Log.InsertPayReport(inside);
            Log.InsertPayReport(outside);
            var message = Guid.NewGuid().ToString();
            Log.WriteSysReport(message);

            using (var window = new LogWindows())
            {
                // PerformClick raises Click only on a selectable button, which needs a shown form;
                // Find with true searches nested containers.
                window.Show();
                var pay = (DataGridView)window.Controls.Find("PayDataGridView", true)[0];
                var log = (DataGridView)window.Controls.Find("LogDataGridView", true)[0];
                var search = (Button)window.Controls.Find("Search", true)[0];

                search.PerformClick();
                Assert.Single(pay.Rows);
                // Cell 0 is a row number counting from 1, cells 1 to 3 are the three keys, and
                // cell 15 is the pay_way.
                Assert.Equal(new[] { "1", inside.out_sheet_no, inside.sheet_no, inside.out_transaction_id },
                    new[] { 0, 1, 2, 3 }.Select(i => pay.Rows[0].Cells[i].Value.ToString()));
                Assert.Equal("WX", pay.Rows[0].Cells[15].Value.ToString());
                Assert.Single(log.Rows);
                Assert.Equal("1", log.Rows[0].Cells[0].Value.ToString());
                Assert.StartsWith("SL", log.Rows[0].Cells[1].Value.ToString());
                Assert.Equal(message, log.Rows[0].Cells[3].Value.ToString());

                window.InitDataView();
                Assert.Empty(pay.Rows);
                Assert.Empty(log.Rows);
                search.PerformClick();
                Assert.Single(log.Rows);

                ((Button)window.Controls.Find("ClearLog", true)[0]).PerformClick();
                Assert.Empty(pay.Rows);
                Assert.Empty(log.Rows);
            }
            // ClearLog deleted today's rows from the file, yet yesterday's payment remains.
            Assert.Empty(Log.ListPayReport(today, tomorrow));
            Assert.Empty(Log.ListSysteReport(today, tomorrow));
            Assert.Equal(outside.sheet_no, Log.GetPaySheetChannel(null, outside.out_sheet_no, null).sheet_no);
        }
    }
}
