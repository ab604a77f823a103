/*
 * Applies a new stock value to the selected goods rows, either as a typed number or by adding,
 * subtracting, multiplying or dividing each row's stored stock by a typed number. The selected
 * rows come from Form1.sel_list_kucun as "rowIndex|stock|dbPath—id" strings. For each row,
 * btn_Edit_Click rewrites that entry, updates goods.total_kucun in the row's SQLite database
 * through UpdateKuCun, and reports the new value to the owner's grid through the changelv
 * callback. The owner must assign changelv and showmian before the buttons are used. Both text
 * boxes take only digits, backspace and a decimal point.
 */
using LannoVik;
using LannoVik.common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WeiDian
{
    public partial class Edit_Kuncun : Form
    {
        public Edit_Kuncun()
        {
            InitializeComponent();
        }
        #region 方法
        /// <summary>
        /// The 显示主界面 button calls this after setting the form to topmost. Invoking it while it is
        /// null throws NullReferenceException, and no code on that path catches it.
        /// </summary>
        public ShowMain showmian;
        /// <summary>
        /// Grid update callback. This form always passes column 5, type 2 and 0 as the last
        /// argument. Suan_type is 1 to 4 for add, subtract, multiply and divide, and 5 for a
        /// directly typed stock.
        /// </summary>
        public ChangeLv changelv;
        public Dictionary<int, string> dic_kucun = new Dictionary<int, string>();
        #endregion
        #region 委托
        public delegate void ChangeLv(string str, int index_lie, int index_hang, double Change_str, int Suan_type, int type, int DaoJiaoDaoyuan);//修改DataGridView控件的数据
        public delegate void ShowMain();//显示主界面
        #endregion
        #region 事件
        /// <summary>
        /// 清除控件属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Passes groupBox1, which holds the two radio buttons, the operator combo and both
            // text boxes. The three buttons sit outside it.
            Helper.ClearCntrValue(groupBox1);
        }
        /// <summary>
        /// 显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ShowMain_Click(object sender, EventArgs e)
        {
            TopMost = true;
            showmian();
        }
        /// <summary>
        /// 编辑库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs once, before the loop. Dividing by a typed 0 throws
                // DivideByZeroException, which the outer catch shows as a message, so no row is
                // touched. The && chain parses txt_Gongshi only in division mode; an empty or
                // non-numeric entry there throws FormatException into the same catch.
                if (rb_newGongshi.Checked && cb_Gongshi.SelectedIndex == 3 && Convert.ToDouble(txt_Gongshi.Text.Trim(' ')) == 0) throw new DivideByZeroException();
                // Each entry is split on '|'. Field 0 is the grid row index, field 1 the current
                // stock text, and field 2 the database path and goods id joined by '—'.
                for (int i = 0; i < Form1.sel_list_kucun.Count; i++)
                {
                    string sel_tm = Form1.sel_list_kucun[i].Split('|')[1];
                    int index=int.Parse(Form1.sel_list_kucun[i].Split('|')[0]);
                    string anaid = Form1.sel_list_kucun[i].Split('|')[2];
                    string id="";
                    string DatabasePath="";//数据库路径
                    // Without '—', id and DatabasePath both stay empty, and the update still runs
                    // with them.
                    if (anaid.Contains("—")) {
                        DatabasePath = anaid.Split('—')[0];
                        id = anaid.Split('—')[1];
                    }
                    if (rb_newKucun.Checked)
                    {
                        // The text box reads the same on every pass, so an empty value returns on
                        // the first entry before anything changes.
                        if (string.IsNullOrEmpty(txt_kucun.Text.Trim(' '))) { MessageBox.Show("请填写新的库存"); return; }
                        sel_tm = txt_kucun.Text.Trim(' ');
                        // The result is discarded. The call only throws FormatException for text
                        // that is not a number, which reaches the outer catch before this entry or
                        // the database changes.
                        Convert.ToDouble(sel_tm);
                        // Writes the new stock back into the middle field and keeps the index and
                        // id, so a later run of this form starts from the updated value.
                        Form1.sel_list_kucun[i] =Form1.sel_list_kucun[i].Split('|')[0]+"|"+sel_tm+"|"+Form1.sel_list_kucun[i].Split('|')[2];
                        UpdateKuCun(sel_tm,id, DatabasePath);
                        changelv(sel_tm,5, index, Convert.ToDouble(txt_kucun.Text.Trim(' ')), 5,2,0);
                    }
                    else if (rb_newGongshi.Checked)
                    {
                        try
                        {
                            // Any exception in this block, such as stored stock text that is not a
                            // number, ends in the empty catch below. sel_tm then keeps the old
                            // value, and the changelv call after the block still reports it.
                            double new_ = Convert.ToDouble(txt_Gongshi.Text.Trim(' '));
                            // Indexes 0 to 3 follow the combo items 加, 减, 乘 and 除. With a stored
                            // stock of 10 and an entry of 4, the results are 14, 6, 40 and 2.5.
                            // Subtraction can go below zero: 3 minus 5 gives -2.
                            if (cb_Gongshi.SelectedIndex == 0)
                            {
                                // Appending "" turns the double result back into its default
                                // string form, which becomes the stored stock text.
                                sel_tm = (Convert.ToDouble(sel_tm) + new_) + "";
                                Form1.sel_list_kucun[i] =Form1.sel_list_kucun[i].Split('|')[0]+"|"+sel_tm+"|"+Form1.sel_list_kucun[i].Split('|')[2];
                                UpdateKuCun(sel_tm,id, DatabasePath);
                            }
                            else if (cb_Gongshi.SelectedIndex == 1)
                            {
                                sel_tm = (Convert.ToDouble(sel_tm) - new_) + "";
                                Form1.sel_list_kucun[i] =Form1.sel_list_kucun[i].Split('|')[0]+"|"+ sel_tm+"|"+Form1.sel_list_kucun[i].Split('|')[2];
                                UpdateKuCun(sel_tm,id, DatabasePath);
                            }
                            else if (cb_Gongshi.SelectedIndex == 2)
                            {
                                sel_tm = (Convert.ToDouble(sel_tm) * new_) + "";
                                Form1.sel_list_kucun[i] =Form1.sel_list_kucun[i].Split('|')[0]+"|"+ sel_tm+"|"+Form1.sel_list_kucun[i].Split('|')[2];
                                UpdateKuCun(sel_tm,id, DatabasePath);
                            }
                            else if (cb_Gongshi.SelectedIndex == 3)
                            {
                                // A zero divisor never reaches this branch, because the check
                                // before the loop throws first.
                                sel_tm = (Convert.ToDouble(sel_tm) / new_) + "";
                                Form1.sel_list_kucun[i] =Form1.sel_list_kucun[i].Split('|')[0]+"|"+ sel_tm+"|"+Form1.sel_list_kucun[i].Split('|')[2];
                                UpdateKuCun(sel_tm,id, DatabasePath);
                            }
                        }
                        catch (Exception ) { }
                        // SelectedIndex + 1 gives Suan_type 1 to 4. txt_Gongshi is parsed again
                        // here, outside the inner try, so an empty or bad entry throws into the
                        // outer catch and ends the loop.
                        changelv(sel_tm,5, index, Convert.ToDouble(txt_Gongshi.Text.Trim(' ')), cb_Gongshi.SelectedIndex + 1,2,0);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// 数量输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_kucun_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果是数字的话=》正常情况，如果是回退键=>正常情况。否则
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            //对第一位数字是点的进行屏蔽。对于其中有两个小数点的进行屏蔽
            if (e.KeyChar == '.')
            {
                // A '.' is refused as the first character. Otherwise the text with '.' appended is
                // tried as a float. "12" becomes "12.", which parses, so the key is kept. "1.5"
                // becomes "1.5.", which fails while "1.5" parses, so the key is refused. If the
                // current text does not parse at all, the '.' is let through.
                if (!(txt_kucun.Text.Length > 0))
                {
                    e.Handled = true;
                }
                else
                {
                    float r;
                    float r1;
                    bool tag = false;
                    bool tag1 = false;
                    tag = float.TryParse(txt_kucun.Text, out r1);
                    tag1 = float.TryParse(txt_kucun.Text + e.KeyChar.ToString(), out r);
                    if (!tag1)
                    {
                        if (tag)
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 工式输入的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Gongshi_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果是数字的话=》正常情况，如果是回退键=>正常情况。否则
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            //对第一位数字是点的进行屏蔽。对于其中有两个小数点的进行屏蔽
            if (e.KeyChar == '.')
            {
                // Same decimal-point rule as the stock box, applied to txt_Gongshi.
                if (!(txt_Gongshi.Text.Length > 0))
                {
                    e.Handled = true;
                }
                else
                {
                    float r;
                    float r1;
                    bool tag = false;
                    bool tag1 = false;
                    tag = float.TryParse(txt_Gongshi.Text, out r1);
                    tag1 = float.TryParse(txt_Gongshi.Text + e.KeyChar.ToString(), out r);
                    if (!tag1)
                    {
                        if (tag)
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                }
            }
        }
      

        private void Edit_Kuncun_Load(object sender, EventArgs e)
        {
            // The "custom" setting picks one of three bundled icons for 0, 1 or 2; any other value
            // keeps the icon set in InitializeComponent. Afterwards the operator combo is set to
            // its first item, 加. SelectedIndex is then 0 rather than -1, so one of the formula
            // branches always matches.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
            }
            //得到cb列表中的第一条数据，
            cb_Gongshi.SelectedIndex = 0;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 修改库存方法
        /// </summary>
        private bool UpdateKuCun(string kucun, string id,string db_path)
        {
            ///单个修改
            string sql = "update goods set total_kucun='" + (kucun ?? "").Replace("'", "''") + "' where id='" + (id ?? "").Replace("'", "''") + "'";
            // Single quotes in the stock and id are doubled, so an id of a'b is matched as 'a''b',
            // and a null becomes an empty string. The stock is written as quoted text.
            // btn_Edit_Click does not check the bool that CUDData returns.
            return SQLiteHelper.CUDData(sql, db_path);
        }
        #endregion
    }

}
