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
                client.DownloadFileAsync(new System.Uri(HttpHelper.SiteUrl(Url)), SavePath + @"\" + FileName);
            }
            catch (Exception ex)
            {
                // Without a download the window would wait for ever, so the reason is shown and it closes.
                MessageBox.Show(ex.Message);
                this.Close();
            }
            
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            pb_Jindu.Minimum = 0;
            // A reply without a length reports -1 bytes to receive, so the bar grows with what has come.
            pb_Jindu.Maximum = (int)Math.Max(e.TotalBytesToReceive, e.BytesReceived);
            pb_Jindu.Value = (int)e.BytesReceived;
            lal_jindu.Visible = true;
            lal_jindu.Text = e.ProgressPercentage + "%";
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed download is shown and the window closes; a finished one of unknown length
            // never reports 100%, so it is marked here for the timer to install.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                this.Close();
            }
            else
            {
                lal_jindu.Text = "100%";
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (lal_jindu.Text == "100%")
            {
                try
                {
                    timer1.Enabled = false;
                    timer1.Dispose();
                    zipHelper.Decompression(SavePath + "\\" + FileName, SavePath, true);
                    if (File.Exists(SavePath + "\\" + FileName))
                    {
                        File.Delete(SavePath + "\\" + FileName);
                    }
                    string winrar = SavePath + "\\m_update" + Rj_id + ".exe";

                    string banben = GlobalParams.banben_Array[0].ToString().Replace(".", "");
                    common.Helper.StartProc(winrar, banben);

                    System.Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // The timer is gone, so a failed install is shown and the window closes.
                    MessageBox.Show(ex.Message);
                    this.Close();
                }
            }
        }
    }
}
