namespace WeiDian
{
    partial class Fm_ZdCaiji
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_ZdCaiji));
            this.label4 = new System.Windows.Forms.Label();
            this.rb_taobaoTm = new System.Windows.Forms.RadioButton();
            this.rb_pdd = new System.Windows.Forms.RadioButton();
            this.btn_opencj = new System.Windows.Forms.Button();
            this.rb_other = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(79, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(335, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "用于淘宝\\天猫、拼多多的整店采集以及多关键词批量搜索店铺";
            // 
            // rb_taobaoTm
            // 
            this.rb_taobaoTm.AutoSize = true;
            this.rb_taobaoTm.Checked = true;
            this.rb_taobaoTm.Location = new System.Drawing.Point(113, 91);
            this.rb_taobaoTm.Name = "rb_taobaoTm";
            this.rb_taobaoTm.Size = new System.Drawing.Size(77, 16);
            this.rb_taobaoTm.TabIndex = 4;
            this.rb_taobaoTm.TabStop = true;
            this.rb_taobaoTm.Text = "淘宝\\天猫";
            this.rb_taobaoTm.UseVisualStyleBackColor = true;
            // 
            // rb_pdd
            // 
            this.rb_pdd.AutoSize = true;
            this.rb_pdd.Location = new System.Drawing.Point(220, 91);
            this.rb_pdd.Name = "rb_pdd";
            this.rb_pdd.Size = new System.Drawing.Size(59, 16);
            this.rb_pdd.TabIndex = 5;
            this.rb_pdd.Text = "拼多多";
            this.rb_pdd.UseVisualStyleBackColor = true;
            // 
            // btn_opencj
            // 
            this.btn_opencj.Location = new System.Drawing.Point(136, 138);
            this.btn_opencj.Name = "btn_opencj";
            this.btn_opencj.Size = new System.Drawing.Size(214, 40);
            this.btn_opencj.TabIndex = 6;
            this.btn_opencj.Text = "打开采集页面";
            this.btn_opencj.UseVisualStyleBackColor = true;
            this.btn_opencj.Click += new System.EventHandler(this.btn_opencj_Click);
            // 
            // rb_other
            // 
            this.rb_other.AutoSize = true;
            this.rb_other.Location = new System.Drawing.Point(317, 91);
            this.rb_other.Name = "rb_other";
            this.rb_other.Size = new System.Drawing.Size(71, 16);
            this.rb_other.TabIndex = 8;
            this.rb_other.Text = "其他平台";
            this.rb_other.UseVisualStyleBackColor = true;
            // 
            // Fm_ZdCaiji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(504, 214);
            this.Controls.Add(this.rb_other);
            this.Controls.Add(this.btn_opencj);
            this.Controls.Add(this.rb_pdd);
            this.Controls.Add(this.rb_taobaoTm);
            this.Controls.Add(this.label4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_ZdCaiji";
            this.Text = "整店采集";
            this.Load += new System.EventHandler(this.Fm_ZdCaiji_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rb_taobaoTm;
        private System.Windows.Forms.RadioButton rb_pdd;
        private System.Windows.Forms.Button btn_opencj;
        private System.Windows.Forms.RadioButton rb_other;
    }
}
