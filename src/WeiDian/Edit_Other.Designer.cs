namespace WeiDian
{
    partial class Edit_Other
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit_Other));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_shuxing = new System.Windows.Forms.CheckBox();
            this.cb_yunfeimoban = new System.Windows.Forms.CheckBox();
            this.cb_DianPuFenlei = new System.Windows.Forms.CheckBox();
            this.cb_goodsFenlei = new System.Windows.Forms.CheckBox();
            this.btn_ShowMain = new System.Windows.Forms.Button();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.btn_Bianji = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_shuxing);
            this.groupBox1.Controls.Add(this.cb_yunfeimoban);
            this.groupBox1.Controls.Add(this.cb_DianPuFenlei);
            this.groupBox1.Controls.Add(this.cb_goodsFenlei);
            this.groupBox1.Location = new System.Drawing.Point(1, 10);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(566, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "其他";
            // 
            // cb_shuxing
            // 
            this.cb_shuxing.AutoSize = true;
            this.cb_shuxing.Location = new System.Drawing.Point(373, 29);
            this.cb_shuxing.Margin = new System.Windows.Forms.Padding(2);
            this.cb_shuxing.Name = "cb_shuxing";
            this.cb_shuxing.Size = new System.Drawing.Size(72, 16);
            this.cb_shuxing.TabIndex = 5;
            this.cb_shuxing.Text = "商品属性";
            this.cb_shuxing.UseVisualStyleBackColor = true;
            // 
            // cb_yunfeimoban
            // 
            this.cb_yunfeimoban.AutoSize = true;
            this.cb_yunfeimoban.Location = new System.Drawing.Point(284, 29);
            this.cb_yunfeimoban.Margin = new System.Windows.Forms.Padding(2);
            this.cb_yunfeimoban.Name = "cb_yunfeimoban";
            this.cb_yunfeimoban.Size = new System.Drawing.Size(72, 16);
            this.cb_yunfeimoban.TabIndex = 4;
            this.cb_yunfeimoban.Text = "运费模板";
            this.cb_yunfeimoban.UseVisualStyleBackColor = true;
            // 
            // cb_DianPuFenlei
            // 
            this.cb_DianPuFenlei.AutoSize = true;
            this.cb_DianPuFenlei.Location = new System.Drawing.Point(186, 29);
            this.cb_DianPuFenlei.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DianPuFenlei.Name = "cb_DianPuFenlei";
            this.cb_DianPuFenlei.Size = new System.Drawing.Size(72, 16);
            this.cb_DianPuFenlei.TabIndex = 3;
            this.cb_DianPuFenlei.Text = "店铺分类";
            this.cb_DianPuFenlei.UseVisualStyleBackColor = true;
            // 
            // cb_goodsFenlei
            // 
            this.cb_goodsFenlei.AutoSize = true;
            this.cb_goodsFenlei.Location = new System.Drawing.Point(90, 29);
            this.cb_goodsFenlei.Margin = new System.Windows.Forms.Padding(2);
            this.cb_goodsFenlei.Name = "cb_goodsFenlei";
            this.cb_goodsFenlei.Size = new System.Drawing.Size(72, 16);
            this.cb_goodsFenlei.TabIndex = 0;
            this.cb_goodsFenlei.Text = "商品分类";
            this.cb_goodsFenlei.UseVisualStyleBackColor = true;
            // 
            // btn_ShowMain
            // 
            this.btn_ShowMain.Location = new System.Drawing.Point(436, 94);
            this.btn_ShowMain.Margin = new System.Windows.Forms.Padding(2);
            this.btn_ShowMain.Name = "btn_ShowMain";
            this.btn_ShowMain.Size = new System.Drawing.Size(112, 54);
            this.btn_ShowMain.TabIndex = 1;
            this.btn_ShowMain.Text = "显示主界面";
            this.btn_ShowMain.UseVisualStyleBackColor = true;
            this.btn_ShowMain.Click += new System.EventHandler(this.btn_ShowMain_Click);
            // 
            // btn_Clear
            // 
            this.btn_Clear.Location = new System.Drawing.Point(259, 94);
            this.btn_Clear.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(112, 54);
            this.btn_Clear.TabIndex = 2;
            this.btn_Clear.Text = "清空重选";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // btn_Bianji
            // 
            this.btn_Bianji.Location = new System.Drawing.Point(91, 94);
            this.btn_Bianji.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Bianji.Name = "btn_Bianji";
            this.btn_Bianji.Size = new System.Drawing.Size(112, 54);
            this.btn_Bianji.TabIndex = 3;
            this.btn_Bianji.Text = "批量编辑";
            this.btn_Bianji.UseVisualStyleBackColor = true;
            this.btn_Bianji.Click += new System.EventHandler(this.btn_Bianji_Click);
            // 
            // Edit_Other
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(568, 158);
            this.Controls.Add(this.btn_Bianji);
            this.Controls.Add(this.btn_Clear);
            this.Controls.Add(this.btn_ShowMain);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "Edit_Other";
            this.Text = "批量编辑商品-其他";
            this.Load += new System.EventHandler(this.Edit_Other_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cb_DianPuFenlei;
        private System.Windows.Forms.CheckBox cb_goodsFenlei;
        private System.Windows.Forms.Button btn_ShowMain;
        private System.Windows.Forms.Button btn_Clear;
        private System.Windows.Forms.Button btn_Bianji;
        private System.Windows.Forms.CheckBox cb_shuxing;
        private System.Windows.Forms.CheckBox cb_yunfeimoban;
    }
}
