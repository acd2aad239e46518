/*
 * Keeps a local SQLite store of system log lines and payment records. Writers share one static
 * connection, and a reader-writer lock, always entered in write mode, keeps them one at a time.
 * The static constructor creates the log table and starts a timer that checkpoints the WAL, purges
 * rows older than 15 days and switches logging off when the drive has under 1 GiB free. Insert,
 * update, report, clear and vacuum methods use the shared connection under the lock. Lookup and
 * list methods open their own connection without the lock. Once StopLogging is set, the three
 * writing methods return without writing, and nothing here resets it.
 */
using RENVILIN.Data.Settings.PayConfig.Database;
using RENVILIN.Data.Source;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;

namespace RENVILIN.Data.Settings.PayConfig.LogUtility
{
    /// <summary>
    /// Everything is static, so the store is set up by the static constructor on first use of any
    /// member, and every caller shares the same connection and timer.
    /// </summary>
    public static class Log
    {

        #region 日志类初始化定义
        /// <summary>
        /// Shared by every method that takes paylock; the query methods deliberately shadow it with
        /// a local connection instead.
        /// </summary>
        private static Sqlite conn;
        /// <summary>
        /// Held so the timer callback can disable itself through Change.
        /// </summary>
        private static Timer loopTask;
        /// <summary>
        /// Only read, never changed in this class, so the periodic purge always runs when its date
        /// check passes.
        /// </summary>
        private static bool AutoClear = true;
        /// <summary>
        /// Set only by the timer's disk check; once true it stays true for the life of the process.
        /// </summary>
        private static bool StopLogging = false;
        private static ReaderWriterLockSlim scriptLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Lower bound for the periodic purge; it is never reassigned, so every run deletes from
        /// 1980 onward.
        /// </summary>
        private static DateTime clear_start_date = DateTime.Parse("1980-01-01");
        private static DateTime clear_expire_date = DateTime.Now.Date.AddDays(-15);//默认清除15天前的日志
        /// <summary>
        /// Every use in this class is a write lock, so it acts as a plain mutex around the shared
        /// connection and its pending CommandText and parameters.
        /// </summary>
        private static ReaderWriterLockSlim paylock = new ReaderWriterLockSlim();
        static Log()
        {
            VersionManager.Init();
            conn = databases.ConnectSqlite();
            // Only the log table is created here; pay_record must already exist or the purge,
            // insert and lookup statements fail.
            conn.CommandText = "create table if not exists log(flow_no  char(16) primary key, oper_time datetime, message varchar(2048))";
            conn.ExecuteNonQuery();
            // Due time 0 fires the first run right away on a thread-pool thread; the period of
            // 60,000,000 ms repeats it about every 16.7 hours.
            loopTask = new Timer((state) =>
            {
                paylock.EnterWriteLock();
                try
                {
                    // Recomputed on each run so the 15-day window moves with the calendar instead
                    // of staying at the static initializer's date.
                    clear_expire_date = DateTime.Now.Date.AddDays(-15);
                    // Folds the write-ahead log back into the database file and truncates it,
                    // keeping the WAL from growing between runs.
                    conn.CommandText = "PRAGMA wal_checkpoint(truncate);";
                    conn.ExecuteNonQuery();
                    conn.BeginTransaction();
                    if (AutoClear)
                    {
                        // With the fixed 1980 start, the span is far above 20 days for any current
                        // date, so in practice this check always passes.
                        if ((clear_expire_date - clear_start_date).TotalDays > 20)//清除起始日期到15天之前的日期超过20天;
                        {
                            // Both bounds are exclusive, so a row whose begin_time equals either
                            // bound exactly is kept.
                            conn.CommandText = "delete from pay_record where begin_time > @start_time and begin_time < @end_time";
                            conn.addParameter("@start_time", clear_start_date.ToString("yyyy-MM-dd HH:mm:ss"));
                            conn.addParameter("@end_time", clear_expire_date.ToString("yyyy-MM-dd HH:mm:ss"));
                            conn.ExecuteNonQuery();
                            // Runs in the same transaction as the pay_record delete, so both
                            // tables are purged together or not at all.
                            conn.CommandText = "delete from log where oper_time > @start_time and oper_time < @end_time";
                            conn.addParameter("@start_time", clear_start_date.ToString("yyyy-MM-dd HH:mm:ss"));
                            conn.addParameter("@end_time", clear_expire_date.ToString("yyyy-MM-dd HH:mm:ss"));
                            conn.ExecuteNonQuery();
                        }
                    }

                    conn.CommitTransaction();
                    //检查磁盘空间
                    DriveInfo d = new DriveInfo(AppDomain.CurrentDomain.BaseDirectory.Substring(0, 3));
                    // 1024 * 1024 * 1024 = 1,073,741,824 bytes; the drive is taken from the first
                    // three characters of the base directory, such as a drive root like C:\.
                    if (d.TotalFreeSpace < 1024 * 1024 * 1024)
                    {
                        StopLogging = true;
                    }
                    if (StopLogging)
                    {
                        // Change(-1, -1) stops any further callbacks, since there is no point
                        // purging once writes are turned off.
                        loopTask.Change(-1, -1);
                    }
                }
                finally
                {
                    paylock.ExitWriteLock();
                }
            }, null, 0, 60000000);

        }


        #endregion
        #region 系统日志



        /// <summary>
        /// 根据系统日志生成一个新的系统报告单
        /// 记录可执行文件运行日志
        /// </summary>
        /// <param name="message"></param>
        public static void WriteSysReport(string message)
        {
            // Silently drops the message once disk space ran low, without taking the lock.
            if (StopLogging) return;
            paylock.EnterWriteLock();
            try
            {
                // The "SL" number is generated on the shared connection inside the lock, so two
                // callers cannot interleave on it.
                string sheet_no = SheetUtility.GetSheetNo(conn, "SL");
                conn.BeginTransaction();
                // Time is taken from SQLite in local time, not from the caller; replace overwrites
                // any existing row that has the same flow_no primary key.
                conn.CommandText = "replace into log(flow_no, oper_time, message) values(@flow_no, datetime('now', 'localtime'), @message)";
                conn.addParameter("@flow_no", sheet_no);
                conn.addParameter("@message", message);
                conn.ExecuteNonQuery();
                conn.CommitTransaction();
            }
            catch
            {
                // Undoes the partial write and rethrows, so callers see the original exception.
                conn.RollbackTransaction();
                throw;
            }
            finally
            {
                paylock.ExitWriteLock();
            }
        }
        #endregion

        #region 支付报告
        /// <summary>
        /// 插入支付报告
        /// </summary>
        /// <param name="report"></param>
        public static void InsertPayReport(PayReport report)
        {
            if (StopLogging) return;
            // These checks run before the lock is taken, so an invalid report throws without
            // touching the connection.
            if (string.IsNullOrEmpty(report.out_sheet_no)) throw new Exception("店铺单据号不能为空");
            if (string.IsNullOrEmpty(report.pay_way)) throw new Exception("支付方式不能为空");
            paylock.EnterWriteLock();
            try
            {
                StringBuilder fields = new StringBuilder();
                StringBuilder values = new StringBuilder();
                var fieldValues = new Dictionary<string, string>();
                // Only non-empty values become columns. For example, out_sheet_no "A1", pay_way
                // "wx" and an empty amount give "insert into pay_record(out_sheet_no,pay_way)
                // values(@out_sheet_no,@pay_way)".
                foreach (var kv in report.Dictionary())
                {
                    if (!string.IsNullOrEmpty(kv.Value))
                    {
                        fieldValues.Add(kv.Key, kv.Value);
                        fields.Append(kv.Key + ",");
                        values.Append("@" + kv.Key + ",");
                    }
                }
                // Drops the trailing comma left by the loop from both lists.
                fields.Length--;
                values.Length--;
                conn.BeginTransaction();
                // Column names are spliced into the SQL text from the dictionary keys; only the
                // values go through parameters.
                conn.CommandText = $"insert into pay_record({fields}) values({values})";
                foreach (var kv in fieldValues)
                {
                    conn.addParameter("@" + kv.Key, kv.Value);
                }
                conn.ExecuteNonQuery();
                conn.CommitTransaction();
            }
            catch
            {
                conn.RollbackTransaction();
                throw;
            }
            finally
            {
                paylock.ExitWriteLock();
            }

        }

        /// <summary>
        /// 根据单据号、店铺单据号或外部交易号获取支付报告信息
        /// </summary>
        /// <returns></returns>
        public static PayReport GetPaySheetChannel(string sheet_no, string out_sheet_no, string out_transaction_id)
        {
            PayReport res = null;
            // A private connection, so lookups neither wait on paylock nor disturb the shared
            // connection's command state.
            using (Sqlite conn = databases.ConnectSqlite())
            {
                // Key priority is sheet_no, then out_sheet_no, then out_transaction_id; if all
                // three are empty, the last query runs with an empty value.
                if (string.IsNullOrEmpty(sheet_no))
                {
                    if (string.IsNullOrEmpty(out_sheet_no))
                    {
                        conn.CommandText = "select * from pay_record where out_transaction_id = @value";
                        conn.addParameter("@value", out_transaction_id);
                    }
                    else
                    {
                        conn.CommandText = "select * from pay_record where out_sheet_no = @value";
                        conn.addParameter("@value", out_sheet_no);
                    }
                }
                else
                {
                    conn.CommandText = "select * from pay_record where sheet_no = @value";
                    conn.addParameter("@value", sheet_no);
                }

                using (DbDataReader reader = conn.ExecuteReader())
                {
                    // Only the first matching row is read; any further matches are ignored.
                    if (reader.Read())
                    {
                        res = new PayReport()
                        {
                            out_sheet_no = reader.GetReaderString("out_sheet_no"),
                            sheet_no = reader.GetReaderString("sheet_no"),
                            channel = reader.GetReaderString("channel"),
                            ali_buyer_id = reader.GetReaderString("ali_buyer_id"),
                            ali_open_id = reader.GetReaderString("ali_open_id"),
                            amount = reader.GetReaderString("amount"),
                            auth_code = reader.GetReaderString("auth_code"),
                            begin_time = reader.GetReaderString("begin_time"),
                            cashier_no = reader.GetReaderString("cashier_no"),
                            end_time = reader.GetReaderString("end_time"),
                            msg = reader.GetReaderString("msg"),
                            out_transaction_id = reader.GetReaderString("out_transaction_id"),
                            pay_way = reader.GetReaderString("pay_way"),
                            remote_ip = reader.GetReaderString("remote_ip"),
                            source_sheet = reader.GetReaderString("source_sheet"),
                            state = reader.GetReaderString("state"),
                            terminalID = reader.GetReaderString("terminalID"),
                            wx_open_id = reader.GetReaderString("wx_open_id"),
                        };
                    }
                    else
                    {
                        // A missing record is an error here, so callers never receive null from
                        // this method.
                        throw new Exception("不存在单据号:sheet_no:" + sheet_no + ",out_sheet_no:" + out_sheet_no + ",out_transaction_id:" + out_transaction_id + "的支付记录");
                    }
                }
            }
            return res;
        }

        public static JObject GetTransactionChannel(string out_sheet_no, string out_transaction_no = null, string sheet_no = null)
        {
            // Unlike GetPaySheetChannel, this method rejects the all-empty case up front.
            if (string.IsNullOrEmpty(out_sheet_no) && string.IsNullOrEmpty(out_transaction_no) && string.IsNullOrEmpty(sheet_no))
            {
                throw new ArgumentNullException("参数不能全部为空");
            }
            using (Sqlite conn = databases.ConnectSqlite())
            {
                // Key priority here is out_sheet_no, then out_transaction_no, then sheet_no, which
                // is the reverse of GetPaySheetChannel's order.
                if (string.IsNullOrEmpty(out_sheet_no))
                {
                    if (string.IsNullOrEmpty(out_transaction_no))
                    {
                        conn.CommandText = "select channel from pay_record where sheet_no = @sheet_no";
                        conn.addParameter("@sheet_no", sheet_no);
                    }
                    else
                    {
                        conn.CommandText = "select channel from pay_record where out_transaction_id = @out_transaction_no";
                        conn.addParameter("@out_transaction_no", out_transaction_no);
                    }
                }
                else
                {
                    conn.CommandText = "select channel from pay_record where out_sheet_no = @out_sheet_no";
                    conn.addParameter("@out_sheet_no", out_sheet_no);
                }
                // ExecuteScalar yields the first column of the first row; a missing row or a null
                // channel both become null and are treated alike below.
                string channel = conn.ExecuteScalar()?.ToString();
                if (string.IsNullOrEmpty(channel))
                {
                    throw new Exception("不存在单据号:" + out_sheet_no + "的交易记录");
                }
                // "UnKnow" is a stored marker for a payment whose channel was never recorded, so
                // it is rejected before JSON parsing.
                if (channel == "UnKnow")
                {
                    throw new Exception("没有记录付款记录的通道信息");
                }
                // The stored channel text must be a JSON object; anything else makes JObject.Parse
                // throw.
                return JObject.Parse(channel);
            }
        }

        /// <summary>
        /// 修改支付记录的文档数据,使用店铺单据号来进行修改
        /// </summary>
        /// <param name="report"></param>
        public static void UpdatePayReport(PayReport report)
        {
            if (StopLogging) return;
            paylock.EnterWriteLock();
            try
            {
                // Checked inside the try, so the lock is still released by finally when this
                // throws.
                if (string.IsNullOrEmpty(report.out_sheet_no)) throw new Exception("店铺单据号不能为空");
                StringBuilder builder = new StringBuilder();
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (var kv in report.Dictionary())
                {
                    if (!string.IsNullOrEmpty(kv.Value))
                    {
                        // For out_sheet_no "A1" and state "paid", this builds "out_sheet_no =
                        // @out_sheet_no,state = @state".
                        builder.Append($"{kv.Key} = @{kv.Key},");
                        dic.Add(kv.Key, kv.Value);
                    }
                }
                builder.Length--;
                // @out_sheet_no in the WHERE clause is bound only by the loop below, so the update
                // depends on report.Dictionary() yielding an out_sheet_no entry.
                conn.CommandText = $"update pay_record set {builder} where out_sheet_no = @out_sheet_no";
                foreach (var kv in dic)
                {
                    conn.addParameter("@" + kv.Key, kv.Value);
                }
                // There is no transaction, and the affected-row count is ignored, so an unknown
                // out_sheet_no updates nothing and raises no error.
                conn.ExecuteNonQuery();
            }
            finally
            {
                paylock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Not gated by StopLogging. The lock keeps it from running while another method holds a
        /// transaction on the shared connection, which SQLite's VACUUM cannot run inside.
        /// </summary>
        public static void Vacumm()
        {
            paylock.EnterWriteLock();
            try
            {
                conn.CommandText = "vacuum";
                conn.ExecuteNonQuery();
            }
            finally
            {
                paylock.ExitWriteLock();
            }
        }
        #endregion
        #region 联合查询
        /// <summary>
        /// 查询时间段内的支付报告
        /// </summary>
        /// <param name="start_time"></param>
        /// <param name="end_time"></param>
        /// <returns></returns>
        public static JArray ListPayReport(DateTime start_time, DateTime end_time)
        {
            using (Sqlite conn = databases.ConnectSqlite())
            {
                // Both ends are exclusive, and the bounds are passed as "yyyy-MM-dd HH:mm:ss"
                // text.
                conn.CommandText = "select * from pay_record where begin_time > @start_time and begin_time < @expire_time";
                conn.addParameter("@start_time", start_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.addParameter("@expire_time", end_time.ToString("yyyy-MM-dd HH:mm:ss"));
                using (DbDataReader reader = conn.ExecuteReader())
                {
                    JArray res = new JArray();
                    while (reader.Read())
                    {
                        JObject row = new JObject();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Each row becomes an object keyed by column name, with every value
                            // read back as a string.
                            row.Add(reader.GetName(i), reader.GetReaderString(i));
                        }
                        res.Add(row);
                    }
                    return res;
                }
            }
        }

        public static void ClearSystemLog(DateTime start_time, DateTime end_time)
        {
            paylock.EnterWriteLock();
            try
            {
                // A single statement without an explicit transaction, run under the lock on the
                // shared connection.
                conn.CommandText = "delete from log where oper_time > @start_time and oper_time < @end_time";
                conn.addParameter("@start_time", start_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.addParameter("@end_time", end_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.ExecuteNonQuery();
            }
            finally
            {
                paylock.ExitWriteLock();
            }

        }

        public static void ClearPayLog(DateTime start_time, DateTime end_time)
        {
            paylock.EnterWriteLock();
            try
            {
                // Unlike ClearSystemLog, this delete is wrapped in a transaction that is rolled
                // back and rethrown on failure.
                conn.BeginTransaction();
                conn.CommandText = "delete from pay_record where begin_time > @start_time and begin_time < @end_time";
                conn.addParameter("@start_time", start_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.addParameter("@end_time", end_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.ExecuteNonQuery();
                conn.CommitTransaction();
            }
            catch
            {
                conn.RollbackTransaction();
                throw;
            }
            finally
            {
                paylock.ExitWriteLock();
            }

        }

        public static JArray ListSysteReport(DateTime start_time, DateTime end_time)
        {
            using (Sqlite conn = databases.ConnectSqlite())
            {
                // The columns are selected in a fixed order so the reader can address them by
                // ordinal 0 to 2 below.
                conn.CommandText = "select flow_no, oper_time, message from log where oper_time > @start_time and oper_time < @expire_time";
                conn.addParameter("@start_time", start_time.ToString("yyyy-MM-dd HH:mm:ss"));
                conn.addParameter("@expire_time", end_time.ToString("yyyy-MM-dd HH:mm:ss"));
                using (DbDataReader reader = conn.ExecuteReader())
                {
                    JArray res = new JArray();
                    while (reader.Read())
                    {

                        res.Add(new JObject() {
                        { "flow_no",reader.GetReaderString(0) },
                        { "oper_time",reader.GetReaderString(1) },
                        { "message",reader.GetReaderString(2) },
                        });
                    }
                    return res;
                }

            }

        }
        #endregion
    }
}
