/*
 * Brings the local SQLite schema up to the version held in databaseVersion. Init first runs the
 * embedded initDatabase script so the tables exist, then reads database_version from sys_option.
 * It calls Upgrade only when that stored version is lower. Upgrade runs its statements in one
 * transaction and writes the new version as its last statement, so the stored version moves only
 * when every earlier statement has succeeded.
 */
using RENVILIN.Data.Source;
using System;
using System.IO;
using System.Linq;

namespace RENVILIN.Data.Settings.PayConfig.Database
{
    static class VersionManager
    {
        /// <summary>
        /// 数据库结构字典版本
        /// </summary>
        const string databaseVersion = "1.0.0.3";
        public static void Init()
        {
            using (var conn = databases.ConnectSqlite())
            {
                lock (conn)
                {
                    //先要保证所有数据表存在。
                    var script = Properties.Resources.initDatabase;
                    // The whole embedded script runs as one command. It must come before the
                    // version query, which reads sys_option.
                    conn.CommandText = script;
                    conn.ExecuteNonQuery();

                    //比较数据库版本，确定是否要升级的
                    Version dbVersion = Version.Parse(conn.ExecuteScalar("select system_value from sys_option where system_id = 'database_version'")?.ToString());

                    if (Version.Parse(databaseVersion) > dbVersion)
                        //需要升级，开始进行升级操作.
                        Upgrade(conn);
                }
            }
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public static void Upgrade(Sqlite conn)
        {
            // pay_record is rebuilt rather than altered: a new table with the channel column is
            // created, the existing rows are copied with channel set to 'UnKnow', the old table is
            // dropped and the new one renamed. INSERT OR IGNORE stops the SL row from being added
            // twice.
            var sqls = new string[]
            {
                //添加渠道字段。
                "CREATE TABLE [_pay_record] ([out_sheet_no] CHAR(32) primary key, [sheet_no] VARCHAR(32), [out_transaction_id] CHAR(32), [state] VARCHAR(16),   [remote_ip] VARCHAR(32),   [terminalID] VARCHAR(16),   [wx_open_id] VARCHAR(64),   [ali_open_id] VARCHAR(64),   [ali_buyer_id] VARCHAR(64),   [amount] INT,   [begin_time] DATETIME,   [end_time] DATETIME,   [auth_code] VARCHAR(32),   [cashier_no] VARCHAR(12),   [pay_way] varchar(4) NOT NULL,   [channel] varchar(200) NOT NULL DEFAULT('UnKnow'),  [source_sheet] VARCHAR(32),   [msg] VARCHAR(512));",
                "insert into _pay_record select [out_sheet_no], [sheet_no], [out_transaction_id], [state],   [remote_ip],   [terminalID] ,   [wx_open_id],   [ali_open_id],   [ali_buyer_id],   [amount],   [begin_time],   [end_time],   [auth_code], [cashier_no],   [pay_way],   'UnKnow',  [source_sheet],   [msg] from pay_record",
                "drop table pay_record",
                "alter table _pay_record rename to pay_record",
                //1.0.0.3 新增系统日志
                "INSERT OR IGNORE INTO sys_sheet_no values('SL', '系统日志', '0', date('now'), '');",
                "update sys_option set system_value = '1.0.0.3' where system_id = 'database_version';",
            };

            conn.BeginTransaction();
            foreach (var item in sqls)
            {
                try
                {
                    conn.CommandText = item;
                    conn.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // The failing statement and its error are appended to upgradeDataBase.txt in
                    // the working directory. The transaction is then rolled back and the method
                    // returns without rethrowing, so Init finishes at the old version and the
                    // upgrade runs again on the next Init.
                    File.AppendAllText("upgradeDataBase.txt", $"升级数据库到1.0.0.3发生异常:{e.Message},{e.InnerException?.Message},脚本:{item}{Environment.NewLine}");
                    conn.RollbackTransaction();
                    return;
                }
            }
            conn.CommitTransaction();
        }
    }
}
