/*
 * Shows a fixed-size notice that the user's service has expired and offers renewal. The caller
 * sets daoqi_str before showing the form. On load, the form picks an icon from the "custom"
 * setting, turns daoqi_str into a date for the expiry label, and shows the contact text. The
 * renewal button either opens a shop page for the current edition or hands off to a modal Fm_TiShi
 * and then closes this form.
 */
using LannoVik.common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LannoVik
{
    public class Fm_XuFei : Form
    {
        private IContainer components = null;

        private Label lbl_DaoQi;

        private Button btn_XuFei;

        private Label lbl_kefu;

        public string daoqi_str = "";
        
        public Fm_XuFei()
        {
            this.InitializeComponent();
        }

        private void Fm_XuFei_Load(object sender, EventArgs e)
        {
            // Any value other than 0, 1 or 2 keeps the icon set by the designer.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon =Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            }
            this.lbl_DaoQi.Visible = true;
            this.lbl_DaoQi.Text = "服务已在"+Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(this.daoqi_str))+"过期,请续费";
            this.lbl_kefu.Visible = true;
            this.lbl_kefu.Text =GlobalParams.KeFu_QQ;
        }

        private void btn_XuFei_Click(object sender, EventArgs e)
        {
            try
            {
                if(GlobalParams.zizhu_kaitong=="1")
                {
                    // Uses the second entry of banben_Array as the item id, so that array needs at
                    // least two elements to reach this call.
                    Helper.Open_Moren_url("http://shop.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                }
                else
                {
                    // Hidden behind the modal hint window, then closed, which ends the program.
                    this.Hide();
                    Fm_TiShi fm_TiShi = new Fm_TiShi();
                    fm_TiShi.state = "0";
                    fm_TiShi.StartPosition = FormStartPosition.CenterScreen;
                    fm_TiShi.ShowDialog();
                    this.Close();
                }
            }
            catch (Exception)
            {
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_XuFei));
            this.lbl_DaoQi = new System.Windows.Forms.Label();
            this.btn_XuFei = new System.Windows.Forms.Button();
            this.lbl_kefu = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lbl_DaoQi
            this.lbl_DaoQi.AutoSize = true;
            this.lbl_DaoQi.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_DaoQi.Location = new System.Drawing.Point(201, 30);
            this.lbl_DaoQi.Name = "lbl_DaoQi";
            this.lbl_DaoQi.Size = new System.Drawing.Size(41, 12);
            this.lbl_DaoQi.TabIndex = 0;
            this.lbl_DaoQi.Text = "label1";
            this.lbl_DaoQi.Visible = false;
            // btn_XuFei
            this.btn_XuFei.BackColor = System.Drawing.Color.RoyalBlue;
            this.btn_XuFei.ForeColor = System.Drawing.Color.White;
            this.btn_XuFei.Location = new System.Drawing.Point(277, 77);
            this.btn_XuFei.Name = "btn_XuFei";
            this.btn_XuFei.Size = new System.Drawing.Size(94, 36);
            this.btn_XuFei.TabIndex = 1;
            this.btn_XuFei.Text = "在线续费";
            this.btn_XuFei.UseVisualStyleBackColor = false;
            this.btn_XuFei.Click += new System.EventHandler(this.btn_XuFei_Click);
            // lbl_kefu
            this.lbl_kefu.AutoSize = true;
            this.lbl_kefu.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_kefu.Location = new System.Drawing.Point(83, 150);
            this.lbl_kefu.Name = "lbl_kefu";
            this.lbl_kefu.Size = new System.Drawing.Size(41, 12);
            this.lbl_kefu.TabIndex = 2;
            this.lbl_kefu.Text = "label2";
            this.lbl_kefu.Visible = false;
            // Fm_XuFei
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(653, 196);
            this.Controls.Add(this.lbl_kefu);
            this.Controls.Add(this.btn_XuFei);
            this.Controls.Add(this.lbl_DaoQi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_XuFei";
            this.Text = "提示：";
            this.Load += new System.EventHandler(this.Fm_XuFei_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
