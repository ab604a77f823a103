using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Ionic.Zip;
using LannoVik.common;

namespace LannoVik
{
    public partial class Down_Fm : Form
    {
        public string SavePath = "";
        public string FileName = "";
        public string Url = "";
        public string Rj_id = "";
        public Down_Fm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The "custom" setting picks the window icon; any value other than 0, 1 or 2 keeps the
        /// icon set by the designer.
        /// </summary>
        private void Down_Fm_Load(object sender, EventArgs e)
        { 
            if (common.Helper.GetValue("custom") == "0")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
            }
            else if (common.Helper.GetValue("custom") == "1")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (common.Helper.GetValue("custom") == "2")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
            }

            try
            {
                WebClient client = new WebClient();
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                // DownloadFileAsync returns at once; progress comes back through the events, so
                // this form only learns of completion through the label text.
                client.DownloadFileAsync(new System.Uri(HttpHelper.SiteUrl(Url)), SavePath + @"\" + FileName);
            }
            catch (Exception) { }
            
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            pb_Jindu.Minimum = 0;
            pb_Jindu.Maximum = (int)e.TotalBytesToReceive;
            pb_Jindu.Value = (int)e.BytesReceived;
            lal_jindu.Visible = true;
            lal_jindu.Text = e.ProgressPercentage + "%";
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // This once-a-second poll is the only place the update proceeds, and it waits for the
            // progress label to read exactly "100%".
            if (lal_jindu.Text == "100%")
            {
                try
                {
                    // The timer is stopped before the long extraction so a later tick cannot start
                    // the extraction again.
                    timer1.Enabled = false;
                    timer1.Dispose();
                    zipHelper.Decompression(SavePath + "\\" + FileName, SavePath, true);
                    if (File.Exists(SavePath + "\\" + FileName))
                    {
                        File.Delete(SavePath + "\\" + FileName);
                    }
                    string winrar = SavePath + "\\m_update" + Rj_id + ".exe";

                    // The dots are stripped from the version, e.g. "1.2.3" becomes "123", before
                    // it is passed to the updater.
                    string banben = GlobalParams.banben_Array[0].ToString().Replace(".", "");
                    common.Helper.StartProc(winrar, banben);

                    // This ends the whole process, not just this form, right after the updater
                    // starts.
                    System.Environment.Exit(0);
                }
                catch (Exception) { }
            }
        }
    }
}
