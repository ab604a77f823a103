namespace WeiDian
{
    partial class Edit_biaoti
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit_biaoti));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_baoliu = new System.Windows.Forms.TextBox();
            this.txt_Shenglv = new System.Windows.Forms.TextBox();
            this.txt_AllTihuan = new System.Windows.Forms.TextBox();
            this.txt_tihuan = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_chazhao = new System.Windows.Forms.TextBox();
            this.txt_houzhui = new System.Windows.Forms.TextBox();
            this.cb_weibaoliu = new System.Windows.Forms.CheckBox();
            this.cb_shoubaoliu = new System.Windows.Forms.CheckBox();
            this.cb_weiShenglv = new System.Windows.Forms.CheckBox();
            this.cb_shouShenglve = new System.Windows.Forms.CheckBox();
            this.cb_houzhui = new System.Windows.Forms.CheckBox();
            this.txt_qianzhui = new System.Windows.Forms.TextBox();
            this.cb_qianzhui = new System.Windows.Forms.CheckBox();
            this.rb_baoliu = new System.Windows.Forms.RadioButton();
            this.rb_shenglve = new System.Windows.Forms.RadioButton();
            this.rb_AllTihuan = new System.Windows.Forms.RadioButton();
            this.rb_Tihuan = new System.Windows.Forms.RadioButton();
            this.rb_add = new System.Windows.Forms.RadioButton();
            this.btn_ShowMain = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_piliangBIanji = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txt_baoliu);
            this.groupBox1.Controls.Add(this.txt_Shenglv);
            this.groupBox1.Controls.Add(this.txt_AllTihuan);
            this.groupBox1.Controls.Add(this.txt_tihuan);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txt_chazhao);
            this.groupBox1.Controls.Add(this.txt_houzhui);
            this.groupBox1.Controls.Add(this.cb_weibaoliu);
            this.groupBox1.Controls.Add(this.cb_shoubaoliu);
            this.groupBox1.Controls.Add(this.cb_weiShenglv);
            this.groupBox1.Controls.Add(this.cb_shouShenglve);
            this.groupBox1.Controls.Add(this.cb_houzhui);
            this.groupBox1.Controls.Add(this.txt_qianzhui);
            this.groupBox1.Controls.Add(this.cb_qianzhui);
            this.groupBox1.Controls.Add(this.rb_baoliu);
            this.groupBox1.Controls.Add(this.rb_shenglve);
            this.groupBox1.Controls.Add(this.rb_AllTihuan);
            this.groupBox1.Controls.Add(this.rb_Tihuan);
            this.groupBox1.Controls.Add(this.rb_add);
            this.groupBox1.Location = new System.Drawing.Point(2, 18);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(545, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标题";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(336, 155);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "个字符";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(334, 121);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "个字符";
            // 
            // txt_baoliu
            // 
            this.txt_baoliu.Location = new System.Drawing.Point(264, 150);
            this.txt_baoliu.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_baoliu.Name = "txt_baoliu";
            this.txt_baoliu.Size = new System.Drawing.Size(62, 21);
            this.txt_baoliu.TabIndex = 19;
            this.txt_baoliu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_baoliu_KeyPress);
            // 
            // txt_Shenglv
            // 
            this.txt_Shenglv.Location = new System.Drawing.Point(264, 115);
            this.txt_Shenglv.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_Shenglv.Name = "txt_Shenglv";
            this.txt_Shenglv.Size = new System.Drawing.Size(62, 21);
            this.txt_Shenglv.TabIndex = 18;
            this.txt_Shenglv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Shenglv_KeyPress);
            // 
            // txt_AllTihuan
            // 
            this.txt_AllTihuan.Location = new System.Drawing.Point(105, 86);
            this.txt_AllTihuan.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_AllTihuan.Name = "txt_AllTihuan";
            this.txt_AllTihuan.Size = new System.Drawing.Size(431, 21);
            this.txt_AllTihuan.TabIndex = 17;
            // 
            // txt_tihuan
            // 
            this.txt_tihuan.Location = new System.Drawing.Point(386, 54);
            this.txt_tihuan.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_tihuan.Name = "txt_tihuan";
            this.txt_tihuan.Size = new System.Drawing.Size(150, 21);
            this.txt_tihuan.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(327, 57);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "替换为：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 57);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "查找：";
            // 
            // txt_chazhao
            // 
            this.txt_chazhao.Location = new System.Drawing.Point(162, 53);
            this.txt_chazhao.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_chazhao.Name = "txt_chazhao";
            this.txt_chazhao.Size = new System.Drawing.Size(150, 21);
            this.txt_chazhao.TabIndex = 13;
            // 
            // txt_houzhui
            // 
            this.txt_houzhui.Location = new System.Drawing.Point(386, 22);
            this.txt_houzhui.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_houzhui.Name = "txt_houzhui";
            this.txt_houzhui.Size = new System.Drawing.Size(150, 21);
            this.txt_houzhui.TabIndex = 12;
            // 
            // cb_weibaoliu
            // 
            this.cb_weibaoliu.AutoSize = true;
            this.cb_weibaoliu.Location = new System.Drawing.Point(185, 151);
            this.cb_weibaoliu.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_weibaoliu.Name = "cb_weibaoliu";
            this.cb_weibaoliu.Size = new System.Drawing.Size(72, 16);
            this.cb_weibaoliu.TabIndex = 11;
            this.cb_weibaoliu.Text = "从尾保留";
            this.cb_weibaoliu.UseVisualStyleBackColor = true;
            this.cb_weibaoliu.CheckedChanged += new System.EventHandler(this.cb_weibaoliu_CheckedChanged);
            // 
            // cb_shoubaoliu
            // 
            this.cb_shoubaoliu.AutoSize = true;
            this.cb_shoubaoliu.Location = new System.Drawing.Point(105, 151);
            this.cb_shoubaoliu.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_shoubaoliu.Name = "cb_shoubaoliu";
            this.cb_shoubaoliu.Size = new System.Drawing.Size(72, 16);
            this.cb_shoubaoliu.TabIndex = 10;
            this.cb_shoubaoliu.Text = "从首保留";
            this.cb_shoubaoliu.UseVisualStyleBackColor = true;
            this.cb_shoubaoliu.CheckedChanged += new System.EventHandler(this.cb_shoubaoliu_CheckedChanged);
            // 
            // cb_weiShenglv
            // 
            this.cb_weiShenglv.AutoSize = true;
            this.cb_weiShenglv.Location = new System.Drawing.Point(185, 117);
            this.cb_weiShenglv.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_weiShenglv.Name = "cb_weiShenglv";
            this.cb_weiShenglv.Size = new System.Drawing.Size(72, 16);
            this.cb_weiShenglv.TabIndex = 9;
            this.cb_weiShenglv.Text = "从尾省略";
            this.cb_weiShenglv.UseVisualStyleBackColor = true;
            this.cb_weiShenglv.CheckedChanged += new System.EventHandler(this.cb_weiShenglv_CheckedChanged);
            // 
            // cb_shouShenglve
            // 
            this.cb_shouShenglve.AutoSize = true;
            this.cb_shouShenglve.Location = new System.Drawing.Point(105, 117);
            this.cb_shouShenglve.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_shouShenglve.Name = "cb_shouShenglve";
            this.cb_shouShenglve.Size = new System.Drawing.Size(72, 16);
            this.cb_shouShenglve.TabIndex = 8;
            this.cb_shouShenglve.Text = "从首省略";
            this.cb_shouShenglve.UseVisualStyleBackColor = true;
            this.cb_shouShenglve.CheckedChanged += new System.EventHandler(this.cb_shouShenglve_CheckedChanged);
            // 
            // cb_houzhui
            // 
            this.cb_houzhui.AutoSize = true;
            this.cb_houzhui.Location = new System.Drawing.Point(327, 25);
            this.cb_houzhui.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_houzhui.Name = "cb_houzhui";
            this.cb_houzhui.Size = new System.Drawing.Size(48, 16);
            this.cb_houzhui.TabIndex = 7;
            this.cb_houzhui.Text = "后缀";
            this.cb_houzhui.UseVisualStyleBackColor = true;
            // 
            // txt_qianzhui
            // 
            this.txt_qianzhui.Location = new System.Drawing.Point(162, 22);
            this.txt_qianzhui.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_qianzhui.Name = "txt_qianzhui";
            this.txt_qianzhui.Size = new System.Drawing.Size(150, 21);
            this.txt_qianzhui.TabIndex = 6;
            // 
            // cb_qianzhui
            // 
            this.cb_qianzhui.AutoSize = true;
            this.cb_qianzhui.Location = new System.Drawing.Point(105, 25);
            this.cb_qianzhui.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_qianzhui.Name = "cb_qianzhui";
            this.cb_qianzhui.Size = new System.Drawing.Size(48, 16);
            this.cb_qianzhui.TabIndex = 5;
            this.cb_qianzhui.Text = "前缀";
            this.cb_qianzhui.UseVisualStyleBackColor = true;
            // 
            // rb_baoliu
            // 
            this.rb_baoliu.AutoSize = true;
            this.rb_baoliu.Location = new System.Drawing.Point(15, 149);
            this.rb_baoliu.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_baoliu.Name = "rb_baoliu";
            this.rb_baoliu.Size = new System.Drawing.Size(71, 16);
            this.rb_baoliu.TabIndex = 4;
            this.rb_baoliu.Text = "字数保留";
            this.rb_baoliu.UseVisualStyleBackColor = true;
            // 
            // rb_shenglve
            // 
            this.rb_shenglve.AutoSize = true;
            this.rb_shenglve.Location = new System.Drawing.Point(15, 117);
            this.rb_shenglve.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_shenglve.Name = "rb_shenglve";
            this.rb_shenglve.Size = new System.Drawing.Size(71, 16);
            this.rb_shenglve.TabIndex = 3;
            this.rb_shenglve.Text = "字数省略";
            this.rb_shenglve.UseVisualStyleBackColor = true;
            // 
            // rb_AllTihuan
            // 
            this.rb_AllTihuan.AutoSize = true;
            this.rb_AllTihuan.Location = new System.Drawing.Point(15, 86);
            this.rb_AllTihuan.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_AllTihuan.Name = "rb_AllTihuan";
            this.rb_AllTihuan.Size = new System.Drawing.Size(71, 16);
            this.rb_AllTihuan.TabIndex = 2;
            this.rb_AllTihuan.Text = "全部替换";
            this.rb_AllTihuan.UseVisualStyleBackColor = true;
            // 
            // rb_Tihuan
            // 
            this.rb_Tihuan.AutoSize = true;
            this.rb_Tihuan.Location = new System.Drawing.Point(15, 54);
            this.rb_Tihuan.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_Tihuan.Name = "rb_Tihuan";
            this.rb_Tihuan.Size = new System.Drawing.Size(83, 16);
            this.rb_Tihuan.TabIndex = 1;
            this.rb_Tihuan.Text = "查找并替换";
            this.rb_Tihuan.UseVisualStyleBackColor = true;
            // 
            // rb_add
            // 
            this.rb_add.AutoSize = true;
            this.rb_add.Checked = true;
            this.rb_add.Location = new System.Drawing.Point(15, 25);
            this.rb_add.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_add.Name = "rb_add";
            this.rb_add.Size = new System.Drawing.Size(47, 16);
            this.rb_add.TabIndex = 0;
            this.rb_add.TabStop = true;
            this.rb_add.Text = "增加";
            this.rb_add.UseVisualStyleBackColor = true;
            // 
            // btn_ShowMain
            // 
            this.btn_ShowMain.Location = new System.Drawing.Point(377, 210);
            this.btn_ShowMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_ShowMain.Name = "btn_ShowMain";
            this.btn_ShowMain.Size = new System.Drawing.Size(113, 56);
            this.btn_ShowMain.TabIndex = 1;
            this.btn_ShowMain.Text = "显示主界面";
            this.btn_ShowMain.UseVisualStyleBackColor = true;
            this.btn_ShowMain.Click += new System.EventHandler(this.btn_ShowMain_Click);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(217, 210);
            this.btn_clear.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(113, 56);
            this.btn_clear.TabIndex = 2;
            this.btn_clear.Text = "清空重选";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_piliangBIanji
            // 
            this.btn_piliangBIanji.Location = new System.Drawing.Point(55, 210);
            this.btn_piliangBIanji.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_piliangBIanji.Name = "btn_piliangBIanji";
            this.btn_piliangBIanji.Size = new System.Drawing.Size(113, 56);
            this.btn_piliangBIanji.TabIndex = 3;
            this.btn_piliangBIanji.Text = "批量编辑";
            this.btn_piliangBIanji.UseVisualStyleBackColor = true;
            this.btn_piliangBIanji.Click += new System.EventHandler(this.btn_piliangBIanji_Click);
            // 
            // Edit_biaoti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(554, 275);
            this.Controls.Add(this.btn_piliangBIanji);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ShowMain);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.Name = "Edit_biaoti";
            this.Text = "批量编辑商品-标题";
            this.Load += new System.EventHandler(this.Edit_biaoti_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_baoliu;
        private System.Windows.Forms.TextBox txt_Shenglv;
        private System.Windows.Forms.TextBox txt_AllTihuan;
        private System.Windows.Forms.TextBox txt_tihuan;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_chazhao;
        private System.Windows.Forms.TextBox txt_houzhui;
        private System.Windows.Forms.CheckBox cb_weibaoliu;
        private System.Windows.Forms.CheckBox cb_shoubaoliu;
        private System.Windows.Forms.CheckBox cb_weiShenglv;
        private System.Windows.Forms.CheckBox cb_shouShenglve;
        private System.Windows.Forms.CheckBox cb_houzhui;
        private System.Windows.Forms.TextBox txt_qianzhui;
        private System.Windows.Forms.CheckBox cb_qianzhui;
        private System.Windows.Forms.RadioButton rb_baoliu;
        private System.Windows.Forms.RadioButton rb_shenglve;
        private System.Windows.Forms.RadioButton rb_AllTihuan;
        private System.Windows.Forms.RadioButton rb_Tihuan;
        private System.Windows.Forms.RadioButton rb_add;
        private System.Windows.Forms.Button btn_ShowMain;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_piliangBIanji;
    }
}
