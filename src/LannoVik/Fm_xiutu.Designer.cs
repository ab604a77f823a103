namespace LannoVik
{
    partial class Fm_xiutu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_xiutu));
            this.label1 = new System.Windows.Forms.Label();
            this.rb_zhutu = new System.Windows.Forms.RadioButton();
            this.rb_xiangqing = new System.Windows.Forms.RadioButton();
            this.rb_sku = new System.Windows.Forms.RadioButton();
            this.cb_guolv = new System.Windows.Forms.CheckBox();
            this.cb_jinzhi = new System.Windows.Forms.CheckBox();
            this.txt_info = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_path = new System.Windows.Forms.TextBox();
            this.btn_xuanze = new System.Windows.Forms.Button();
            this.btn_Daoru = new System.Windows.Forms.Button();
            this.btn_chuli = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全不选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pb_Jindu = new System.Windows.Forms.ProgressBar();
            this.lblchuli = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "处理成：";
            // 
            // rb_zhutu
            // 
            this.rb_zhutu.AutoSize = true;
            this.rb_zhutu.Checked = true;
            this.rb_zhutu.Location = new System.Drawing.Point(108, 35);
            this.rb_zhutu.Name = "rb_zhutu";
            this.rb_zhutu.Size = new System.Drawing.Size(47, 16);
            this.rb_zhutu.TabIndex = 1;
            this.rb_zhutu.TabStop = true;
            this.rb_zhutu.Text = "主图";
            this.rb_zhutu.UseVisualStyleBackColor = true;
            // 
            // rb_xiangqing
            // 
            this.rb_xiangqing.AutoSize = true;
            this.rb_xiangqing.Location = new System.Drawing.Point(164, 35);
            this.rb_xiangqing.Name = "rb_xiangqing";
            this.rb_xiangqing.Size = new System.Drawing.Size(59, 16);
            this.rb_xiangqing.TabIndex = 3;
            this.rb_xiangqing.Text = "详情图";
            this.rb_xiangqing.UseVisualStyleBackColor = true;
            this.rb_xiangqing.Visible = false;
            // 
            // rb_sku
            // 
            this.rb_sku.AutoSize = true;
            this.rb_sku.Location = new System.Drawing.Point(232, 35);
            this.rb_sku.Name = "rb_sku";
            this.rb_sku.Size = new System.Drawing.Size(53, 16);
            this.rb_sku.TabIndex = 4;
            this.rb_sku.Text = "SKU图";
            this.rb_sku.UseVisualStyleBackColor = true;
            this.rb_sku.Visible = false;
            // 
            // cb_guolv
            // 
            this.cb_guolv.AutoSize = true;
            this.cb_guolv.Location = new System.Drawing.Point(395, 33);
            this.cb_guolv.Name = "cb_guolv";
            this.cb_guolv.Size = new System.Drawing.Size(72, 16);
            this.cb_guolv.TabIndex = 5;
            this.cb_guolv.Text = "过滤杂图";
            this.cb_guolv.UseVisualStyleBackColor = true;
            // 
            // cb_jinzhi
            // 
            this.cb_jinzhi.AutoSize = true;
            this.cb_jinzhi.Location = new System.Drawing.Point(473, 33);
            this.cb_jinzhi.Name = "cb_jinzhi";
            this.cb_jinzhi.Size = new System.Drawing.Size(108, 16);
            this.cb_jinzhi.TabIndex = 6;
            this.cb_jinzhi.Text = "处理后禁止重选";
            this.cb_jinzhi.UseVisualStyleBackColor = true;
            // 
            // txt_info
            // 
            this.txt_info.Location = new System.Drawing.Point(689, 14);
            this.txt_info.Multiline = true;
            this.txt_info.Name = "txt_info";
            this.txt_info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_info.Size = new System.Drawing.Size(183, 79);
            this.txt_info.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "保存目录：";
            // 
            // txt_path
            // 
            this.txt_path.Location = new System.Drawing.Point(108, 72);
            this.txt_path.Name = "txt_path";
            this.txt_path.Size = new System.Drawing.Size(275, 21);
            this.txt_path.TabIndex = 9;
            // 
            // btn_xuanze
            // 
            this.btn_xuanze.Location = new System.Drawing.Point(394, 70);
            this.btn_xuanze.Name = "btn_xuanze";
            this.btn_xuanze.Size = new System.Drawing.Size(49, 23);
            this.btn_xuanze.TabIndex = 10;
            this.btn_xuanze.Text = "选择";
            this.btn_xuanze.UseVisualStyleBackColor = true;
            this.btn_xuanze.Click += new System.EventHandler(this.btn_xuanze_Click);
            // 
            // btn_Daoru
            // 
            this.btn_Daoru.Location = new System.Drawing.Point(455, 61);
            this.btn_Daoru.Name = "btn_Daoru";
            this.btn_Daoru.Size = new System.Drawing.Size(108, 33);
            this.btn_Daoru.TabIndex = 11;
            this.btn_Daoru.Text = "批量导入图片";
            this.btn_Daoru.UseVisualStyleBackColor = true;
            this.btn_Daoru.Click += new System.EventHandler(this.btn_Daoru_Click);
            // 
            // btn_chuli
            // 
            this.btn_chuli.Location = new System.Drawing.Point(571, 61);
            this.btn_chuli.Name = "btn_chuli";
            this.btn_chuli.Size = new System.Drawing.Size(108, 33);
            this.btn_chuli.TabIndex = 12;
            this.btn_chuli.Text = "批量处理图片";
            this.btn_chuli.UseVisualStyleBackColor = true;
            this.btn_chuli.Click += new System.EventHandler(this.btn_chuli_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.ContextMenuStrip = this.contextMenuStrip1;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(39, 112);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(833, 515);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.全选ToolStripMenuItem,
            this.全不选ToolStripMenuItem,
            this.反选ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 全不选ToolStripMenuItem
            // 
            this.全不选ToolStripMenuItem.Name = "全不选ToolStripMenuItem";
            this.全不选ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.全不选ToolStripMenuItem.Text = "全不选";
            this.全不选ToolStripMenuItem.Click += new System.EventHandler(this.全不选ToolStripMenuItem_Click);
            // 
            // 反选ToolStripMenuItem
            // 
            this.反选ToolStripMenuItem.Name = "反选ToolStripMenuItem";
            this.反选ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.反选ToolStripMenuItem.Text = "反选";
            this.反选ToolStripMenuItem.Click += new System.EventHandler(this.反选ToolStripMenuItem_Click);
            // 
            // pb_Jindu
            // 
            this.pb_Jindu.Location = new System.Drawing.Point(39, 638);
            this.pb_Jindu.Name = "pb_Jindu";
            this.pb_Jindu.Size = new System.Drawing.Size(833, 16);
            this.pb_Jindu.TabIndex = 18;
            // 
            // lblchuli
            // 
            this.lblchuli.AutoSize = true;
            this.lblchuli.ForeColor = System.Drawing.Color.Red;
            this.lblchuli.Location = new System.Drawing.Point(340, 9);
            this.lblchuli.Name = "lblchuli";
            this.lblchuli.Size = new System.Drawing.Size(53, 12);
            this.lblchuli.TabIndex = 20;
            this.lblchuli.Text = "处理中！";
            this.lblchuli.Visible = false;
            // 
            // Fm_xiutu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(913, 661);
            this.Controls.Add(this.lblchuli);
            this.Controls.Add(this.pb_Jindu);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btn_chuli);
            this.Controls.Add(this.btn_Daoru);
            this.Controls.Add(this.btn_xuanze);
            this.Controls.Add(this.txt_path);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_info);
            this.Controls.Add(this.cb_jinzhi);
            this.Controls.Add(this.cb_guolv);
            this.Controls.Add(this.rb_sku);
            this.Controls.Add(this.rb_xiangqing);
            this.Controls.Add(this.rb_zhutu);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_xiutu";
            this.Text = "自动修图-可将图片一键修改成虾皮要求的尺寸比例，傻瓜式操作，简单便捷";
            this.Load += new System.EventHandler(this.Fm_xiutu_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rb_zhutu;
        private System.Windows.Forms.RadioButton rb_xiangqing;
        private System.Windows.Forms.RadioButton rb_sku;
        private System.Windows.Forms.CheckBox cb_guolv;
        private System.Windows.Forms.CheckBox cb_jinzhi;
        private System.Windows.Forms.TextBox txt_info;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_path;
        private System.Windows.Forms.Button btn_xuanze;
        private System.Windows.Forms.Button btn_Daoru;
        private System.Windows.Forms.Button btn_chuli;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ProgressBar pb_Jindu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全不选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反选ToolStripMenuItem;
        private System.Windows.Forms.Label lblchuli;
    }
}
