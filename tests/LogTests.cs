/*
 * Exercises the payment and system logs against the module's single SQLite file: schema creation
 * and upgrade through VersionManager.Init, flow numbering, lookup, update, listing, clearing and
 * the timed tidy pass. Rows from earlier runs stay in the file, so each test seeds its own rows
 * under fresh GUID keys and checks only those.
 */
using Newtonsoft.Json.Linq;
using RENVILIN.Data.Settings.PayConfig.Database;
using RENVILIN.Data.Settings.PayConfig.LogUtility;
using RENVILIN.Data.Source;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

// Every test shares the module's one database file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENVILIN.Data.Settings.PayConfig.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Fresh GUID keys keep each payment apart from rows other tests left behind, and
        /// begin_time decides which listing and clearing ranges it falls in.
        /// </summary>
        internal static PayReport Payment(string begin_time, string channel = null) => new PayReport
        {
            out_sheet_no = Guid.NewGuid().ToString("N"),
            sheet_no = Guid.NewGuid().ToString("N"),
            out_transaction_id = Guid.NewGuid().ToString("N"),
            pay_way = "WX",
            amount = "100",
            channel = channel,
            begin_time = begin_time,
        };

        /// <summary>
        /// Matches the begin_time text layout, so a payment stamped with it falls within a range of
        /// a minute either side of now.
        /// </summary>
        internal static string Now => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        [Fact]
        public void NewAndOldDatabasesReachTheCurrentVersion()
        {
            using (var conn = databases.ConnectSqlite())
            {
                conn.CommandText = "drop table if exists sys_option; drop table if exists sys_sheet_no; drop table if exists pay_record;";
                conn.ExecuteNonQuery();
            }
            VersionManager.Init();
            using (var conn = databases.ConnectSqlite())
            {
                Assert.Equal("1.0.0.3", conn.ExecuteScalar("select system_value from sys_option where system_id = 'database_version'"));
                // count(channel) fails if the column is missing, so a 0 proves the new schema;
                // SQLite returns integers as long, hence 0L.
                Assert.Equal(0L, conn.ExecuteScalar("select count(channel) from pay_record"));
                Assert.Equal("系统日志", conn.ExecuteScalar("select sheet_name from sys_sheet_no where sheet_id = 'SL'"));

                // Back to a 1.0.0.2 database holding one payment.
                conn.CommandText = "drop table pay_record; update sys_option set system_value = '1.0.0.2'; create table _pay_record(leftover);" + Properties.Resources.initDatabase;
                conn.ExecuteNonQuery();
                conn.CommandText = "insert into pay_record(out_sheet_no, pay_way, begin_time) values(@no, 'WX', @time)";
                conn.addParameter("@no", "old-payment");
                conn.addParameter("@time", Now);
                conn.ExecuteNonQuery();
            }
            // A leftover table stops the upgrade, which then leaves the old payments as they were.
            VersionManager.Init();
            using (var conn = databases.ConnectSqlite())
            {
                // Both the version and the old row are unchanged, which shows the blocked upgrade
                // altered neither.
                Assert.Equal("1.0.0.2", conn.ExecuteScalar("select system_value from sys_option where system_id = 'database_version'"));
                Assert.Equal(1L, conn.ExecuteScalar("select count(*) from pay_record where out_sheet_no = 'old-payment'"));
                conn.CommandText = "drop table _pay_record";
                conn.ExecuteNonQuery();
            }
            VersionManager.Init();
            // A payment saved before the channel column existed now reads back with channel
            // UnKnow.
            Assert.Equal("UnKnow", Log.GetPaySheetChannel(null, "old-payment", null).channel);
            using (var conn = databases.ConnectSqlite())
                Assert.Equal("1.0.0.3", conn.ExecuteScalar("select system_value from sys_option where system_id = 'database_version'"));
        }

        [Fact]
        public void SystemLogEntriesGetConsecutiveFlowNumbers()
        {
            // A minute either side allows for the clock moving during the writes, while the GUID
            // messages pick out only these two entries.
            var start = DateTime.Now.AddMinutes(-1);
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            Log.WriteSysReport(first);
            Log.WriteSysReport(second);

            var entries = Log.ListSysteReport(start, DateTime.Now.AddMinutes(1));
            var numbers = new[] { first, second }
                .Select(message => entries.Single(entry => (string)entry["message"] == message))
                .Select(entry => (string)entry["flow_no"]).ToArray();
            Assert.All(numbers, no => Assert.Matches("^SL" + DateTime.Now.ToString("yyyyMMdd") + "[0-9]{8}$", no));
            // Substring(10) drops SL and the eight date digits, leaving the counter; entries
            // written back to back differ by one, as 00000041 then 00000042.
            Assert.Equal(long.Parse(numbers[0].Substring(10)) + 1, long.Parse(numbers[1].Substring(10)));
        }

        [Fact]
        public void PaymentsAreFoundUpdatedAndListed()
        {
            // Only this payment has a channel, stored as JSON text; the other is dated decades
            // back and must stay out of the listing.
            var report = Payment(Now, "{\"name\":\"wx\"}");
            var outside = Payment("2001-01-01 12:00:00");
            Log.InsertPayReport(report);
            Log.InsertPayReport(outside);

            Assert.Equal(report.out_sheet_no, Log.GetPaySheetChannel(report.sheet_no, null, null).out_sheet_no);
            Assert.Equal(report.sheet_no, Log.GetPaySheetChannel(null, report.out_sheet_no, null).sheet_no);
            Assert.Equal(report.out_sheet_no, Log.GetPaySheetChannel(null, null, report.out_transaction_id).out_sheet_no);

            // Only the key and the state are sent, yet the amount and begin_time must survive, so
            // null fields leave stored values alone.
            Log.UpdatePayReport(new PayReport { out_sheet_no = report.out_sheet_no, state = "SUCCESS" });
            var stored = Log.GetPaySheetChannel(null, report.out_sheet_no, null);
            Assert.Equal("SUCCESS", stored.state);
            Assert.Equal("100", stored.amount);
            Assert.Equal(report.begin_time, stored.begin_time);

            // The channel JSON comes back parsed; the three parameters take out_sheet_no,
            // out_transaction_id and sheet_no, in that order.
            Assert.Equal("wx", (string)Log.GetTransactionChannel(report.out_sheet_no)["name"]);
            Assert.Equal("wx", (string)Log.GetTransactionChannel(null, report.out_transaction_id)["name"]);
            Assert.Equal("wx", (string)Log.GetTransactionChannel(null, null, report.sheet_no)["name"]);

            var listed = Log.ListPayReport(DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1)).Select(row => (string)row["out_sheet_no"]).ToList();
            Assert.Contains(report.out_sheet_no, listed);
            Assert.DoesNotContain(outside.out_sheet_no, listed);
        }

        [Fact]
        public void ClearingRemovesOnlyTheRange()
        {
            // Counted from midnight today: inside is noon three days back, within the cleared
            // range from day -3 to day -2; outside is noon yesterday; expired is sixteen days
            // back, past the 15-day limit of the tidy pass.
            DateTime day = DateTime.Now.Date;
            var inside = Payment(day.AddDays(-3).AddHours(12).ToString("yyyy-MM-dd HH:mm:ss"));
            var outside = Payment(day.AddDays(-1).AddHours(12).ToString("yyyy-MM-dd HH:mm:ss"));
            var expired = Payment(day.AddDays(-16).ToString("yyyy-MM-dd HH:mm:ss"));
            Log.InsertPayReport(inside);
            Log.InsertPayReport(outside);
            Log.InsertPayReport(expired);
            var message = Guid.NewGuid().ToString();
            Log.WriteSysReport(message);
            DateTime start = DateTime.Now.AddMinutes(-1), end = DateTime.Now.AddMinutes(1);

            // Clearing that older range must leave today's system entry in place.
            Log.ClearPayLog(day.AddDays(-3), day.AddDays(-2));
            Log.ClearSystemLog(day.AddDays(-3), day.AddDays(-2));
            Assert.Throws<Exception>(() => Log.GetPaySheetChannel(null, inside.out_sheet_no, null));
            Assert.Equal(outside.sheet_no, Log.GetPaySheetChannel(null, outside.out_sheet_no, null).sheet_no);
            Assert.Contains(Log.ListSysteReport(start, end), entry => (string)entry["message"] == message);

            Log.ClearSystemLog(start, end);
            Assert.DoesNotContain(Log.ListSysteReport(start, end), entry => (string)entry["message"] == message);
            Log.Vacumm();

            // The tidy pass removes what is older than 15 days and keeps the rest.
            ((Timer)typeof(Log).GetField("loopTask", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Change(0, 60000000);
            // The private loopTask timer was just set to fire at once and next after 60,000,000
            // ms, about 16.7 hours; it runs on a pool thread, so the test polls for up to five
            // seconds until the expired row is gone.
            Assert.True(SpinWait.SpinUntil(() => !Log.ListPayReport(day.AddDays(-17), day).Any(row => (string)row["out_sheet_no"] == expired.out_sheet_no), 5000));
            Assert.Equal(outside.sheet_no, Log.GetPaySheetChannel(null, outside.out_sheet_no, null).sheet_no);
        }

        [Fact]
        public void BadInputAndMissingRecordsThrow()
        {
            // Assert.Throws demands exactly Exception, not a subclass, for a missing out_sheet_no
            // or pay_way.
            Assert.Throws<Exception>(() => Log.InsertPayReport(new PayReport { pay_way = "WX" }));
            Assert.Throws<Exception>(() => Log.InsertPayReport(new PayReport { out_sheet_no = "no-pay-way" }));
            Assert.Throws<Exception>(() => Log.UpdatePayReport(new PayReport { state = "SUCCESS" }));
            Assert.Throws<Exception>(() => Log.GetPaySheetChannel(null, "missing", null));
            Assert.Throws<Exception>(() => Log.GetTransactionChannel("missing"));
            // With no key at all, the call throws ArgumentNullException instead.
            Assert.Throws<ArgumentNullException>(() => Log.GetTransactionChannel(null));

            var unknown = Payment(Now);
            Log.InsertPayReport(unknown);
            // The payment exists but has no channel, so the call fails with the message checked
            // next.
            var e = Assert.Throws<Exception>(() => Log.GetTransactionChannel(unknown.out_sheet_no));
            Assert.Equal("没有记录付款记录的通道信息", e.Message);

            // A payment recorded twice is refused, and the next one is still saved.
            Assert.ThrowsAny<Exception>(() => Log.InsertPayReport(unknown));
            // ThrowsAny accepted any exception for the duplicate; saving this next payment shows
            // that the refusal left Log usable.
            var next = Payment(Now);
            Log.InsertPayReport(next);
            Assert.Equal(next.sheet_no, Log.GetPaySheetChannel(null, next.out_sheet_no, null).sheet_no);
        }
    }
}
