namespace LannoVik
{
    partial class Fm_KaiTong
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_KaiTong));
            this.label1 = new System.Windows.Forms.Label();
            this.btn_KT = new System.Windows.Forms.Button();
            this.btn_SY = new System.Windows.Forms.Button();
            this.lbl_kf = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(230, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请开通服务 或 点击-免费试用";
            // 
            // btn_KT
            // 
            this.btn_KT.BackColor = System.Drawing.Color.Blue;
            this.btn_KT.ForeColor = System.Drawing.Color.White;
            this.btn_KT.Location = new System.Drawing.Point(189, 71);
            this.btn_KT.Name = "btn_KT";
            this.btn_KT.Size = new System.Drawing.Size(97, 37);
            this.btn_KT.TabIndex = 1;
            this.btn_KT.Text = "在线开通";
            this.btn_KT.UseVisualStyleBackColor = false;
            this.btn_KT.Click += new System.EventHandler(this.btn_KT_Click);
            // 
            // btn_SY
            // 
            this.btn_SY.BackColor = System.Drawing.Color.Blue;
            this.btn_SY.ForeColor = System.Drawing.Color.White;
            this.btn_SY.Location = new System.Drawing.Point(357, 71);
            this.btn_SY.Name = "btn_SY";
            this.btn_SY.Size = new System.Drawing.Size(97, 37);
            this.btn_SY.TabIndex = 2;
            this.btn_SY.Text = "免费试用";
            this.btn_SY.UseVisualStyleBackColor = false;
            this.btn_SY.Click += new System.EventHandler(this.btn_SY_Click);
            // 
            // lbl_kf
            // 
            this.lbl_kf.AutoSize = true;
            this.lbl_kf.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_kf.Location = new System.Drawing.Point(83, 139);
            this.lbl_kf.Name = "lbl_kf";
            this.lbl_kf.Size = new System.Drawing.Size(41, 12);
            this.lbl_kf.TabIndex = 3;
            this.lbl_kf.Text = "label2";
            this.lbl_kf.Visible = false;
            // 
            // Fm_KaiTong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(653, 176);
   
            this.Controls.Add(this.lbl_kf);
            this.Controls.Add(this.btn_SY);
            this.Controls.Add(this.btn_KT);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_KaiTong";
            this.Text = "提示：";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Fm_KaiTong_FormClosed);
            this.Load += new System.EventHandler(this.Fm_KaiTong_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_KT;
        private System.Windows.Forms.Button btn_SY;
        private System.Windows.Forms.Label lbl_kf;
        
    }
}
