/*
 * Issues document numbers of the form sheet_id, then the current date as yyyyMMdd, then an
 * eight-digit counter. The counter for each sheet_id is kept in the sys_sheet_no table. GetSheetNo
 * locks the connection object and runs the read and the update in one transaction, so callers that
 * share that connection get consecutive numbers.
 */
using RENVILIN.Data.Source;
using System;
using System.Data;
using System.Linq;

namespace RENVILIN.Data.Settings.PayConfig.Database
{
    static class SheetUtility
    {
        public static string GetSheetNo(Sqlite conn, string sheet_id)
        {
            lock (conn)
            {
                try
                {
                    // The select and the update below belong to this one transaction. An exception
                    // in either one is rolled back and rethrown to the caller.
                    conn.BeginTransaction();
                    conn.CommandText = "select sheet_value, oper_date from sys_sheet_no where sheet_id  = @sheet_id";
                    conn.addParameter("@sheet_id", sheet_id, DbType.String, ParameterDirection.Input, -1, -1);
                    Int32 no = 0;
                    //用DataReader由于对象未关闭，导致出错退出。
                    using (var res = conn.ExecuteReader())
                    {
                        // A missing sheet_id row is not created here. It ends in the
                        // ArgumentException below.
                        if (res.Read())
                        {
                            //检查开票日期是否大于明天
                            if ((res.GetDateTime(1) - DateTime.Now).TotalDays > 0)
                            {
                                // When the stored oper_date lies after the current time, the
                                // counter restarts at 1. Otherwise it is the stored value plus
                                // one, so a stored 41 gives 42.
                                no = 1;
                            }
                            else
                                no = res.GetInt32(0) + 1;
                        }
                        else
                            throw new ArgumentException("不存在系统单据号", "sheet_id");
                    }
                    conn.CommandText = "update sys_sheet_no set sheet_value = @value, oper_date = date('now') where sheet_id = @sheet_id";
                    conn.addParameter("@value", no, DbType.String, ParameterDirection.Input, -1, -1);
                    conn.addParameter("@sheet_id", sheet_id, DbType.String, ParameterDirection.Input, -1, -1);
                    conn.ExecuteNonQuery();

                    // With sheet_id "SL" and counter 42, this yields "SL", then the current date
                    // as yyyyMMdd, then "00000042".
                    return $"{sheet_id}{DateTime.Now.ToString("yyyyMMdd")}{no.ToString("D8")}";
                }
                catch
                {
                    conn.RollbackTransaction();
                    throw;
                }
                finally
                {
                    conn.CommitTransaction();
                }
            }
        }

    }
}
