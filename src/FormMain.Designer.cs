namespace UrlSubmit
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tboxMsg = new System.Windows.Forms.TextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tboxLoopCount = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tboxFixTime = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tboxUrl = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.URL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.时间间隔 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFixTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.已执行次数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSuccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.设定次数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.tboxMsg);
            this.groupBox2.Controls.Add(this.btnImport);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(12, 707);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1239, 295);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "添加任务";
            // 
            // tboxMsg
            // 
            this.tboxMsg.Location = new System.Drawing.Point(6, 66);
            this.tboxMsg.MaxLength = 10767;
            this.tboxMsg.Multiline = true;
            this.tboxMsg.Name = "tboxMsg";
            this.tboxMsg.ReadOnly = true;
            this.tboxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tboxMsg.Size = new System.Drawing.Size(1224, 223);
            this.tboxMsg.TabIndex = 7;
            // 
            // btnImport
            // 
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.Location = new System.Drawing.Point(1031, 24);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 36);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "导入任务";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tboxLoopCount);
            this.groupBox4.Location = new System.Drawing.Point(1112, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(91, 40);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "执行次数";
            this.groupBox4.Visible = false;
            // 
            // tboxLoopCount
            // 
            this.tboxLoopCount.Location = new System.Drawing.Point(6, 13);
            this.tboxLoopCount.Name = "tboxLoopCount";
            this.tboxLoopCount.Size = new System.Drawing.Size(79, 21);
            this.tboxLoopCount.TabIndex = 1;
            this.tboxLoopCount.Text = "0";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tboxFixTime);
            this.groupBox5.Location = new System.Drawing.Point(846, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(91, 40);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "间隔/分 时间";
            // 
            // tboxFixTime
            // 
            this.tboxFixTime.Location = new System.Drawing.Point(6, 13);
            this.tboxFixTime.Name = "tboxFixTime";
            this.tboxFixTime.Size = new System.Drawing.Size(79, 21);
            this.tboxFixTime.TabIndex = 1;
            this.tboxFixTime.Text = "00:12";
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(950, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 36);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加任务";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tboxUrl);
            this.groupBox3.Location = new System.Drawing.Point(6, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(828, 40);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "RUL";
            // 
            // tboxUrl
            // 
            this.tboxUrl.Location = new System.Drawing.Point(6, 13);
            this.tboxUrl.Name = "tboxUrl";
            this.tboxUrl.Size = new System.Drawing.Size(816, 21);
            this.tboxUrl.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgv);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1239, 689);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "任务列表";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.URL,
            this.时间间隔,
            this.colFixTime,
            this.已执行次数,
            this.colSuccess,
            this.设定次数});
            this.dgv.Location = new System.Drawing.Point(12, 20);
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(1218, 660);
            this.dgv.TabIndex = 0;
            this.dgv.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgv_UserDeletedRow);
            // 
            // ID
            // 
            this.ID.FillWeight = 10F;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // URL
            // 
            this.URL.FillWeight = 80F;
            this.URL.HeaderText = "URL";
            this.URL.Name = "URL";
            this.URL.ReadOnly = true;
            // 
            // 时间间隔
            // 
            this.时间间隔.FillWeight = 30F;
            this.时间间隔.HeaderText = "时间间隔";
            this.时间间隔.Name = "时间间隔";
            this.时间间隔.ReadOnly = true;
            // 
            // colFixTime
            // 
            this.colFixTime.FillWeight = 40F;
            this.colFixTime.HeaderText = "定时时间";
            this.colFixTime.Name = "colFixTime";
            this.colFixTime.ReadOnly = true;
            // 
            // 已执行次数
            // 
            this.已执行次数.FillWeight = 20F;
            this.已执行次数.HeaderText = "已执行次数";
            this.已执行次数.Name = "已执行次数";
            this.已执行次数.ReadOnly = true;
            // 
            // colSuccess
            // 
            this.colSuccess.FillWeight = 20F;
            this.colSuccess.HeaderText = "成功次数";
            this.colSuccess.Name = "colSuccess";
            this.colSuccess.ReadOnly = true;
            // 
            // 设定次数
            // 
            this.设定次数.FillWeight = 20F;
            this.设定次数.HeaderText = "设定次数";
            this.设定次数.Name = "设定次数";
            this.设定次数.ReadOnly = true;
            this.设定次数.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 1014);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormMain";
            this.Text = "URL定时执行程序 - By 示例站点 https://www.sample-site.example";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tboxLoopCount;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tboxFixTime;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tboxUrl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.TextBox tboxMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn 时间间隔;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFixTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn 已执行次数;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSuccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn 设定次数;
    }
}
