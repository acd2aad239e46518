/*
 * A borderless log browser. On load it sets the date range to today through tomorrow and replaces
 * the designer-built grid columns with columns built in code. Search fetches pay and system log
 * entries for the chosen range through Log and fills the two grids by position, putting a running
 * number before each row. ClearLog deletes the entries in that range through Log and empties both
 * grids. Both handlers read DateRange.Value[0] and [1], so the range must hold two dates.
 */
using AntdUI;
using RENVILIN.Data.Source;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENVILIN.Data.Settings.PayConfig.LogUtility
{
    public partial class LogWindows : Form
    {
        public LogWindows()
        {
            InitializeComponent();
        }

        private void LogWindows_Load(object sender, EventArgs e)
        {
            // The first range runs from the start of today to the start of tomorrow.
            DateRange.Value = new DateTime[2]
            {
                        DateTime.Now.Date,
                        DateTime.Now.Date.AddDays(1)
            };
            // These run after InitializeComponent and discard the columns it added, so the headers
            // built in code are the ones shown.
            InitLogReport();
            InitPayReport();
        }

        /// <summary>
        /// Rebuilds the system log grid as four columns: the row number, then three columns that
        /// Search fills from each entry's values in order. Rows are cleared before Columns, so old
        /// data goes along with the old layout.
        /// </summary>
        void InitLogReport()
        {
            LogDataGridView.Rows.Clear();
            LogDataGridView.Columns.Clear();
            var column_headers = new DataGridViewColumn[] {
                 new DataGridViewTextBoxColumn
                {
                    HeaderText="行号",
                    Frozen = true ,
                    Width=60,
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="日志流水号",
                    Frozen = true,
                    Width=100
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="操作时间",
                    Frozen = true,
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="消息正文",
                    Width=600
                },
            };
            // Only the row-number column is shaded gray. The first three columns are frozen, so
            // they stay in view while the user scrolls sideways.
            column_headers[0].DefaultCellStyle.BackColor = Color.Gray;

            foreach (var item in column_headers)
            {
                LogDataGridView.Columns.Add(item);
            }

        }
        /// <summary>
        /// Rebuilds the pay grid as nineteen columns: the row number, plus eighteen columns filled
        /// by position from each pay entry. The header order here must therefore match the order of
        /// the values in each entry.
        /// </summary>
        void InitPayReport()
        {
            PayDataGridView.Rows.Clear();
            PayDataGridView.Columns.Clear();
            var column_headers = new DataGridViewColumn[] {
                 new DataGridViewTextBoxColumn
                {
                    HeaderText="行号",
                    Frozen = true ,
                    Width=50,
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="店铺单据号",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="通道单据号",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="三方单据号",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="交易状态",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="设备IP",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="终端ID",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="微信用户OPENID",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="阿里用户OPENID",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="阿里用户ID",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="交易金额",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="交易时间",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="结束时间",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="授权码",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="收银员ID",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="付款方式",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="付款通道",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="原始单价号",
                    Width=150
                },
                new DataGridViewTextBoxColumn
                {
                    HeaderText="返回信息",
                    Width=200
                }
            };
            column_headers[0].DefaultCellStyle.BackColor = Color.Gray;

            foreach (var item in column_headers)
            {
                PayDataGridView.Columns.Add(item);
            }
        }

        /// <summary>
        /// Resets both grids to fresh columns with no rows, as the load step does, but leaves the
        /// date range as it is.
        /// </summary>
        public void InitDataView()
        {
            InitLogReport();
            InitPayReport();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            // Both queries run before either grid is cleared, so an exception from Log leaves the
            // grids showing the previous results.
            var pay = Log.ListPayReport(DateRange.Value[0],DateRange.Value[1]);
            var system = Log.ListSysteReport(DateRange.Value[0],DateRange.Value[1]);
            PayDataGridView.Rows.Clear();
            LogDataGridView.Rows.Clear();
            int i = 1;
            foreach (var item in pay)
            {
                // Each entry is cast to JObject and its property values are taken in property
                // order. The counter inserted at index 0 fills the row-number column, so the third
                // entry becomes [3, value1, value2, ...].
                List<JToken> list = ((JObject)item).Values().ToList();
                list.Insert(0, i++);
                PayDataGridView.Rows.Add(list.ToArray());
            }
            i = 1;
            foreach (var item in system)
            {
                List<JToken> list = ((JObject)item).Values().ToList();
                list.Insert(0, i++);
                LogDataGridView.Rows.Add(list.ToArray());
            }
        }

        private void ClearLog_Click(object sender, EventArgs e)
        {
            // The entries are deleted through Log first, then only the grid rows are cleared. The
            // columns stay, so a later Search can fill them again.
            Log.ClearPayLog(DateRange.Value[0], DateRange.Value[1]);
            Log.ClearSystemLog(DateRange.Value[0], DateRange.Value[1]);
            PayDataGridView.Rows.Clear();
            LogDataGridView.Rows.Clear();
        }
    }
}
