namespace LannoVik
{
    partial class EditImg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditImg));
            this.btnShowHave = new System.Windows.Forms.Button();
            this.btnImportLocalImg = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnClearSelect = new System.Windows.Forms.Button();
            this.txtLoadJd = new System.Windows.Forms.TextBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.PbJinDu = new System.Windows.Forms.ProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnShowHave
            // 
            this.btnShowHave.Location = new System.Drawing.Point(19, 17);
            this.btnShowHave.Margin = new System.Windows.Forms.Padding(2);
            this.btnShowHave.Name = "btnShowHave";
            this.btnShowHave.Size = new System.Drawing.Size(94, 37);
            this.btnShowHave.TabIndex = 0;
            this.btnShowHave.Text = "显示现有图片";
            this.btnShowHave.UseVisualStyleBackColor = true;
            this.btnShowHave.Click += new System.EventHandler(this.btnShowHave_Click);
            // 
            // btnImportLocalImg
            // 
            this.btnImportLocalImg.Location = new System.Drawing.Point(141, 17);
            this.btnImportLocalImg.Margin = new System.Windows.Forms.Padding(2);
            this.btnImportLocalImg.Name = "btnImportLocalImg";
            this.btnImportLocalImg.Size = new System.Drawing.Size(94, 37);
            this.btnImportLocalImg.TabIndex = 1;
            this.btnImportLocalImg.Text = "导入本地图片";
            this.btnImportLocalImg.UseVisualStyleBackColor = true;
            this.btnImportLocalImg.Click += new System.EventHandler(this.btnImportLocalImg_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(250, 18);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "主图";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(250, 38);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(83, 16);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "穿着效果图";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(329, 17);
            this.radioButton3.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(53, 16);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.Text = "SKU图";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(523, 17);
            this.btnClearAll.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(94, 37);
            this.btnClearAll.TabIndex = 6;
            this.btnClearAll.Text = "清空全部数组";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnClearSelect
            // 
            this.btnClearSelect.Location = new System.Drawing.Point(418, 17);
            this.btnClearSelect.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearSelect.Name = "btnClearSelect";
            this.btnClearSelect.Size = new System.Drawing.Size(94, 37);
            this.btnClearSelect.TabIndex = 7;
            this.btnClearSelect.Text = "清空选中图组";
            this.btnClearSelect.UseVisualStyleBackColor = true;
            this.btnClearSelect.Click += new System.EventHandler(this.btnClearSelect_Click);
            // 
            // txtLoadJd
            // 
            this.txtLoadJd.Location = new System.Drawing.Point(621, 10);
            this.txtLoadJd.Margin = new System.Windows.Forms.Padding(2);
            this.txtLoadJd.Multiline = true;
            this.txtLoadJd.Name = "txtLoadJd";
            this.txtLoadJd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLoadJd.Size = new System.Drawing.Size(212, 71);
            this.txtLoadJd.TabIndex = 8;
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Location = new System.Drawing.Point(19, 65);
            this.cbAll.Margin = new System.Windows.Forms.Padding(2);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(192, 16);
            this.cbAll.TabIndex = 9;
            this.cbAll.Text = "导入本地图片后同时显示现有图";
            this.cbAll.UseVisualStyleBackColor = true;
            // 
            // PbJinDu
            // 
            this.PbJinDu.Location = new System.Drawing.Point(19, 640);
            this.PbJinDu.Margin = new System.Windows.Forms.Padding(2);
            this.PbJinDu.Name = "PbJinDu";
            this.PbJinDu.Size = new System.Drawing.Size(813, 18);
            this.PbJinDu.TabIndex = 11;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(19, 92);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(813, 555);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(329, 38);
            this.radioButton4.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(83, 16);
            this.radioButton4.TabIndex = 13;
            this.radioButton4.Text = "整体款式图";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Visible = false;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(250, 60);
            this.radioButton5.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(83, 16);
            this.radioButton5.TabIndex = 14;
            this.radioButton5.Text = "细节做工图";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.Visible = false;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(329, 60);
            this.radioButton6.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(83, 16);
            this.radioButton6.TabIndex = 15;
            this.radioButton6.Text = "产品介绍图";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.Visible = false;
            // 
            // EditImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(849, 599);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton6);
            this.Controls.Add(this.radioButton5);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.PbJinDu);
            this.Controls.Add(this.cbAll);
            this.Controls.Add(this.txtLoadJd);
            this.Controls.Add(this.btnClearSelect);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.btnImportLocalImg);
            this.Controls.Add(this.btnShowHave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "EditImg";
            this.Text = "请选择图片分组 提示：点击小方框就可加入图组，图片点击的顺序就是上传图片的顺序，可根据自己需要的顺序点击";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditImg_FormClosed);
            this.Load += new System.EventHandler(this.EditImg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnShowHave;
        private System.Windows.Forms.Button btnImportLocalImg;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnClearSelect;
        private System.Windows.Forms.TextBox txtLoadJd;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.ProgressBar PbJinDu;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
    }
}
