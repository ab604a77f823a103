namespace Mogujie
{
    partial class Sms_fm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sms_fm));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_phoneno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_qqno = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_message_duanxin = new System.Windows.Forms.TextBox();
            this.btn_send = new System.Windows.Forms.Button();
            this.btn_tijiao = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "手机号：";
            // 
            // txt_phoneno
            // 
            this.txt_phoneno.Location = new System.Drawing.Point(104, 78);
            this.txt_phoneno.Name = "txt_phoneno";
            this.txt_phoneno.Size = new System.Drawing.Size(219, 21);
            this.txt_phoneno.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(61, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "QQ号：";
            // 
            // txt_qqno
            // 
            this.txt_qqno.Location = new System.Drawing.Point(104, 45);
            this.txt_qqno.Name = "txt_qqno";
            this.txt_qqno.Size = new System.Drawing.Size(219, 21);
            this.txt_qqno.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "短信验证码：";
            // 
            // txt_message_duanxin
            // 
            this.txt_message_duanxin.Location = new System.Drawing.Point(105, 113);
            this.txt_message_duanxin.Name = "txt_message_duanxin";
            this.txt_message_duanxin.Size = new System.Drawing.Size(98, 21);
            this.txt_message_duanxin.TabIndex = 5;
            // 
            // btn_send
            // 
            this.btn_send.Location = new System.Drawing.Point(229, 113);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(129, 23);
            this.btn_send.TabIndex = 6;
            this.btn_send.Text = "获取手机短信验证码";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // btn_tijiao
            // 
            this.btn_tijiao.Location = new System.Drawing.Point(134, 172);
            this.btn_tijiao.Name = "btn_tijiao";
            this.btn_tijiao.Size = new System.Drawing.Size(119, 40);
            this.btn_tijiao.TabIndex = 7;
            this.btn_tijiao.Text = "提交";
            this.btn_tijiao.UseVisualStyleBackColor = true;
            this.btn_tijiao.Click += new System.EventHandler(this.btn_tijiao_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Sms_fm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(379, 237);
            this.Controls.Add(this.btn_tijiao);
            this.Controls.Add(this.btn_send);
            this.Controls.Add(this.txt_message_duanxin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_qqno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_phoneno);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Sms_fm";
            this.Text = "手机短信验证";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Sms_fm_FormClosed);
            this.Load += new System.EventHandler(this.Sms_fm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_phoneno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_qqno;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_message_duanxin;
        private System.Windows.Forms.Button btn_send;
        private System.Windows.Forms.Button btn_tijiao;
        private System.Windows.Forms.Timer timer1;
    }
}
