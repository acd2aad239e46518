// Plays the part of the point-of-sale client that calls this module: it records a system-log
// entry and a payment, then opens the log window.
using RENVILIN.Data.Settings.PayConfig.LogUtility;
using System;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main()
    {
        Log.WriteSysReport("收银台已启动");
        Log.InsertPayReport(new PayReport
        {
            out_sheet_no = DateTime.Now.ToString("yyyyMMddHHmmss"),
            pay_way = "WX",
            amount = "100",
            state = "SUCCESS",
            begin_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
        });
        Application.Run(new LogWindows());
    }
}
