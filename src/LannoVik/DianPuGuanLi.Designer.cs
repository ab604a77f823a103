using System.ComponentModel;
using System.Windows.Forms;

namespace LannoVik
{
	public partial class DianPuGuanLi : Form
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LannoVik.DianPuGuanLi));
			this.btn_addDp = new System.Windows.Forms.Button();
			this.dgv_DianPu = new System.Windows.Forms.ListView();
			this.ch_xuhao = new System.Windows.Forms.ColumnHeader();
			this.ch_dianpimingcheng = new System.Windows.Forms.ColumnHeader();
			this.ch_dianpuid = new System.Windows.Forms.ColumnHeader();
			this.ch_guoqishijian = new System.Windows.Forms.ColumnHeader();
			this.ch_shouquanzhangtai = new System.Windows.Forms.ColumnHeader();
			this.ch_group = new System.Windows.Forms.ColumnHeader();
			this.btn_yichu = new System.Windows.Forms.Button();
			this.btn_shouquan = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.jiaruFenzu = new System.Windows.Forms.Button();
			this.delZu = new System.Windows.Forms.Button();
			this.All = new System.Windows.Forms.Button();
			this.AnZuShow = new System.Windows.Forms.Button();
			this.YiChuFenzu = new System.Windows.Forms.Button();
			this.XgZu = new System.Windows.Forms.Button();
			this.addZu = new System.Windows.Forms.Button();
			this.lv_FenZuName = new System.Windows.Forms.ListView();
			this.ch_id = new System.Windows.Forms.ColumnHeader();
			this.ch_name = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_addDp
			// 
			this.btn_addDp.Location = new System.Drawing.Point(486, 304);
			this.btn_addDp.Name = "btn_addDp";
			this.btn_addDp.Size = new System.Drawing.Size(90, 31);
			this.btn_addDp.TabIndex = 1;
			this.btn_addDp.Text = "添加店铺";
			this.btn_addDp.UseVisualStyleBackColor = true;
			this.btn_addDp.Click += new System.EventHandler(this.btn_addDp_Click);
			// 
			// dgv_DianPu
			// 
			this.dgv_DianPu.BackColor = System.Drawing.SystemColors.Window;
			this.dgv_DianPu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_xuhao,
            this.ch_dianpimingcheng,
            this.ch_dianpuid,
            this.ch_guoqishijian,
            this.ch_shouquanzhangtai,
            this.ch_group});
			this.dgv_DianPu.FullRowSelect = true;
			this.dgv_DianPu.GridLines = true;
			this.dgv_DianPu.HideSelection = false;
			this.dgv_DianPu.Location = new System.Drawing.Point(11, 4);
			this.dgv_DianPu.Margin = new System.Windows.Forms.Padding(2);
			this.dgv_DianPu.Name = "dgv_DianPu";
			this.dgv_DianPu.Size = new System.Drawing.Size(751, 283);
			this.dgv_DianPu.TabIndex = 4;
			this.dgv_DianPu.UseCompatibleStateImageBehavior = false;
			this.dgv_DianPu.View = System.Windows.Forms.View.Details;
			this.dgv_DianPu.DoubleClick += new System.EventHandler(this.dgv_DianPu_DoubleClick);
			// 
			// ch_xuhao
			// 
			this.ch_xuhao.Text = "序号";
			// 
			// ch_dianpimingcheng
			// 
			this.ch_dianpimingcheng.Text = "店铺名称";
			this.ch_dianpimingcheng.Width = 150;
			// 
			// ch_dianpuid
			// 
			this.ch_dianpuid.Text = "店铺ID";
			this.ch_dianpuid.Width = 80;
			// 
			// ch_guoqishijian
			// 
			this.ch_guoqishijian.Text = "授权过期时间";
			this.ch_guoqishijian.Width = 180;
			// 
			// ch_shouquanzhangtai
			// 
			this.ch_shouquanzhangtai.Text = "授权状态";
			this.ch_shouquanzhangtai.Width = 100;
			// 
			// ch_group
			// 
			this.ch_group.Text = "分组名称";
			this.ch_group.Width = 152;
			// 
			// btn_yichu
			// 
			this.btn_yichu.Location = new System.Drawing.Point(582, 304);
			this.btn_yichu.Name = "btn_yichu";
			this.btn_yichu.Size = new System.Drawing.Size(90, 31);
			this.btn_yichu.TabIndex = 6;
			this.btn_yichu.Text = "移除店铺";
			this.btn_yichu.UseVisualStyleBackColor = true;
			this.btn_yichu.Click += new System.EventHandler(this.btn_yichu_Click);
			// 
			// btn_shouquan
			// 
			this.btn_shouquan.Location = new System.Drawing.Point(390, 304);
			this.btn_shouquan.Name = "btn_shouquan";
			this.btn_shouquan.Size = new System.Drawing.Size(90, 31);
			this.btn_shouquan.TabIndex = 7;
			this.btn_shouquan.Text = "重新授权";
			this.btn_shouquan.UseVisualStyleBackColor = true;
			this.btn_shouquan.Click += new System.EventHandler(this.btn_shouquan_Click_1);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.jiaruFenzu);
			this.groupBox1.Controls.Add(this.delZu);
			this.groupBox1.Controls.Add(this.All);
			this.groupBox1.Controls.Add(this.AnZuShow);
			this.groupBox1.Controls.Add(this.YiChuFenzu);
			this.groupBox1.Controls.Add(this.XgZu);
			this.groupBox1.Controls.Add(this.addZu);
			this.groupBox1.Controls.Add(this.lv_FenZuName);
			this.groupBox1.Location = new System.Drawing.Point(2, 292);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 269);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "店铺分组";
			// 
			// jiaruFenzu
			// 
			this.jiaruFenzu.Location = new System.Drawing.Point(206, 130);
			this.jiaruFenzu.Name = "jiaruFenzu";
			this.jiaruFenzu.Size = new System.Drawing.Size(75, 23);
			this.jiaruFenzu.TabIndex = 7;
			this.jiaruFenzu.Text = "加入分组";
			this.jiaruFenzu.UseVisualStyleBackColor = true;
			this.jiaruFenzu.Click += new System.EventHandler(this.jiaruFenzu_Click);
			// 
			// delZu
			// 
			this.delZu.Location = new System.Drawing.Point(287, 20);
			this.delZu.Name = "delZu";
			this.delZu.Size = new System.Drawing.Size(75, 23);
			this.delZu.TabIndex = 6;
			this.delZu.Text = "删除分组";
			this.delZu.UseVisualStyleBackColor = true;
			this.delZu.Click += new System.EventHandler(this.delZu_Click);
			// 
			// All
			// 
			this.All.Location = new System.Drawing.Point(287, 194);
			this.All.Name = "All";
			this.All.Size = new System.Drawing.Size(75, 23);
			this.All.TabIndex = 5;
			this.All.Text = "全部显示";
			this.All.UseVisualStyleBackColor = true;
			this.All.Click += new System.EventHandler(this.All_Click);
			// 
			// AnZuShow
			// 
			this.AnZuShow.Location = new System.Drawing.Point(206, 194);
			this.AnZuShow.Name = "AnZuShow";
			this.AnZuShow.Size = new System.Drawing.Size(75, 23);
			this.AnZuShow.TabIndex = 4;
			this.AnZuShow.Text = "按组显示";
			this.AnZuShow.UseVisualStyleBackColor = true;
			this.AnZuShow.Click += new System.EventHandler(this.AnZuShow_Click);
			// 
			// YiChuFenzu
			// 
			this.YiChuFenzu.Location = new System.Drawing.Point(287, 130);
			this.YiChuFenzu.Name = "YiChuFenzu";
			this.YiChuFenzu.Size = new System.Drawing.Size(75, 23);
			this.YiChuFenzu.TabIndex = 3;
			this.YiChuFenzu.Text = "移出分组";
			this.YiChuFenzu.UseVisualStyleBackColor = true;
			this.YiChuFenzu.Click += new System.EventHandler(this.YiChuFenzu_Click);
			// 
			// XgZu
			// 
			this.XgZu.Location = new System.Drawing.Point(206, 75);
			this.XgZu.Name = "XgZu";
			this.XgZu.Size = new System.Drawing.Size(75, 23);
			this.XgZu.TabIndex = 2;
			this.XgZu.Text = "修改组名";
			this.XgZu.UseVisualStyleBackColor = true;
			this.XgZu.Click += new System.EventHandler(this.XgZu_Click);
			// 
			// addZu
			// 
			this.addZu.Location = new System.Drawing.Point(206, 20);
			this.addZu.Name = "addZu";
			this.addZu.Size = new System.Drawing.Size(75, 23);
			this.addZu.TabIndex = 1;
			this.addZu.Text = "添加分组";
			this.addZu.UseVisualStyleBackColor = true;
			this.addZu.Click += new System.EventHandler(this.addZu_Click);
			// 
			// lv_FenZuName
			// 
			this.lv_FenZuName.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_id,
            this.ch_name});
			this.lv_FenZuName.FullRowSelect = true;
			this.lv_FenZuName.GridLines = true;
			this.lv_FenZuName.Location = new System.Drawing.Point(10, 20);
			this.lv_FenZuName.MultiSelect = false;
			this.lv_FenZuName.Name = "lv_FenZuName";
			this.lv_FenZuName.Size = new System.Drawing.Size(190, 243);
			this.lv_FenZuName.TabIndex = 0;
			this.lv_FenZuName.UseCompatibleStateImageBehavior = false;
			this.lv_FenZuName.View = System.Windows.Forms.View.Details;
			// 
			// ch_id
			// 
			this.ch_id.Text = "序号";
			// 
			// ch_name
			// 
			this.ch_name.Text = "分组名称";
			this.ch_name.Width = 120;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(388, 372);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(377, 108);
			this.label1.TabIndex = 9;
			this.label1.Text = "店铺分组作用：\r\n\r\n可以将店铺分为多个不同的组，比如：服装组、饰品组、箱包组\r\n\r\n在发布商品的时候可以选择某个组，商品只会发布到该组下面的店铺，\r\n\r\n从而避免了全盘混合乱发。\r\n\r\n此功能适用于店群商家或有很多类店铺的中大型商家，方便省事。";
			// 
			// DianPuGuanLi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(764, 562);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btn_shouquan);
			this.Controls.Add(this.btn_yichu);
			this.Controls.Add(this.dgv_DianPu);
			this.Controls.Add(this.btn_addDp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DianPuGuanLi";
			this.Text = "店铺管理";
			this.Load += new System.EventHandler(this.DianPuGuanLi_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
