namespace WeiDian
{
    partial class Edit_Kuncun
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit_Kuncun));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_Gongshi = new System.Windows.Forms.TextBox();
            this.cb_Gongshi = new System.Windows.Forms.ComboBox();
            this.txt_kucun = new System.Windows.Forms.TextBox();
            this.rb_newGongshi = new System.Windows.Forms.RadioButton();
            this.rb_newKucun = new System.Windows.Forms.RadioButton();
            this.btn_ShowMain = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_Gongshi);
            this.groupBox1.Controls.Add(this.cb_Gongshi);
            this.groupBox1.Controls.Add(this.txt_kucun);
            this.groupBox1.Controls.Add(this.rb_newGongshi);
            this.groupBox1.Controls.Add(this.rb_newKucun);
            this.groupBox1.Location = new System.Drawing.Point(9, 10);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(550, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "库存";
            // 
            // txt_Gongshi
            // 
            this.txt_Gongshi.Location = new System.Drawing.Point(183, 61);
            this.txt_Gongshi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_Gongshi.Name = "txt_Gongshi";
            this.txt_Gongshi.Size = new System.Drawing.Size(109, 21);
            this.txt_Gongshi.TabIndex = 4;
            this.txt_Gongshi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gongshi_KeyPress);
            // 
            // cb_Gongshi
            // 
            this.cb_Gongshi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Gongshi.FormattingEnabled = true;
            this.cb_Gongshi.Items.AddRange(new object[] {
            "加",
            "减",
            "乘",
            "除"});
            this.cb_Gongshi.Location = new System.Drawing.Point(107, 62);
            this.cb_Gongshi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Gongshi.Name = "cb_Gongshi";
            this.cb_Gongshi.Size = new System.Drawing.Size(62, 20);
            this.cb_Gongshi.TabIndex = 3;
            // 
            // txt_kucun
            // 
            this.txt_kucun.Location = new System.Drawing.Point(107, 30);
            this.txt_kucun.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txt_kucun.Name = "txt_kucun";
            this.txt_kucun.Size = new System.Drawing.Size(185, 21);
            this.txt_kucun.TabIndex = 2;
            this.txt_kucun.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_kucun_KeyPress);
            // 
            // rb_newGongshi
            // 
            this.rb_newGongshi.AutoSize = true;
            this.rb_newGongshi.Location = new System.Drawing.Point(19, 63);
            this.rb_newGongshi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_newGongshi.Name = "rb_newGongshi";
            this.rb_newGongshi.Size = new System.Drawing.Size(71, 16);
            this.rb_newGongshi.TabIndex = 1;
            this.rb_newGongshi.Text = "新的公式";
            this.rb_newGongshi.UseVisualStyleBackColor = true;
            // 
            // rb_newKucun
            // 
            this.rb_newKucun.AutoSize = true;
            this.rb_newKucun.Checked = true;
            this.rb_newKucun.Location = new System.Drawing.Point(19, 30);
            this.rb_newKucun.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rb_newKucun.Name = "rb_newKucun";
            this.rb_newKucun.Size = new System.Drawing.Size(71, 16);
            this.rb_newKucun.TabIndex = 0;
            this.rb_newKucun.TabStop = true;
            this.rb_newKucun.Text = "新的库存";
            this.rb_newKucun.UseVisualStyleBackColor = true;
            // 
            // btn_ShowMain
            // 
            this.btn_ShowMain.Location = new System.Drawing.Point(415, 114);
            this.btn_ShowMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_ShowMain.Name = "btn_ShowMain";
            this.btn_ShowMain.Size = new System.Drawing.Size(110, 55);
            this.btn_ShowMain.TabIndex = 2;
            this.btn_ShowMain.Text = "显示主界面";
            this.btn_ShowMain.UseVisualStyleBackColor = true;
            this.btn_ShowMain.Click += new System.EventHandler(this.btn_ShowMain_Click);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(245, 114);
            this.btn_clear.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(110, 55);
            this.btn_clear.TabIndex = 3;
            this.btn_clear.Text = "清空重选";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Location = new System.Drawing.Point(86, 114);
            this.btn_Edit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(110, 55);
            this.btn_Edit.TabIndex = 4;
            this.btn_Edit.Text = "批量编辑";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // Edit_Kuncun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(568, 174);
            this.Controls.Add(this.btn_Edit);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ShowMain);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.Name = "Edit_Kuncun";
            this.Text = "批量编辑商品-库存";
            this.Load += new System.EventHandler(this.Edit_Kuncun_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txt_Gongshi;
        private System.Windows.Forms.ComboBox cb_Gongshi;
        private System.Windows.Forms.TextBox txt_kucun;
        private System.Windows.Forms.RadioButton rb_newGongshi;
        private System.Windows.Forms.RadioButton rb_newKucun;
        private System.Windows.Forms.Button btn_ShowMain;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_Edit;
    }
}
