namespace LannoVik
{
    partial class BingFm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BingFm));
            this.rb_Diannao = new System.Windows.Forms.RadioButton();
            this.rb_DianPu = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_DpId = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_DpName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_login = new System.Windows.Forms.Button();
            this.btn_Bing = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rb_Diannao
            // 
            this.rb_Diannao.AutoSize = true;
            this.rb_Diannao.Checked = true;
            this.rb_Diannao.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rb_Diannao.Location = new System.Drawing.Point(45, 32);
            this.rb_Diannao.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Diannao.Name = "rb_Diannao";
            this.rb_Diannao.Size = new System.Drawing.Size(538, 19);
            this.rb_Diannao.TabIndex = 0;
            this.rb_Diannao.TabStop = true;
            this.rb_Diannao.Text = "绑定电脑：不限店铺，可为任何店铺上新，适用于想为多个店铺上新的客户。";
            this.rb_Diannao.UseVisualStyleBackColor = true;
            this.rb_Diannao.CheckedChanged += new System.EventHandler(this.rb_Diannao_CheckedChanged);
            // 
            // rb_DianPu
            // 
            this.rb_DianPu.AutoSize = true;
            this.rb_DianPu.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rb_DianPu.Location = new System.Drawing.Point(45, 71);
            this.rb_DianPu.Margin = new System.Windows.Forms.Padding(4);
            this.rb_DianPu.Name = "rb_DianPu";
            this.rb_DianPu.Size = new System.Drawing.Size(448, 19);
            this.rb_DianPu.TabIndex = 1;
            this.rb_DianPu.Text = "绑定店铺：不限电脑，可在任何电脑上使用，可多人协同操作。";
            this.rb_DianPu.UseVisualStyleBackColor = true;
            this.rb_DianPu.CheckedChanged += new System.EventHandler(this.rb_DianPu_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label1.Location = new System.Drawing.Point(43, 125);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "店铺ID：";
            this.label1.Visible = false;
            // 
            // lbl_DpId
            // 
            this.lbl_DpId.AutoSize = true;
            this.lbl_DpId.ForeColor = System.Drawing.Color.Red;
            this.lbl_DpId.Location = new System.Drawing.Point(167, 125);
            this.lbl_DpId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_DpId.Name = "lbl_DpId";
            this.lbl_DpId.Size = new System.Drawing.Size(0, 15);
            this.lbl_DpId.TabIndex = 3;
            this.lbl_DpId.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label3.Location = new System.Drawing.Point(317, 125);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "店铺名称：";
            this.label3.Visible = false;
            // 
            // lbl_DpName
            // 
            this.lbl_DpName.AutoSize = true;
            this.lbl_DpName.ForeColor = System.Drawing.Color.Red;
            this.lbl_DpName.Location = new System.Drawing.Point(452, 125);
            this.lbl_DpName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_DpName.Name = "lbl_DpName";
            this.lbl_DpName.Size = new System.Drawing.Size(0, 15);
            this.lbl_DpName.TabIndex = 5;
            this.lbl_DpName.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label5.Location = new System.Drawing.Point(613, 125);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "不会绑定请联系客服";
            this.label5.Visible = false;
            // 
            // btn_login
            // 
            this.btn_login.BackColor = System.Drawing.Color.DodgerBlue;
            this.btn_login.ForeColor = System.Drawing.Color.White;
            this.btn_login.Location = new System.Drawing.Point(227, 181);
            this.btn_login.Margin = new System.Windows.Forms.Padding(4);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(123, 51);
            this.btn_login.TabIndex = 7;
            this.btn_login.Text = "登录店铺";
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Visible = false;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // btn_Bing
            // 
            this.btn_Bing.BackColor = System.Drawing.Color.DodgerBlue;
            this.btn_Bing.ForeColor = System.Drawing.Color.White;
            this.btn_Bing.Location = new System.Drawing.Point(428, 181);
            this.btn_Bing.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Bing.Name = "btn_Bing";
            this.btn_Bing.Size = new System.Drawing.Size(123, 51);
            this.btn_Bing.TabIndex = 8;
            this.btn_Bing.Text = "提交绑定";
            this.btn_Bing.UseVisualStyleBackColor = false;
            this.btn_Bing.Click += new System.EventHandler(this.btn_Bing_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(91, 282);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(631, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "客服QQ：100000001 或 100000002 或100000003 或100000004 或100000005 或100000003";
            // 
            // BingFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(804, 322);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn_Bing);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_DpName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_DpId);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rb_DianPu);
            this.Controls.Add(this.rb_Diannao);
            this.ForeColor = System.Drawing.Color.Blue;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BingFm";
            this.Text = "绑定软件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BingFm_FormClosed);
            this.Load += new System.EventHandler(this.BingFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rb_Diannao;
        private System.Windows.Forms.RadioButton rb_DianPu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_DpId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_DpName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_login;
        private System.Windows.Forms.Button btn_Bing;
        private System.Windows.Forms.Label label6;
    }
}
