namespace AnsyUpdate
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.Lb = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.LbMsg = new System.Windows.Forms.Label();
            this.pbarTotal = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCurrentProgress = new System.Windows.Forms.Label();
            this.pbarCurrent = new System.Windows.Forms.ProgressBar();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Lb
            // 
            this.Lb.AutoSize = true;
            this.Lb.Location = new System.Drawing.Point(115, 63);
            this.Lb.Name = "Lb";
            this.Lb.Size = new System.Drawing.Size(53, 12);
            this.Lb.TabIndex = 2;
            this.Lb.Text = "当前进度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "总 进 度";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(355, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LbMsg
            // 
            this.LbMsg.AutoSize = true;
            this.LbMsg.Location = new System.Drawing.Point(115, 35);
            this.LbMsg.Name = "LbMsg";
            this.LbMsg.Size = new System.Drawing.Size(0, 12);
            this.LbMsg.TabIndex = 6;
            // 
            // pbarTotal
            // 
            this.pbarTotal.Location = new System.Drawing.Point(115, 127);
            this.pbarTotal.Name = "pbarTotal";
            this.pbarTotal.Size = new System.Drawing.Size(320, 15);
            this.pbarTotal.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IMUpdate.Properties.Resources.BackRav;
            this.pictureBox1.Location = new System.Drawing.Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(107, 245);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // lblCurrentProgress
            // 
            this.lblCurrentProgress.AutoSize = true;
            this.lblCurrentProgress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentProgress.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentProgress.Location = new System.Drawing.Point(175, 63);
            this.lblCurrentProgress.Name = "lblCurrentProgress";
            this.lblCurrentProgress.Size = new System.Drawing.Size(0, 12);
            this.lblCurrentProgress.TabIndex = 10;
            // 
            // pbarCurrent
            // 
            this.pbarCurrent.Location = new System.Drawing.Point(115, 81);
            this.pbarCurrent.Name = "pbarCurrent";
            this.pbarCurrent.Size = new System.Drawing.Size(320, 15);
            this.pbarCurrent.TabIndex = 7;
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.AutoSize = true;
            this.lblTotalProgress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalProgress.ForeColor = System.Drawing.Color.Red;
            this.lblTotalProgress.Location = new System.Drawing.Point(175, 109);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(0, 12);
            this.lblTotalProgress.TabIndex = 10;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 251);
            this.Controls.Add(this.lblTotalProgress);
            this.Controls.Add(this.lblCurrentProgress);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbarCurrent);
            this.Controls.Add(this.pbarTotal);
            this.Controls.Add(this.LbMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Lb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Lb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label LbMsg;
        private System.Windows.Forms.ProgressBar pbarTotal;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCurrentProgress;
        private System.Windows.Forms.ProgressBar pbarCurrent;
        private System.Windows.Forms.Label lblTotalProgress;
    }
}
