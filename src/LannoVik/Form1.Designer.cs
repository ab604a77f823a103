namespace LannoVik
{
    partial class Form1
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dgv_goods = new System.Windows.Forms.DataGridView();
            this.col_check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_kucun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_top = new System.Windows.Forms.Panel();
            this.flp_buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.txt_url = new System.Windows.Forms.TextBox();
            this.btn_caiji = new System.Windows.Forms.Button();
            this.txt_caiji_info = new System.Windows.Forms.TextBox();
            this.btn_UrlCaiji = new System.Windows.Forms.Button();
            this.btn_ZdCaiji = new System.Windows.Forms.Button();
            this.btn_DianPu = new System.Windows.Forms.Button();
            this.btn_Jiebang = new System.Windows.Forms.Button();
            this.btn_Sms = new System.Windows.Forms.Button();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.lbl_dianpu = new System.Windows.Forms.Label();
            this.lbl_zhanghao = new System.Windows.Forms.Label();
            this.lbl_youxiaoqi = new System.Windows.Forms.Label();
            this.lbl_count = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_goods)).BeginInit();
            this.panel_top.SuspendLayout();
            this.flp_buttons.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_goods
            // 
            this.dgv_goods.AllowUserToAddRows = false;
            this.dgv_goods.AutoGenerateColumns = false;
            this.dgv_goods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_goods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_check,
            this.col_id,
            this.col_title,
            this.col_price,
            this.col_kucun,
            this.col_state,
            this.col_result,
            this.col_url});
            this.dgv_goods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_goods.Location = new System.Drawing.Point(0, 0);
            this.dgv_goods.Name = "dgv_goods";
            this.dgv_goods.RowHeadersVisible = false;
            this.dgv_goods.Size = new System.Drawing.Size(984, 531);
            this.dgv_goods.TabIndex = 0;
            // 
            // col_check
            // 
            this.col_check.HeaderText = "选择";
            this.col_check.Name = "col_check";
            this.col_check.Width = 40;
            // 
            // col_id
            // 
            this.col_id.DataPropertyName = "id";
            this.col_id.HeaderText = "编号";
            this.col_id.Name = "col_id";
            this.col_id.ReadOnly = true;
            this.col_id.Width = 50;
            // 
            // col_title
            // 
            this.col_title.DataPropertyName = "goods_titile";
            this.col_title.HeaderText = "商品标题";
            this.col_title.Name = "col_title";
            this.col_title.ReadOnly = true;
            this.col_title.Width = 300;
            // 
            // col_price
            // 
            this.col_price.DataPropertyName = "goods_price";
            this.col_price.HeaderText = "价格";
            this.col_price.Name = "col_price";
            this.col_price.ReadOnly = true;
            this.col_price.Width = 80;
            // 
            // col_kucun
            // 
            this.col_kucun.DataPropertyName = "total_kucun";
            this.col_kucun.HeaderText = "库存";
            this.col_kucun.Name = "col_kucun";
            this.col_kucun.ReadOnly = true;
            this.col_kucun.Width = 60;
            // 
            // col_state
            // 
            this.col_state.DataPropertyName = "issue_state";
            this.col_state.HeaderText = "发布状态";
            this.col_state.Name = "col_state";
            this.col_state.ReadOnly = true;
            this.col_state.Width = 70;
            // 
            // col_result
            // 
            this.col_result.DataPropertyName = "issue_result";
            this.col_result.HeaderText = "发布结果";
            this.col_result.Name = "col_result";
            this.col_result.ReadOnly = true;
            this.col_result.Width = 150;
            // 
            // col_url
            // 
            this.col_url.DataPropertyName = "old_goods_url";
            this.col_url.HeaderText = "来源网址";
            this.col_url.Name = "col_url";
            this.col_url.ReadOnly = true;
            this.col_url.Width = 220;
            // 
            // panel_top
            // 
            this.panel_top.Controls.Add(this.flp_buttons);
            this.panel_top.Controls.Add(this.txt_caiji_info);
            this.panel_top.Controls.Add(this.btn_caiji);
            this.panel_top.Controls.Add(this.txt_url);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(984, 150);
            this.panel_top.TabIndex = 2;
            // 
            // flp_buttons
            // 
            this.flp_buttons.Controls.Add(this.btn_UrlCaiji);
            this.flp_buttons.Controls.Add(this.btn_ZdCaiji);
            this.flp_buttons.Controls.Add(this.btn_DianPu);
            this.flp_buttons.Controls.Add(this.btn_Jiebang);
            this.flp_buttons.Controls.Add(this.btn_Sms);
            this.flp_buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flp_buttons.Location = new System.Drawing.Point(0, 80);
            this.flp_buttons.Name = "flp_buttons";
            this.flp_buttons.Size = new System.Drawing.Size(984, 70);
            this.flp_buttons.TabIndex = 0;
            // 
            // txt_url
            // 
            this.txt_url.Location = new System.Drawing.Point(8, 6);
            this.txt_url.Multiline = true;
            this.txt_url.Name = "txt_url";
            this.txt_url.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_url.Size = new System.Drawing.Size(520, 68);
            this.txt_url.TabIndex = 0;
            // 
            // btn_caiji
            // 
            this.btn_caiji.Location = new System.Drawing.Point(536, 6);
            this.btn_caiji.Name = "btn_caiji";
            this.btn_caiji.Size = new System.Drawing.Size(75, 68);
            this.btn_caiji.TabIndex = 1;
            this.btn_caiji.Text = "采集";
            this.btn_caiji.UseVisualStyleBackColor = true;
            this.btn_caiji.Click += new System.EventHandler(this.btn_caiji_Click);
            // 
            // txt_caiji_info
            // 
            this.txt_caiji_info.Location = new System.Drawing.Point(619, 6);
            this.txt_caiji_info.Multiline = true;
            this.txt_caiji_info.Name = "txt_caiji_info";
            this.txt_caiji_info.ReadOnly = true;
            this.txt_caiji_info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_caiji_info.Size = new System.Drawing.Size(357, 68);
            this.txt_caiji_info.TabIndex = 2;
            // 
            // btn_UrlCaiji
            // 
            this.btn_UrlCaiji.Name = "btn_UrlCaiji";
            this.btn_UrlCaiji.Size = new System.Drawing.Size(85, 28);
            this.btn_UrlCaiji.TabIndex = 1;
            this.btn_UrlCaiji.Text = "整页采集";
            this.btn_UrlCaiji.UseVisualStyleBackColor = true;
            this.btn_UrlCaiji.Click += new System.EventHandler(this.btn_UrlCaiji_Click);
            // 
            // btn_ZdCaiji
            // 
            this.btn_ZdCaiji.Name = "btn_ZdCaiji";
            this.btn_ZdCaiji.Size = new System.Drawing.Size(85, 28);
            this.btn_ZdCaiji.TabIndex = 2;
            this.btn_ZdCaiji.Text = "整店采集";
            this.btn_ZdCaiji.UseVisualStyleBackColor = true;
            this.btn_ZdCaiji.Click += new System.EventHandler(this.btn_ZdCaiji_Click);
            // 
            // btn_DianPu
            // 
            this.btn_DianPu.Name = "btn_DianPu";
            this.btn_DianPu.Size = new System.Drawing.Size(85, 28);
            this.btn_DianPu.TabIndex = 0;
            this.btn_DianPu.Text = "店铺管理";
            this.btn_DianPu.UseVisualStyleBackColor = true;
            this.btn_DianPu.Click += new System.EventHandler(this.btn_DianPu_Click);
            // 
            // btn_Jiebang
            // 
            this.btn_Jiebang.Name = "btn_Jiebang";
            this.btn_Jiebang.Size = new System.Drawing.Size(85, 28);
            this.btn_Jiebang.TabIndex = 20;
            this.btn_Jiebang.Text = "解绑记录";
            this.btn_Jiebang.UseVisualStyleBackColor = true;
            this.btn_Jiebang.Click += new System.EventHandler(this.btn_Jiebang_Click);
            // 
            // btn_Sms
            // 
            this.btn_Sms.Name = "btn_Sms";
            this.btn_Sms.Size = new System.Drawing.Size(85, 28);
            this.btn_Sms.TabIndex = 21;
            this.btn_Sms.Text = "手机验证";
            this.btn_Sms.UseVisualStyleBackColor = true;
            this.btn_Sms.Click += new System.EventHandler(this.btn_Sms_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Controls.Add(this.lbl_dianpu);
            this.panel_bottom.Controls.Add(this.lbl_count);
            this.panel_bottom.Controls.Add(this.lbl_youxiaoqi);
            this.panel_bottom.Controls.Add(this.lbl_zhanghao);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 531);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(984, 30);
            this.panel_bottom.TabIndex = 1;
            // 
            // lbl_zhanghao
            // 
            this.lbl_zhanghao.AutoSize = true;
            this.lbl_zhanghao.Location = new System.Drawing.Point(12, 9);
            this.lbl_zhanghao.Name = "lbl_zhanghao";
            this.lbl_zhanghao.Size = new System.Drawing.Size(41, 12);
            this.lbl_zhanghao.TabIndex = 0;
            this.lbl_zhanghao.Text = "账号：";
            // 
            // lbl_youxiaoqi
            // 
            this.lbl_youxiaoqi.AutoSize = true;
            this.lbl_youxiaoqi.Location = new System.Drawing.Point(240, 9);
            this.lbl_youxiaoqi.Name = "lbl_youxiaoqi";
            this.lbl_youxiaoqi.Size = new System.Drawing.Size(53, 12);
            this.lbl_youxiaoqi.TabIndex = 1;
            this.lbl_youxiaoqi.Text = "有效期：";
            // 
            // lbl_count
            // 
            this.lbl_count.AutoSize = true;
            this.lbl_count.Location = new System.Drawing.Point(500, 9);
            this.lbl_count.Name = "lbl_count";
            this.lbl_count.Size = new System.Drawing.Size(53, 12);
            this.lbl_count.TabIndex = 2;
            this.lbl_count.Text = "商品数：";
            // 
            // lbl_dianpu
            // 
            this.lbl_dianpu.AutoSize = true;
            this.lbl_dianpu.Location = new System.Drawing.Point(640, 9);
            this.lbl_dianpu.Name = "lbl_dianpu";
            this.lbl_dianpu.Size = new System.Drawing.Size(65, 12);
            this.lbl_dianpu.TabIndex = 3;
            this.lbl_dianpu.Text = "当前店铺：";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.dgv_goods);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.panel_bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品助手";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_goods)).EndInit();
            this.flp_buttons.ResumeLayout(false);
            this.panel_top.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView dgv_goods;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_check;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_title;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_kucun;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_state;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_result;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_url;
        private System.Windows.Forms.Panel panel_top;
        public System.Windows.Forms.TextBox txt_url;
        public System.Windows.Forms.Button btn_caiji;
        public System.Windows.Forms.TextBox txt_caiji_info;
        public System.Windows.Forms.Button btn_UrlCaiji;
        public System.Windows.Forms.Button btn_ZdCaiji;
        private System.Windows.Forms.FlowLayoutPanel flp_buttons;
        public System.Windows.Forms.Button btn_DianPu;
        public System.Windows.Forms.Button btn_Jiebang;
        public System.Windows.Forms.Button btn_Sms;
        private System.Windows.Forms.Panel panel_bottom;
        public System.Windows.Forms.Label lbl_dianpu;
        private System.Windows.Forms.Label lbl_zhanghao;
        private System.Windows.Forms.Label lbl_youxiaoqi;
        private System.Windows.Forms.Label lbl_count;
    }
}
