namespace LannoVik
{
    partial class XianShiZheKou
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XianShiZheKou));
            this.label1 = new System.Windows.Forms.Label();
            this.zhekoubox = new System.Windows.Forms.ComboBox();
            this.btn_jiazai = new System.Windows.Forms.Button();
            this.btn_chuangjianhuodong = new System.Windows.Forms.Button();
            this.txtLoadJd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rb_weidazhe = new System.Windows.Forms.RadioButton();
            this.rb_dazhezhong = new System.Windows.Forms.RadioButton();
            this.btn_Jiazaishangpin = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.rbpiliangdazhe = new System.Windows.Forms.RadioButton();
            this.rbpiliangyichu = new System.Windows.Forms.RadioButton();
            this.button3 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_zhekoujiage = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pb_Jindu = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "折扣活动：";
            // 
            // zhekoubox
            // 
            this.zhekoubox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zhekoubox.FormattingEnabled = true;
            this.zhekoubox.Location = new System.Drawing.Point(76, 12);
            this.zhekoubox.Margin = new System.Windows.Forms.Padding(2);
            this.zhekoubox.Name = "zhekoubox";
            this.zhekoubox.Size = new System.Drawing.Size(422, 20);
            this.zhekoubox.TabIndex = 1;
            // 
            // btn_jiazai
            // 
            this.btn_jiazai.Location = new System.Drawing.Point(509, 8);
            this.btn_jiazai.Margin = new System.Windows.Forms.Padding(2);
            this.btn_jiazai.Name = "btn_jiazai";
            this.btn_jiazai.Size = new System.Drawing.Size(62, 26);
            this.btn_jiazai.TabIndex = 2;
            this.btn_jiazai.Text = "加载活动";
            this.btn_jiazai.UseVisualStyleBackColor = true;
            this.btn_jiazai.Click += new System.EventHandler(this.btn_jiazai_Click);
            // 
            // btn_chuangjianhuodong
            // 
            this.btn_chuangjianhuodong.Location = new System.Drawing.Point(579, 8);
            this.btn_chuangjianhuodong.Margin = new System.Windows.Forms.Padding(2);
            this.btn_chuangjianhuodong.Name = "btn_chuangjianhuodong";
            this.btn_chuangjianhuodong.Size = new System.Drawing.Size(67, 26);
            this.btn_chuangjianhuodong.TabIndex = 3;
            this.btn_chuangjianhuodong.Text = "创建活动";
            this.btn_chuangjianhuodong.UseVisualStyleBackColor = true;
            this.btn_chuangjianhuodong.Click += new System.EventHandler(this.btn_chuangjianhuodong_Click);
            // 
            // txtLoadJd
            // 
            this.txtLoadJd.Location = new System.Drawing.Point(661, 8);
            this.txtLoadJd.Margin = new System.Windows.Forms.Padding(2);
            this.txtLoadJd.Multiline = true;
            this.txtLoadJd.Name = "txtLoadJd";
            this.txtLoadJd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLoadJd.Size = new System.Drawing.Size(197, 67);
            this.txtLoadJd.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "商品显示:";
            // 
            // rb_weidazhe
            // 
            this.rb_weidazhe.AutoSize = true;
            this.rb_weidazhe.Location = new System.Drawing.Point(76, 53);
            this.rb_weidazhe.Margin = new System.Windows.Forms.Padding(2);
            this.rb_weidazhe.Name = "rb_weidazhe";
            this.rb_weidazhe.Size = new System.Drawing.Size(71, 16);
            this.rb_weidazhe.TabIndex = 0;
            this.rb_weidazhe.Text = "未打折的";
            this.rb_weidazhe.UseVisualStyleBackColor = true;
            this.rb_weidazhe.Visible = false;
            // 
            // rb_dazhezhong
            // 
            this.rb_dazhezhong.AutoSize = true;
            this.rb_dazhezhong.Checked = true;
            this.rb_dazhezhong.Location = new System.Drawing.Point(76, 53);
            this.rb_dazhezhong.Margin = new System.Windows.Forms.Padding(2);
            this.rb_dazhezhong.Name = "rb_dazhezhong";
            this.rb_dazhezhong.Size = new System.Drawing.Size(71, 16);
            this.rb_dazhezhong.TabIndex = 1;
            this.rb_dazhezhong.TabStop = true;
            this.rb_dazhezhong.Text = "打折中的";
            this.rb_dazhezhong.UseVisualStyleBackColor = true;
            // 
            // btn_Jiazaishangpin
            // 
            this.btn_Jiazaishangpin.Location = new System.Drawing.Point(155, 47);
            this.btn_Jiazaishangpin.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Jiazaishangpin.Name = "btn_Jiazaishangpin";
            this.btn_Jiazaishangpin.Size = new System.Drawing.Size(66, 26);
            this.btn_Jiazaishangpin.TabIndex = 12;
            this.btn_Jiazaishangpin.Text = "加载商品";
            this.btn_Jiazaishangpin.UseVisualStyleBackColor = true;
            this.btn_Jiazaishangpin.Click += new System.EventHandler(this.btn_Jiazaishangpin_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(225, 47);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 26);
            this.button2.TabIndex = 13;
            this.button2.Text = "停止加载";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(301, 55);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "选择操作:";
            // 
            // rbpiliangdazhe
            // 
            this.rbpiliangdazhe.AutoSize = true;
            this.rbpiliangdazhe.Location = new System.Drawing.Point(358, 54);
            this.rbpiliangdazhe.Margin = new System.Windows.Forms.Padding(2);
            this.rbpiliangdazhe.Name = "rbpiliangdazhe";
            this.rbpiliangdazhe.Size = new System.Drawing.Size(71, 16);
            this.rbpiliangdazhe.TabIndex = 15;
            this.rbpiliangdazhe.Text = "批量打折";
            this.rbpiliangdazhe.UseVisualStyleBackColor = true;
            this.rbpiliangdazhe.Visible = false;
            // 
            // rbpiliangyichu
            // 
            this.rbpiliangyichu.AutoSize = true;
            this.rbpiliangyichu.Location = new System.Drawing.Point(358, 54);
            this.rbpiliangyichu.Margin = new System.Windows.Forms.Padding(2);
            this.rbpiliangyichu.Name = "rbpiliangyichu";
            this.rbpiliangyichu.Size = new System.Drawing.Size(71, 16);
            this.rbpiliangyichu.TabIndex = 16;
            this.rbpiliangyichu.Text = "批量移出";
            this.rbpiliangyichu.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(433, 47);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(67, 26);
            this.button3.TabIndex = 17;
            this.button3.Text = "批量设置";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(20, 108);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(838, 556);
            this.flowLayoutPanel1.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(349, 85);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "折扣数值";
            this.label4.Visible = false;
            // 
            // txt_zhekoujiage
            // 
            this.txt_zhekoujiage.Location = new System.Drawing.Point(410, 82);
            this.txt_zhekoujiage.Margin = new System.Windows.Forms.Padding(2);
            this.txt_zhekoujiage.Name = "txt_zhekoujiage";
            this.txt_zhekoujiage.Size = new System.Drawing.Size(53, 21);
            this.txt_zhekoujiage.TabIndex = 20;
            this.txt_zhekoujiage.Text = "9.5";
            this.txt_zhekoujiage.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(465, 85);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(245, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "也就是打几折,也就是9.9、8、7.5运行带一位";
            this.label5.Visible = false;
            // 
            // pb_Jindu
            // 
            this.pb_Jindu.Location = new System.Drawing.Point(20, 677);
            this.pb_Jindu.Name = "pb_Jindu";
            this.pb_Jindu.Size = new System.Drawing.Size(838, 16);
            this.pb_Jindu.TabIndex = 22;
            // 
            // XianShiZheKou
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 702);
            this.Controls.Add(this.rb_dazhezhong);
            this.Controls.Add(this.rb_weidazhe);
            this.Controls.Add(this.rbpiliangdazhe);
            this.Controls.Add(this.rbpiliangyichu);
            this.Controls.Add(this.pb_Jindu);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_zhekoujiage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btn_Jiazaishangpin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLoadJd);
            this.Controls.Add(this.btn_chuangjianhuodong);
            this.Controls.Add(this.btn_jiazai);
            this.Controls.Add(this.zhekoubox);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "XianShiZheKou";
            this.Text = "限时折扣";
            this.Load += new System.EventHandler(this.XianShiZheKou_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox zhekoubox;
        private System.Windows.Forms.Button btn_jiazai;
        private System.Windows.Forms.Button btn_chuangjianhuodong;
        private System.Windows.Forms.TextBox txtLoadJd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rb_dazhezhong;
        private System.Windows.Forms.RadioButton rb_weidazhe;
        private System.Windows.Forms.Button btn_Jiazaishangpin;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbpiliangdazhe;
        private System.Windows.Forms.RadioButton rbpiliangyichu;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_zhekoujiage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ProgressBar pb_Jindu;
    }
}
