namespace FangDao
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.lblAdr = new System.Windows.Forms.Label();
            this.txtAdr = new System.Windows.Forms.TextBox();
            this.lblCmd = new System.Windows.Forms.Label();
            this.cmbCmd = new System.Windows.Forms.ComboBox();
            this.lblData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.gridvwLog = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAscii = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridvwLog)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 15);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "串口";
            // 
            // cmbPort
            // 
            this.cmbPort.Location = new System.Drawing.Point(70, 12);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(150, 20);
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(240, 15);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Text = "波特率";
            // 
            // cmbBaud
            // 
            this.cmbBaud.Location = new System.Drawing.Point(300, 12);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(80, 20);
            this.cmbBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "115200" });
            this.cmbBaud.Text = "9600";
            // 
            // lblAdr
            // 
            this.lblAdr.AutoSize = true;
            this.lblAdr.Location = new System.Drawing.Point(400, 15);
            this.lblAdr.Name = "lblAdr";
            this.lblAdr.Text = "地址";
            // 
            // txtAdr
            // 
            this.txtAdr.Location = new System.Drawing.Point(450, 12);
            this.txtAdr.Name = "txtAdr";
            this.txtAdr.Size = new System.Drawing.Size(50, 21);
            this.txtAdr.Text = "1";
            // 
            // lblCmd
            // 
            this.lblCmd.AutoSize = true;
            this.lblCmd.Location = new System.Drawing.Point(12, 43);
            this.lblCmd.Name = "lblCmd";
            this.lblCmd.Text = "命令";
            // 
            // cmbCmd
            // 
            this.cmbCmd.Location = new System.Drawing.Point(70, 40);
            this.cmbCmd.Name = "cmbCmd";
            this.cmbCmd.Size = new System.Drawing.Size(150, 20);
            this.cmbCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(240, 43);
            this.lblData.Name = "lblData";
            this.lblData.Text = "数据";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(300, 40);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(200, 21);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(520, 38);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(90, 25);
            this.btnSend.Text = "发送";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(12, 73);
            this.lblMsg.Name = "lblMsg";
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(12, 98);
            this.lblResult.Name = "lblResult";
            this.lblResult.Text = "结果";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(70, 95);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(680, 60);
            this.txtResult.Multiline = true;
            this.txtResult.ReadOnly = true;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(620, 15);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "语言";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Location = new System.Drawing.Point(680, 12);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(70, 20);
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // gridvwLog
            // 
            this.gridvwLog.AllowUserToAddRows = false;
            this.gridvwLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridvwLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colDirection,
            this.colAdr,
            this.colCid2,
            this.colHex,
            this.colAscii});
            this.gridvwLog.Location = new System.Drawing.Point(12, 165);
            this.gridvwLog.Name = "gridvwLog";
            this.gridvwLog.ReadOnly = true;
            this.gridvwLog.RowHeadersVisible = false;
            this.gridvwLog.Size = new System.Drawing.Size(738, 300);
            // 
            // colTime
            // 
            this.colTime.HeaderText = "时间";
            this.colTime.Name = "colTime";
            this.colTime.Tag = "10";
            this.colTime.Width = 130;
            // 
            // colDirection
            // 
            this.colDirection.HeaderText = "方向";
            this.colDirection.Name = "colDirection";
            this.colDirection.Tag = "11";
            this.colDirection.Width = 50;
            // 
            // colAdr
            // 
            this.colAdr.HeaderText = "地址";
            this.colAdr.Name = "colAdr";
            this.colAdr.Tag = "12";
            this.colAdr.Width = 50;
            // 
            // colCid2
            // 
            this.colCid2.HeaderText = "CID2";
            this.colCid2.Name = "colCid2";
            this.colCid2.Tag = "13";
            this.colCid2.Width = 50;
            // 
            // colHex
            // 
            this.colHex.HeaderText = "数据（十六进制）";
            this.colHex.Name = "colHex";
            this.colHex.Tag = "14";
            this.colHex.Width = 250;
            // 
            // colAscii
            // 
            this.colAscii.HeaderText = "数据（ASCII）";
            this.colAscii.Name = "colAscii";
            this.colAscii.Tag = "15";
            this.colAscii.Width = 180;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 477);
            this.Controls.Add(this.gridvwLog);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.cmbCmd);
            this.Controls.Add(this.lblCmd);
            this.Controls.Add(this.txtAdr);
            this.Controls.Add(this.lblAdr);
            this.Controls.Add(this.cmbBaud);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.lblPort);
            this.Name = "FrmMain";
            this.Text = "防盗";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridvwLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.Label lblAdr;
        private System.Windows.Forms.TextBox txtAdr;
        private System.Windows.Forms.Label lblCmd;
        private System.Windows.Forms.ComboBox cmbCmd;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.DataGridView gridvwLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCid2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAscii;
    }
}
