namespace RENVILIN.Data.Settings.PayConfig.LogUtility
{
    partial class LogWindows
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private AntdUI.Label label1;
        private AntdUI.Button Search;
        private System.Windows.Forms.FontDialog fontDialog1;
        private AntdUI.PageHeader pageHeader1;
        private AntdUI.DatePickerRange DateRange;
        private AntdUI.Button ClearLog;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView PayDataGridView;
        private System.Windows.Forms.DataGridView LogDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn out_sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn out_transaction_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn remote_ip;
        private System.Windows.Forms.DataGridViewTextBoxColumn TerminalID;
        private System.Windows.Forms.DataGridViewTextBoxColumn wx_open_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ali_open_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ali_buyer_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn begin_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn auth_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn cashier_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn source_sheet;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogRowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn message;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogWindows));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ClearLog = new AntdUI.Button();
            this.Search = new AntdUI.Button();
            this.DateRange = new AntdUI.DatePickerRange();
            this.label1 = new AntdUI.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.pageHeader1 = new AntdUI.PageHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.PayDataGridView = new System.Windows.Forms.DataGridView();
            this.RowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.out_sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.out_transaction_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remote_ip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TerminalID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wx_open_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ali_open_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ali_buyer_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.begin_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.auth_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cashier_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.source_sheet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.LogDataGridView = new System.Windows.Forms.DataGridView();
            this.LogRowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PayDataGridView)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ClearLog);
            this.groupBox1.Controls.Add(this.Search);
            this.groupBox1.Controls.Add(this.DateRange);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(720, 68);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // ClearLog
            // 
            this.ClearLog.Location = new System.Drawing.Point(628, 14);
            this.ClearLog.Name = "ClearLog";
            this.ClearLog.Size = new System.Drawing.Size(86, 45);
            this.ClearLog.TabIndex = 2;
            this.ClearLog.Text = "清理";
            this.ClearLog.Type = AntdUI.TTypeMini.Primary;
            this.ClearLog.Click += new System.EventHandler(this.ClearLog_Click);
            // 
            // Search
            // 
            this.Search.Location = new System.Drawing.Point(537, 14);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(86, 45);
            this.Search.TabIndex = 2;
            this.Search.Text = "检索";
            this.Search.Type = AntdUI.TTypeMini.Primary;
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // DateRange
            // 
            this.DateRange.Location = new System.Drawing.Point(80, 17);
            this.DateRange.Name = "DateRange";
            this.DateRange.Size = new System.Drawing.Size(214, 38);
            this.DateRange.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "查询时间";
            // 
            // pageHeader1
            // 
            this.pageHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pageHeader1.Icon = ((System.Drawing.Image)(resources.GetObject("pageHeader1.Icon")));
            this.pageHeader1.Location = new System.Drawing.Point(0, 0);
            this.pageHeader1.MaximizeBox = false;
            this.pageHeader1.MinimizeBox = false;
            this.pageHeader1.Name = "pageHeader1";
            this.pageHeader1.ShowButton = true;
            this.pageHeader1.ShowIcon = true;
            this.pageHeader1.Size = new System.Drawing.Size(739, 26);
            this.pageHeader1.TabIndex = 3;
            this.pageHeader1.Text = "日志管理";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 109);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(739, 355);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.PayDataGridView);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(731, 329);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "支付日志";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // PayDataGridView
            // 
            this.PayDataGridView.AllowUserToAddRows = false;
            this.PayDataGridView.AllowUserToDeleteRows = false;
            this.PayDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.PayDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.PayDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.PayDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.PayDataGridView.ColumnHeadersHeight = 30;
            this.PayDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PayDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowNo,
            this.out_sheet_no,
            this.sheet_no,
            this.out_transaction_id,
            this.state,
            this.remote_ip,
            this.TerminalID,
            this.wx_open_id,
            this.ali_open_id,
            this.ali_buyer_id,
            this.amount,
            this.begin_time,
            this.end_time,
            this.auth_code,
            this.cashier_no,
            this.pay_way,
            this.channel,
            this.source_sheet});
            this.PayDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PayDataGridView.Location = new System.Drawing.Point(3, 3);
            this.PayDataGridView.MultiSelect = false;
            this.PayDataGridView.Name = "PayDataGridView";
            this.PayDataGridView.RowHeadersVisible = false;
            this.PayDataGridView.RowTemplate.Height = 23;
            this.PayDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PayDataGridView.Size = new System.Drawing.Size(725, 323);
            this.PayDataGridView.TabIndex = 0;
            // 
            // RowNo
            // 
            this.RowNo.Frozen = true;
            this.RowNo.HeaderText = "行号";
            this.RowNo.Name = "RowNo";
            this.RowNo.ReadOnly = true;
            this.RowNo.Width = 50;
            // 
            // out_sheet_no
            // 
            this.out_sheet_no.HeaderText = "商户订单号";
            this.out_sheet_no.Name = "out_sheet_no";
            this.out_sheet_no.Width = 150;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "系统单据号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.Width = 150;
            // 
            // out_transaction_id
            // 
            this.out_transaction_id.HeaderText = "三方交易单据号";
            this.out_transaction_id.Name = "out_transaction_id";
            this.out_transaction_id.Width = 150;
            // 
            // state
            // 
            this.state.HeaderText = "状态";
            this.state.Name = "state";
            this.state.Width = 60;
            // 
            // remote_ip
            // 
            this.remote_ip.HeaderText = "终端IP";
            this.remote_ip.Name = "remote_ip";
            // 
            // TerminalID
            // 
            this.TerminalID.HeaderText = "终端ID";
            this.TerminalID.Name = "TerminalID";
            // 
            // wx_open_id
            // 
            this.wx_open_id.HeaderText = "微信OPENID";
            this.wx_open_id.Name = "wx_open_id";
            // 
            // ali_open_id
            // 
            this.ali_open_id.HeaderText = "阿里OPENID";
            this.ali_open_id.Name = "ali_open_id";
            // 
            // ali_buyer_id
            // 
            this.ali_buyer_id.HeaderText = "阿里用户ID";
            this.ali_buyer_id.Name = "ali_buyer_id";
            // 
            // amount
            // 
            this.amount.HeaderText = "付款金额";
            this.amount.Name = "amount";
            // 
            // begin_time
            // 
            this.begin_time.HeaderText = "付款时间";
            this.begin_time.Name = "begin_time";
            // 
            // end_time
            // 
            this.end_time.HeaderText = "成功时间";
            this.end_time.Name = "end_time";
            // 
            // auth_code
            // 
            this.auth_code.HeaderText = "付款码";
            this.auth_code.Name = "auth_code";
            // 
            // cashier_no
            // 
            this.cashier_no.HeaderText = "收银员号";
            this.cashier_no.Name = "cashier_no";
            // 
            // pay_way
            // 
            this.pay_way.HeaderText = "付款方式";
            this.pay_way.Name = "pay_way";
            // 
            // channel
            // 
            this.channel.HeaderText = "付款通道";
            this.channel.Name = "channel";
            this.channel.Width = 80;
            // 
            // source_sheet
            // 
            this.source_sheet.HeaderText = "原单据号";
            this.source_sheet.Name = "source_sheet";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.LogDataGridView);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(731, 329);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "交易日志";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // LogDataGridView
            // 
            this.LogDataGridView.AllowUserToAddRows = false;
            this.LogDataGridView.AllowUserToDeleteRows = false;
            this.LogDataGridView.AllowUserToResizeColumns = false;
            this.LogDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.LogDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.LogDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LogDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.LogDataGridView.ColumnHeadersHeight = 30;
            this.LogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LogDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogRowNo,
            this.flow_no,
            this.oper_time,
            this.message});
            this.LogDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogDataGridView.Location = new System.Drawing.Point(3, 3);
            this.LogDataGridView.Name = "LogDataGridView";
            this.LogDataGridView.RowHeadersVisible = false;
            this.LogDataGridView.RowTemplate.Height = 23;
            this.LogDataGridView.Size = new System.Drawing.Size(725, 323);
            this.LogDataGridView.TabIndex = 1;
            // 
            // LogRowNo
            // 
            this.LogRowNo.HeaderText = "行号";
            this.LogRowNo.Name = "LogRowNo";
            this.LogRowNo.Width = 50;
            // 
            // flow_no
            // 
            this.flow_no.HeaderText = "流水号";
            this.flow_no.Name = "flow_no";
            // 
            // oper_time
            // 
            this.oper_time.HeaderText = "日志时间";
            this.oper_time.Name = "oper_time";
            this.oper_time.Width = 150;
            // 
            // message
            // 
            this.message.HeaderText = "日志";
            this.message.Name = "message";
            this.message.Width = 420;
            // 
            // LogWindows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 464);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pageHeader1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LogWindows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LogWindows";
            this.Load += new System.EventHandler(this.LogWindows_Load);
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PayDataGridView)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
