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
            this.col_huohao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_kucun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_fenlei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_yunfei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_oldprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_dpfenlei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_shuxing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_top = new System.Windows.Forms.Panel();
            this.flp_buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.txt_url = new System.Windows.Forms.TextBox();
            this.btn_caiji = new System.Windows.Forms.Button();
            this.txt_caiji_info = new System.Windows.Forms.TextBox();
            this.btn_UrlCaiji = new System.Windows.Forms.Button();
            this.btn_ZdCaiji = new System.Windows.Forms.Button();
            this.btn_DianPu = new System.Windows.Forms.Button();
            this.btn_fabu = new System.Windows.Forms.Button();

            this.btn_Guanli = new System.Windows.Forms.Button();
            this.btn_Zhekou = new System.Windows.Forms.Button();

            this.btn_biaoti = new System.Windows.Forms.Button();
            this.btn_jiage = new System.Windows.Forms.Button();
            this.btn_kucun = new System.Windows.Forms.Button();
            this.btn_other = new System.Windows.Forms.Button();
            this.btn_sku = new System.Windows.Forms.Button();
            this.btn_tupian = new System.Windows.Forms.Button();
            this.btn_xiutu = new System.Windows.Forms.Button();
            this.panel_right = new System.Windows.Forms.Panel();
            this.gb_other = new System.Windows.Forms.GroupBox();
            this.btn_load_other = new System.Windows.Forms.Button();
            this.cb_fenlei = new System.Windows.Forms.ComboBox();
            this.dgv_shuxing = new System.Windows.Forms.DataGridView();
            this.col_sx_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sx_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_yunfei = new System.Windows.Forms.ComboBox();
            this.clb_dpfenlei = new System.Windows.Forms.CheckedListBox();
            this.lv_img = new System.Windows.Forms.ListView();
            this.ch_img_type = new System.Windows.Forms.ColumnHeader();
            this.ch_img_url = new System.Windows.Forms.ColumnHeader();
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
            this.col_huohao,
            this.col_price,
            this.col_kucun,
            this.col_state,
            this.col_result,
            this.col_url,
            this.col_fenlei,
            this.col_yunfei,
            this.col_oldprice,
            this.col_time,
            this.col_dpfenlei,
            this.col_shuxing});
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
            this.col_title.Width = 260;
            // 
            // col_huohao
            // 
            this.col_huohao.DataPropertyName = "goods_h_no";
            this.col_huohao.HeaderText = "货号";
            this.col_huohao.Name = "col_huohao";
            this.col_huohao.ReadOnly = true;
            this.col_huohao.Width = 70;
            // 
            // col_price
            // 
            this.col_price.DataPropertyName = "goods_price";
            this.col_price.HeaderText = "价格";
            this.col_price.Name = "col_price";
            this.col_price.ReadOnly = true;
            this.col_price.Width = 70;
            // 
            // col_kucun
            // 
            this.col_kucun.DataPropertyName = "total_kucun";
            this.col_kucun.HeaderText = "库存";
            this.col_kucun.Name = "col_kucun";
            this.col_kucun.ReadOnly = true;
            this.col_kucun.Width = 50;
            // 
            // col_state
            // 
            this.col_state.DataPropertyName = "issue_state";
            this.col_state.HeaderText = "发布状态";
            this.col_state.Name = "col_state";
            this.col_state.ReadOnly = true;
            this.col_state.Width = 60;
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
            this.col_url.Width = 200;
            // 
            // col_fenlei
            // 
            this.col_fenlei.DataPropertyName = "goods_fenlei_name";
            this.col_fenlei.HeaderText = "商品类目";
            this.col_fenlei.Name = "col_fenlei";
            this.col_fenlei.ReadOnly = true;
            this.col_fenlei.Width = 120;
            // 
            // col_yunfei
            // 
            this.col_yunfei.DataPropertyName = "yunfei_moban_name";
            this.col_yunfei.HeaderText = "运费模板";
            this.col_yunfei.Name = "col_yunfei";
            this.col_yunfei.ReadOnly = true;
            this.col_yunfei.Width = 100;
            // 
            // col_oldprice
            // 
            this.col_oldprice.DataPropertyName = "goods_old_price";
            this.col_oldprice.HeaderText = "原价";
            this.col_oldprice.Name = "col_oldprice";
            this.col_oldprice.ReadOnly = true;
            this.col_oldprice.Width = 60;
            // 
            // col_time
            // 
            this.col_time.DataPropertyName = "save_time";
            this.col_time.HeaderText = "采集时间";
            this.col_time.Name = "col_time";
            this.col_time.ReadOnly = true;
            this.col_time.Width = 120;
            // 
            // col_dpfenlei
            // 
            this.col_dpfenlei.DataPropertyName = "dianpu_fenlei_id";
            this.col_dpfenlei.HeaderText = "店铺分类";
            this.col_dpfenlei.Name = "col_dpfenlei";
            this.col_dpfenlei.ReadOnly = true;
            this.col_dpfenlei.Width = 80;
            // 
            // col_shuxing
            // 
            this.col_shuxing.DataPropertyName = "goods_property";
            this.col_shuxing.HeaderText = "商品属性";
            this.col_shuxing.Name = "col_shuxing";
            this.col_shuxing.ReadOnly = true;
            this.col_shuxing.Width = 150;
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
            this.flp_buttons.Controls.Add(this.btn_biaoti);
            this.flp_buttons.Controls.Add(this.btn_jiage);
            this.flp_buttons.Controls.Add(this.btn_kucun);
            this.flp_buttons.Controls.Add(this.btn_other);
            this.flp_buttons.Controls.Add(this.btn_sku);
            this.flp_buttons.Controls.Add(this.btn_tupian);
            this.flp_buttons.Controls.Add(this.btn_xiutu);
            this.flp_buttons.Controls.Add(this.btn_fabu);
            this.flp_buttons.Controls.Add(this.btn_DianPu);
            this.flp_buttons.Controls.Add(this.btn_Guanli);
            this.flp_buttons.Controls.Add(this.btn_Zhekou);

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
            // btn_biaoti
            // 
            this.btn_biaoti.Name = "btn_biaoti";
            this.btn_biaoti.Size = new System.Drawing.Size(85, 28);
            this.btn_biaoti.TabIndex = 3;
            this.btn_biaoti.Text = "编辑标题";
            this.btn_biaoti.UseVisualStyleBackColor = true;
            this.btn_biaoti.Click += new System.EventHandler(this.btn_biaoti_Click);
            // 
            // btn_jiage
            // 
            this.btn_jiage.Name = "btn_jiage";
            this.btn_jiage.Size = new System.Drawing.Size(85, 28);
            this.btn_jiage.TabIndex = 4;
            this.btn_jiage.Text = "编辑价格";
            this.btn_jiage.UseVisualStyleBackColor = true;
            this.btn_jiage.Click += new System.EventHandler(this.btn_jiage_Click);
            // 
            // btn_kucun
            // 
            this.btn_kucun.Name = "btn_kucun";
            this.btn_kucun.Size = new System.Drawing.Size(85, 28);
            this.btn_kucun.TabIndex = 5;
            this.btn_kucun.Text = "编辑库存";
            this.btn_kucun.UseVisualStyleBackColor = true;
            this.btn_kucun.Click += new System.EventHandler(this.btn_kucun_Click);
            // 
            // btn_other
            // 
            this.btn_other.Name = "btn_other";
            this.btn_other.Size = new System.Drawing.Size(85, 28);
            this.btn_other.TabIndex = 6;
            this.btn_other.Text = "编辑其他";
            this.btn_other.UseVisualStyleBackColor = true;
            this.btn_other.Click += new System.EventHandler(this.btn_other_Click);
            // 
            // btn_sku
            // 
            this.btn_sku.Name = "btn_sku";
            this.btn_sku.Size = new System.Drawing.Size(85, 28);
            this.btn_sku.TabIndex = 7;
            this.btn_sku.Text = "编辑SKU";
            this.btn_sku.UseVisualStyleBackColor = true;
            this.btn_sku.Click += new System.EventHandler(this.btn_sku_Click);
            // 
            // btn_tupian
            // 
            this.btn_tupian.Name = "btn_tupian";
            this.btn_tupian.Size = new System.Drawing.Size(85, 28);
            this.btn_tupian.TabIndex = 8;
            this.btn_tupian.Text = "图片分组";
            this.btn_tupian.UseVisualStyleBackColor = true;
            this.btn_tupian.Click += new System.EventHandler(this.btn_tupian_Click);
            // 
            // btn_xiutu
            // 
            this.btn_xiutu.Name = "btn_xiutu";
            this.btn_xiutu.Size = new System.Drawing.Size(85, 28);
            this.btn_xiutu.TabIndex = 9;
            this.btn_xiutu.Text = "自动修图";
            this.btn_xiutu.UseVisualStyleBackColor = true;
            this.btn_xiutu.Click += new System.EventHandler(this.btn_xiutu_Click);
            // 
            // lv_img
            // 
            this.lv_img.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_img_type,
            this.ch_img_url});
            this.lv_img.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_img.FullRowSelect = true;
            this.lv_img.Name = "lv_img";
            this.lv_img.Size = new System.Drawing.Size(300, 300);
            this.lv_img.TabIndex = 3;
            this.lv_img.UseCompatibleStateImageBehavior = false;
            this.lv_img.View = System.Windows.Forms.View.Details;
            // 
            // panel_right
            // 
            this.panel_right.Controls.Add(this.lv_img);
            this.panel_right.Controls.Add(this.gb_other);
            this.panel_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_right.Name = "panel_right";
            this.panel_right.Size = new System.Drawing.Size(300, 300);
            this.panel_right.TabIndex = 4;
            // 
            // gb_other
            // 
            this.gb_other.Controls.Add(this.clb_dpfenlei);
            this.gb_other.Controls.Add(this.cb_yunfei);
            this.gb_other.Controls.Add(this.dgv_shuxing);
            this.gb_other.Controls.Add(this.cb_fenlei);
            this.gb_other.Controls.Add(this.btn_load_other);
            this.gb_other.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gb_other.Name = "gb_other";
            this.gb_other.Size = new System.Drawing.Size(300, 270);
            this.gb_other.TabIndex = 1;
            this.gb_other.TabStop = false;
            this.gb_other.Text = "商品类目、属性、运费模板、店铺分类";
            // 
            // btn_load_other
            // 
            this.btn_load_other.Location = new System.Drawing.Point(6, 18);
            this.btn_load_other.Name = "btn_load_other";
            this.btn_load_other.Size = new System.Drawing.Size(288, 24);
            this.btn_load_other.TabIndex = 0;
            this.btn_load_other.Text = "从当前店铺加载";
            this.btn_load_other.UseVisualStyleBackColor = true;
            this.btn_load_other.Click += new System.EventHandler(this.btn_load_other_Click);
            // 
            // cb_fenlei
            // 
            this.cb_fenlei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fenlei.Location = new System.Drawing.Point(6, 48);
            this.cb_fenlei.Name = "cb_fenlei";
            this.cb_fenlei.Size = new System.Drawing.Size(288, 20);
            this.cb_fenlei.TabIndex = 1;
            this.cb_fenlei.SelectedIndexChanged += new System.EventHandler(this.cb_fenlei_SelectedIndexChanged);
            // 
            // dgv_shuxing
            // 
            this.dgv_shuxing.AllowUserToAddRows = false;
            this.dgv_shuxing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_sx_name,
            this.col_sx_value});
            this.dgv_shuxing.Location = new System.Drawing.Point(6, 74);
            this.dgv_shuxing.Name = "dgv_shuxing";
            this.dgv_shuxing.RowHeadersVisible = false;
            this.dgv_shuxing.Size = new System.Drawing.Size(288, 100);
            this.dgv_shuxing.TabIndex = 2;
            this.dgv_shuxing.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_shuxing_CellEndEdit);
            // 
            // col_sx_name
            // 
            this.col_sx_name.HeaderText = "属性";
            this.col_sx_name.Name = "col_sx_name";
            this.col_sx_name.ReadOnly = true;
            this.col_sx_name.Width = 120;
            // 
            // col_sx_value
            // 
            this.col_sx_value.HeaderText = "属性值";
            this.col_sx_value.Name = "col_sx_value";
            this.col_sx_value.Width = 145;
            // 
            // cb_yunfei
            // 
            this.cb_yunfei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_yunfei.Location = new System.Drawing.Point(6, 180);
            this.cb_yunfei.Name = "cb_yunfei";
            this.cb_yunfei.Size = new System.Drawing.Size(288, 20);
            this.cb_yunfei.TabIndex = 3;
            this.cb_yunfei.SelectedIndexChanged += new System.EventHandler(this.cb_yunfei_SelectedIndexChanged);
            // 
            // clb_dpfenlei
            // 
            this.clb_dpfenlei.CheckOnClick = true;
            this.clb_dpfenlei.Location = new System.Drawing.Point(6, 206);
            this.clb_dpfenlei.Name = "clb_dpfenlei";
            this.clb_dpfenlei.Size = new System.Drawing.Size(288, 58);
            this.clb_dpfenlei.TabIndex = 4;
            this.clb_dpfenlei.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_dpfenlei_ItemCheck);
            // 
            // ch_img_type
            // 
            this.ch_img_type.Text = "图片分组";
            this.ch_img_type.Width = 70;
            // 
            // ch_img_url
            // 
            this.ch_img_url.Text = "图片";
            this.ch_img_url.Width = 220;
            // 
            // btn_Guanli
            // 
            this.btn_Guanli.Name = "btn_Guanli";
            this.btn_Guanli.Size = new System.Drawing.Size(85, 28);
            this.btn_Guanli.TabIndex = 12;
            this.btn_Guanli.Text = "批量管理商品";
            this.btn_Guanli.UseVisualStyleBackColor = true;
            this.btn_Guanli.Click += new System.EventHandler(this.btn_Guanli_Click);
            // 
            // btn_Zhekou
            // 
            this.btn_Zhekou.Name = "btn_Zhekou";
            this.btn_Zhekou.Size = new System.Drawing.Size(85, 28);
            this.btn_Zhekou.TabIndex = 13;
            this.btn_Zhekou.Text = "限时折扣";
            this.btn_Zhekou.UseVisualStyleBackColor = true;
            this.btn_Zhekou.Click += new System.EventHandler(this.btn_Zhekou_Click);
            // 
            // btn_fabu
            // 
            this.btn_fabu.Name = "btn_fabu";
            this.btn_fabu.Size = new System.Drawing.Size(85, 28);
            this.btn_fabu.TabIndex = 10;
            this.btn_fabu.Text = "发布商品";
            this.btn_fabu.UseVisualStyleBackColor = true;
            this.btn_fabu.Click += new System.EventHandler(this.btn_fabu_Click);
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
            this.Controls.Add(this.panel_right);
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
        private System.Windows.Forms.DataGridViewTextBoxColumn col_huohao;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_kucun;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_state;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_result;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_url;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_fenlei;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_yunfei;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_oldprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_dpfenlei;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_shuxing;
        private System.Windows.Forms.Panel panel_top;
        public System.Windows.Forms.TextBox txt_url;
        public System.Windows.Forms.Button btn_caiji;
        public System.Windows.Forms.TextBox txt_caiji_info;
        public System.Windows.Forms.Button btn_UrlCaiji;
        public System.Windows.Forms.Button btn_ZdCaiji;
        private System.Windows.Forms.FlowLayoutPanel flp_buttons;
        public System.Windows.Forms.Button btn_DianPu;
        public System.Windows.Forms.Button btn_fabu;

        public System.Windows.Forms.Button btn_Guanli;
        public System.Windows.Forms.Button btn_Zhekou;

        public System.Windows.Forms.Button btn_biaoti;
        public System.Windows.Forms.Button btn_jiage;
        public System.Windows.Forms.Button btn_kucun;
        public System.Windows.Forms.Button btn_other;
        public System.Windows.Forms.Button btn_sku;
        public System.Windows.Forms.Button btn_tupian;
        public System.Windows.Forms.Button btn_xiutu;
        private System.Windows.Forms.Panel panel_right;
        private System.Windows.Forms.GroupBox gb_other;
        public System.Windows.Forms.Button btn_load_other;
        public System.Windows.Forms.ComboBox cb_fenlei;
        public System.Windows.Forms.DataGridView dgv_shuxing;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sx_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sx_value;
        public System.Windows.Forms.ComboBox cb_yunfei;
        public System.Windows.Forms.CheckedListBox clb_dpfenlei;
        public System.Windows.Forms.ListView lv_img;
        private System.Windows.Forms.ColumnHeader ch_img_type;
        private System.Windows.Forms.ColumnHeader ch_img_url;
        public System.Windows.Forms.Button btn_Jiebang;
        public System.Windows.Forms.Button btn_Sms;
        private System.Windows.Forms.Panel panel_bottom;
        public System.Windows.Forms.Label lbl_dianpu;
        private System.Windows.Forms.Label lbl_zhanghao;
        private System.Windows.Forms.Label lbl_youxiaoqi;
        private System.Windows.Forms.Label lbl_count;
    }
}
