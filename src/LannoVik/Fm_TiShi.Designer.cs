namespace LannoVik
{
    partial class Fm_TiShi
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_TiShi));
            this.lbl_tishi = new System.Windows.Forms.Label();
            this.btn_queding = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lbl_tishi
            // 
            this.lbl_tishi.AutoSize = true;
            this.lbl_tishi.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_tishi.Location = new System.Drawing.Point(64, 56);
            this.lbl_tishi.Name = "lbl_tishi";
            this.lbl_tishi.Size = new System.Drawing.Size(41, 12);
            this.lbl_tishi.TabIndex = 0;
            this.lbl_tishi.Text = "label1";
            this.lbl_tishi.Visible = false;
            // 
            // btn_queding
            // 
            this.btn_queding.BackColor = System.Drawing.Color.RoyalBlue;
            this.btn_queding.ForeColor = System.Drawing.Color.White;
            this.btn_queding.Location = new System.Drawing.Point(493, 129);
            this.btn_queding.Name = "btn_queding";
            this.btn_queding.Size = new System.Drawing.Size(81, 33);
            this.btn_queding.TabIndex = 1;
            this.btn_queding.Text = "确定";
            this.btn_queding.UseVisualStyleBackColor = false;
            this.btn_queding.Click += new System.EventHandler(this.btn_queding_Click);
            // 
            // Fm_TiShi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(614, 183);
            this.Controls.Add(this.btn_queding);
            this.Controls.Add(this.lbl_tishi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_TiShi";
            this.Text = "提示";
            this.Load += new System.EventHandler(this.Fm_TiShi_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_tishi;
        private System.Windows.Forms.Button btn_queding;
    }
}
