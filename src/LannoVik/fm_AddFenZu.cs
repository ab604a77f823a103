using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using LannoVik.common;

namespace LannoVik
{
    /// <summary>
    /// 添加/修改店铺分组
    /// </summary>
    public partial class fm_AddFenZu : Form
    {
        /// <summary>"add" 添加，"update" 修改</summary>
        public string type = "";
        /// <summary>修改时的分组id</summary>
        public string id = "";
        public delegate void ChongXinBindLv();
        public ChongXinBindLv cxbing;
        public delegate void ChongXinBindLv1();
        public ChongXinBindLv1 cxbing1;

        public fm_AddFenZu()
        {
            InitializeComponent();
        }

        private void fm_AddFenZu_Load(object sender, EventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
                this.Icon = Properties.Resources.bitbug_favicon;
            else if (Helper.GetValue("custom") == "1")
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            else if (Helper.GetValue("custom") == "2")
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            if (type == "update")
            {
                this.Text = "修改组名";
                System.Data.DataTable dt = SQLiteHelper.QueryData("select * from Dp_Group where id=@id", Helper.GetValue("FenZuDb"), new SQLiteParameter("@id", id));
                if (dt.Rows.Count > 0)
                    txt_name.Text = dt.Rows[0]["FenZu_Name"].ToString();
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            string name = txt_name.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("请输入分组名称");
                return;
            }
            List<SQLiteParameter> paras = new List<SQLiteParameter>
            {
                new SQLiteParameter("@FenZu_Name", name),
                new SQLiteParameter("@save_time", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")),
                new SQLiteParameter("@id", id),
            };
            if (type == "update")
                SQLiteHelper.ExecuteSql("update Dp_Group set FenZu_Name=@FenZu_Name,save_time=@save_time where id=@id", paras, Helper.GetValue("FenZuDb"));
            else
                SQLiteHelper.ExecuteSql("insert into Dp_Group(FenZu_Name,save_time) values(@FenZu_Name,@save_time);select last_insert_rowid();", paras, Helper.GetValue("FenZuDb"));
            cxbing?.Invoke();
            cxbing1?.Invoke();
            this.Close();
        }
    }
}
