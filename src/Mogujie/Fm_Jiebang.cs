/*
 * Shows a dialog listing removal records. On load it picks the window icon from the stored
 * "custom" setting, then starts a background thread that posts the user token and a medalid from
 * GlobalParams to a removelist.php URL. The JSON reply is parsed, and only when state is 1 and
 * removelist is present is the list passed to the UI thread through Invoke. There it fills a
 * two-column ListView with one numbered row per entry. Errors while parsing or filling the list
 * are caught and ignored, leaving the list empty or partly filled.
 */
using Mogujie.Model.Pdd.jieBangJiLu;
using LannoVik;
using MoGuJie.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LannoVik.common;

namespace Mogujie
{
    public class Fm_Jiebang : Form
    {
        /// <summary>
        /// Matches BingDgv's signature so the worker thread can hand the list to the UI thread
        /// through Invoke.
        /// </summary>
        private delegate void BingLv(List<Removelist> list_);

        private ListView lv_jiebangShow;

        private ColumnHeader ch_ImgArray;

        private ColumnHeader ch_ImgUrl;

        private IContainer components = null;


        public Fm_Jiebang()
        {
            InitializeComponent();
        }

        private void Fm_Jiebang_Load(object sender, EventArgs e)
        {
            // A "custom" value other than "0", "1" or "2" keeps the icon that InitializeComponent
            // loaded from resources.
            bool flag = Helper.GetValue("custom") == "0";
            if (flag)
            {
                Icon = Resources.bitbug_favicon;
            }
            else
            {
                bool flag2 = Helper.GetValue("custom") == "1";
                if (flag2)
                {
                    Icon = Resources.bitbug_favicon_xiaolongxia;
                }
                else
                {
                    bool flag3 = Helper.GetValue("custom") == "2";
                    if (flag3)
                    {
                        Icon = Resources.bitbug_favicon_tjb;
                    }
                }
            }
            try
            {
                // The HTTP call runs off the UI thread, and IsBackground means this thread will
                // not keep the process alive after the form closes.
                var thread = new Thread(delegate ()
                {
                    Th_do();
                })
                {
                    IsBackground = true
                };
            thread.Start();
            }
            catch (Exception)
            {

            }
        }


        private void Th_do()
        {
            // The URL is built from elements 2 and 3 of banben_Array, and element 1 is sent as
            // medalid, so the array needs at least four entries.
            string remoteUrl = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "removelist.php";
            string usertoken = "usertoken=" + GlobalParams.usertoken + "&medalid=" + GlobalParams.banben_Array[1] + "&submit=1";
            string xml = HttpHelper.HttpPost(remoteUrl, usertoken, "gbk");
            try
            {
                Rootobject rootobject = JsonConvert.DeserializeObject<Rootobject>(xml);
                if (rootobject.state == 1)
                {
                    if (rootobject.removelist != null)
                    {
                        var list = rootobject.removelist.ToList();
                        // ListView may only be touched on the UI thread; Invoke marshals the call
                        // there and blocks this worker until BingDgv returns.
                        var let = new Fm_Jiebang.BingLv(BingDgv);
                        Invoke(let, list);
                    }
                }
            }
            catch (Exception)
            {

                
            }
            
        }

        public void BingDgv(List<Removelist> list_)
        {
            try
            {
                this.lv_jiebangShow.Items.Clear();

                if (list_.Count > 0)
                {
                    for (int i = 0; i < list_.Count; i++)
                    {
                        ListViewItem listViewItem = new ListViewItem();
                        // Each row is numbered with the current item count plus one, so after
                        // Clear the rows read 1, 2, 3; for example, the third entry gets "3".
                        int count = this.lv_jiebangShow.Items.Count;

                        listViewItem.Text = (count + 1).ToString();
                        // change_bdtime must convert to a double; a non-numeric value throws, and
                        // the catch leaves the rows added so far in place.
                        listViewItem.SubItems.Add(Helper.ShiJianChuoZhuanHuan(Convert.ToDouble(list_[i].change_bdtime)));
                        this.lv_jiebangShow.Items.Add(listViewItem);
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && components != null;
            if (flag)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Fm_Jiebang));
            lv_jiebangShow = new ListView();
            ch_ImgArray = new ColumnHeader();
            ch_ImgUrl = new ColumnHeader();
            SuspendLayout();
            lv_jiebangShow.Columns.AddRange(new ColumnHeader[2] { ch_ImgArray, ch_ImgUrl });
            lv_jiebangShow.FullRowSelect = true;
            lv_jiebangShow.GridLines = true;
            lv_jiebangShow.HideSelection = false;
            lv_jiebangShow.Location = new Point(24, 21);
            lv_jiebangShow.Margin = new Padding(2);
            lv_jiebangShow.Name = "lv_jiebangShow";
            lv_jiebangShow.Size = new Size(469, 275);
            lv_jiebangShow.TabIndex = 21;
            lv_jiebangShow.UseCompatibleStateImageBehavior = false;
            lv_jiebangShow.View = View.Details;
            ch_ImgArray.Text = "序号";
            ch_ImgArray.Width = 63;
            ch_ImgUrl.Text = "解绑时间";
            ch_ImgUrl.Width = 397;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(518, 334);
            Controls.Add(lv_jiebangShow);
            Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            Name = "Fm_Jiebang";
            Text = "解绑记录";
            Load += Fm_Jiebang_Load;
            ResumeLayout(false);
        }
    }
}
