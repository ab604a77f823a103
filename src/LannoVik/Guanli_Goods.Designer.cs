namespace LannoVik
{
    partial class Guanli_Goods
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Guanli_Goods));
            this.rb_Chushou = new System.Windows.Forms.RadioButton();
            this.rb_Xiajia = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_yeShu2 = new System.Windows.Forms.TextBox();
            this.tb_yeShu1 = new System.Windows.Forms.TextBox();
            this.btn_Jiazai = new System.Windows.Forms.Button();
            this.btn_stopJiazai = new System.Windows.Forms.Button();
            this.rb_PL_Shangjia = new System.Windows.Forms.RadioButton();
            this.rb_PL_Xiajia = new System.Windows.Forms.RadioButton();
            this.rb_PL_Shanchu = new System.Windows.Forms.RadioButton();
            this.btn_Chuli = new System.Windows.Forms.Button();
            this.txt_info = new System.Windows.Forms.TextBox();
            this.cb_BiaoTi_key = new System.Windows.Forms.CheckBox();
            this.txt_key = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pb_Jindu = new System.Windows.Forms.ProgressBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_jiagejiazai = new System.Windows.Forms.CheckBox();
            this.txt_jiage1 = new System.Windows.Forms.TextBox();
            this.txt_jiage2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_Chushou
            // 
            this.rb_Chushou.AutoSize = true;
            this.rb_Chushou.Checked = true;
            this.rb_Chushou.Location = new System.Drawing.Point(12, 12);
            this.rb_Chushou.Name = "rb_Chushou";
            this.rb_Chushou.Size = new System.Drawing.Size(59, 16);
            this.rb_Chushou.TabIndex = 0;
            this.rb_Chushou.TabStop = true;
            this.rb_Chushou.Text = "出售中";
            this.rb_Chushou.UseVisualStyleBackColor = true;
            // 
            // rb_Xiajia
            // 
            this.rb_Xiajia.AutoSize = true;
            this.rb_Xiajia.Location = new System.Drawing.Point(89, 12);
            this.rb_Xiajia.Name = "rb_Xiajia";
            this.rb_Xiajia.Size = new System.Drawing.Size(59, 16);
            this.rb_Xiajia.TabIndex = 1;
            this.rb_Xiajia.Text = "已下架";
            this.rb_Xiajia.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "页数：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "—";
            // 
            // tb_yeShu2
            // 
            this.tb_yeShu2.Location = new System.Drawing.Point(110, 38);
            this.tb_yeShu2.Name = "tb_yeShu2";
            this.tb_yeShu2.Size = new System.Drawing.Size(33, 21);
            this.tb_yeShu2.TabIndex = 5;
            this.tb_yeShu2.Text = "2";
            this.tb_yeShu2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_yeShu2_KeyPress);
            // 
            // tb_yeShu1
            // 
            this.tb_yeShu1.Location = new System.Drawing.Point(59, 38);
            this.tb_yeShu1.Name = "tb_yeShu1";
            this.tb_yeShu1.Size = new System.Drawing.Size(33, 21);
            this.tb_yeShu1.TabIndex = 6;
            this.tb_yeShu1.Text = "1";
            this.tb_yeShu1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_yeShu1_KeyPress);
            // 
            // btn_Jiazai
            // 
            this.btn_Jiazai.Location = new System.Drawing.Point(154, 12);
            this.btn_Jiazai.Name = "btn_Jiazai";
            this.btn_Jiazai.Size = new System.Drawing.Size(86, 47);
            this.btn_Jiazai.TabIndex = 7;
            this.btn_Jiazai.Text = "加载商品";
            this.btn_Jiazai.UseVisualStyleBackColor = true;
            this.btn_Jiazai.Click += new System.EventHandler(this.btn_Jiazai_Click);
            // 
            // btn_stopJiazai
            // 
            this.btn_stopJiazai.Location = new System.Drawing.Point(262, 12);
            this.btn_stopJiazai.Name = "btn_stopJiazai";
            this.btn_stopJiazai.Size = new System.Drawing.Size(86, 47);
            this.btn_stopJiazai.TabIndex = 8;
            this.btn_stopJiazai.Text = "停止加载";
            this.btn_stopJiazai.UseVisualStyleBackColor = true;
            this.btn_stopJiazai.Click += new System.EventHandler(this.btn_stopJiazai_Click);
            // 
            // rb_PL_Shangjia
            // 
            this.rb_PL_Shangjia.AutoSize = true;
            this.rb_PL_Shangjia.Location = new System.Drawing.Point(6, 20);
            this.rb_PL_Shangjia.Name = "rb_PL_Shangjia";
            this.rb_PL_Shangjia.Size = new System.Drawing.Size(71, 16);
            this.rb_PL_Shangjia.TabIndex = 9;
            this.rb_PL_Shangjia.Text = "批量上架";
            this.rb_PL_Shangjia.UseVisualStyleBackColor = true;
            // 
            // rb_PL_Xiajia
            // 
            this.rb_PL_Xiajia.AutoSize = true;
            this.rb_PL_Xiajia.Checked = true;
            this.rb_PL_Xiajia.Location = new System.Drawing.Point(83, 20);
            this.rb_PL_Xiajia.Name = "rb_PL_Xiajia";
            this.rb_PL_Xiajia.Size = new System.Drawing.Size(71, 16);
            this.rb_PL_Xiajia.TabIndex = 10;
            this.rb_PL_Xiajia.TabStop = true;
            this.rb_PL_Xiajia.Text = "批量下架";
            this.rb_PL_Xiajia.UseVisualStyleBackColor = true;
            // 
            // rb_PL_Shanchu
            // 
            this.rb_PL_Shanchu.AutoSize = true;
            this.rb_PL_Shanchu.Location = new System.Drawing.Point(154, 20);
            this.rb_PL_Shanchu.Name = "rb_PL_Shanchu";
            this.rb_PL_Shanchu.Size = new System.Drawing.Size(71, 16);
            this.rb_PL_Shanchu.TabIndex = 11;
            this.rb_PL_Shanchu.Text = "批量删除";
            this.rb_PL_Shanchu.UseVisualStyleBackColor = true;
            // 
            // btn_Chuli
            // 
            this.btn_Chuli.Location = new System.Drawing.Point(595, 12);
            this.btn_Chuli.Name = "btn_Chuli";
            this.btn_Chuli.Size = new System.Drawing.Size(86, 47);
            this.btn_Chuli.TabIndex = 12;
            this.btn_Chuli.Text = "批量处理";
            this.btn_Chuli.UseVisualStyleBackColor = true;
            this.btn_Chuli.Click += new System.EventHandler(this.btn_Chuli_Click);
            // 
            // txt_info
            // 
            this.txt_info.Location = new System.Drawing.Point(687, 11);
            this.txt_info.Multiline = true;
            this.txt_info.Name = "txt_info";
            this.txt_info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_info.Size = new System.Drawing.Size(165, 58);
            this.txt_info.TabIndex = 13;
            // 
            // cb_BiaoTi_key
            // 
            this.cb_BiaoTi_key.AutoSize = true;
            this.cb_BiaoTi_key.Location = new System.Drawing.Point(14, 70);
            this.cb_BiaoTi_key.Name = "cb_BiaoTi_key";
            this.cb_BiaoTi_key.Size = new System.Drawing.Size(132, 16);
            this.cb_BiaoTi_key.TabIndex = 14;
            this.cb_BiaoTi_key.Text = "按标题关键字加载：";
            this.cb_BiaoTi_key.UseVisualStyleBackColor = true;
            // 
            // txt_key
            // 
            this.txt_key.Location = new System.Drawing.Point(152, 69);
            this.txt_key.Name = "txt_key";
            this.txt_key.Size = new System.Drawing.Size(196, 21);
            this.txt_key.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(358, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(263, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "<- 商品标题包含关键词的加载，不包含的不加载";
            // 
            // pb_Jindu
            // 
            this.pb_Jindu.Location = new System.Drawing.Point(14, 681);
            this.pb_Jindu.Name = "pb_Jindu";
            this.pb_Jindu.Size = new System.Drawing.Size(838, 16);
            this.pb_Jindu.TabIndex = 17;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.ContextMenuStrip = this.contextMenuStrip1;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(14, 118);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(838, 556);
            this.flowLayoutPanel1.TabIndex = 18;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem1.Text = "全选";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem2.Text = "全不选";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem3.Text = "反选";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_PL_Shangjia);
            this.groupBox1.Controls.Add(this.rb_PL_Xiajia);
            this.groupBox1.Controls.Add(this.rb_PL_Shanchu);
            this.groupBox1.Location = new System.Drawing.Point(354, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 56);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型";
            // 
            // cb_jiagejiazai
            // 
            this.cb_jiagejiazai.AutoSize = true;
            this.cb_jiagejiazai.Location = new System.Drawing.Point(14, 94);
            this.cb_jiagejiazai.Name = "cb_jiagejiazai";
            this.cb_jiagejiazai.Size = new System.Drawing.Size(120, 16);
            this.cb_jiagejiazai.TabIndex = 20;
            this.cb_jiagejiazai.Text = "按商品价格加载：";
            this.cb_jiagejiazai.UseVisualStyleBackColor = true;
            // 
            // txt_jiage1
            // 
            this.txt_jiage1.Location = new System.Drawing.Point(152, 92);
            this.txt_jiage1.Name = "txt_jiage1";
            this.txt_jiage1.Size = new System.Drawing.Size(89, 21);
            this.txt_jiage1.TabIndex = 21;
            // 
            // txt_jiage2
            // 
            this.txt_jiage2.Location = new System.Drawing.Point(260, 92);
            this.txt_jiage2.Name = "txt_jiage2";
            this.txt_jiage2.Size = new System.Drawing.Size(89, 21);
            this.txt_jiage2.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(244, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(358, 97);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "元";
            // 
            // Guanli_Goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(874, 703);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_jiage2);
            this.Controls.Add(this.txt_jiage1);
            this.Controls.Add(this.cb_jiagejiazai);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.pb_Jindu);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_key);
            this.Controls.Add(this.cb_BiaoTi_key);
            this.Controls.Add(this.txt_info);
            this.Controls.Add(this.btn_Chuli);
            this.Controls.Add(this.btn_stopJiazai);
            this.Controls.Add(this.btn_Jiazai);
            this.Controls.Add(this.tb_yeShu1);
            this.Controls.Add(this.tb_yeShu2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rb_Xiajia);
            this.Controls.Add(this.rb_Chushou);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Guanli_Goods";
            this.Text = "批量管理商品";
            this.SizeChanged += new System.EventHandler(this.Guanli_Goods_AutoSizeChanged);
            this.Load += new System.EventHandler(this.Guanli_Goods_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rb_Chushou;
        private System.Windows.Forms.RadioButton rb_Xiajia;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_yeShu2;
        private System.Windows.Forms.TextBox tb_yeShu1;
        private System.Windows.Forms.Button btn_Jiazai;
        private System.Windows.Forms.Button btn_stopJiazai;
        private System.Windows.Forms.RadioButton rb_PL_Shangjia;
        private System.Windows.Forms.RadioButton rb_PL_Xiajia;
        private System.Windows.Forms.RadioButton rb_PL_Shanchu;
        private System.Windows.Forms.Button btn_Chuli;
        private System.Windows.Forms.TextBox txt_info;
        private System.Windows.Forms.CheckBox cb_BiaoTi_key;
        private System.Windows.Forms.TextBox txt_key;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar pb_Jindu;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.CheckBox cb_jiagejiazai;
        private System.Windows.Forms.TextBox txt_jiage1;
        private System.Windows.Forms.TextBox txt_jiage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
