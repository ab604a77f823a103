/*
 * Batch-edits the titles of the goods selected in LannoVik.Form1. Each entry of sel_list_biaoti
 * has the form "index|title|path". The batch button applies the one edit mode chosen by the radio
 * buttons to every entry: add a prefix or suffix, replace the first match, replace the whole
 * title, drop N characters, or keep N characters. It then writes the result to the goods table
 * through UpdateTitle and reports it back through the changelv delegate. The CheckedChanged
 * handlers keep each head/tail checkbox pair exclusive, and the KeyPress handlers limit what can
 * be typed into the two count boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace WeiDian
{
    public partial class Edit_biaoti : Form
    {
        /// <summary>
        /// Callback the owner assigns to bring its main window forward. It is invoked with no null
        /// check, so it must be set before the show-main button is clicked.
        /// </summary>
        public delegate void ShowMain();
        public ShowMain showmian;

        /// <summary>
        /// Callback the owner assigns to receive each edited title together with the list position
        /// parsed from the selection entry. It is invoked for every processed entry.
        /// </summary>
        public delegate void ChangeLv(string str, int index, int suoyin);
        public ChangeLv changelv;

        public List<Hashtable> list_hs = new List<Hashtable>();

        public Edit_biaoti()
        {
            InitializeComponent();
        }

        private void btn_ShowMain_Click(object sender, EventArgs e)
        {
            // Keeps this dialog above the main window that the callback is about to show.
            this.TopMost = true;
            this.showmian();
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Hands the option group box to the shared helper so the user can start choosing the
            // edit options again.
            LannoVik.common.Helper.ClearCntrValue(groupBox1);
        }

        private void btn_piliangBIanji_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty selection does nothing and shows no message.
                if (LannoVik.Form1.sel_list_biaoti.Count > 0)
                {
                    for (int i = 0; i < LannoVik.Form1.sel_list_biaoti.Count; i++)
                    {
                        // The entry is split three times on '|': part 1 is the current title, part
                        // 0 is the list position and part 2 is the id string used for the database
                        // update.
                        string value = LannoVik.Form1.sel_list_biaoti[i].Split('|')[1];
                        int index = int.Parse(LannoVik.Form1.sel_list_biaoti[i].Split('|')[0]);

                        string db_path = LannoVik.Form1.sel_list_biaoti[i].Split('|')[2];
                        string hs_id = "";
                        string user_id = "";
                        // The id string is split on the em dash '—' into a user part and a record
                        // id. Without that dash, both stay empty strings.
                        if (db_path.Contains("—"))
                        {
                            user_id = db_path.Split('—')[0];
                            hs_id = db_path.Split('—')[1];
                        }
                        if (rb_add.Checked)
                        {
                            // Validation failures that return stop the whole loop, so entries
                            // processed earlier in this click stay updated.
                            if (!cb_qianzhui.Checked && !cb_houzhui.Checked)
                            {
                                MessageBox.Show("请选择增加前缀，后缀");
                                return;
                            }

                            if (cb_qianzhui.Checked)
                            {
                                // A ticked prefix or suffix with blank text shows a message but
                                // does not return. The title keeps that side unchanged, and the
                                // message repeats for every entry.
                                if (!string.IsNullOrEmpty(txt_qianzhui.Text.Trim(' ')))
                                {
                                    value = txt_qianzhui.Text.Trim(' ') + value;
                                }
                                else
                                {
                                    MessageBox.Show("请填写前缀内容！");
                                }
                            }
                            if (cb_houzhui.Checked)
                            {
                                if (!string.IsNullOrEmpty(txt_houzhui.Text.Trim(' ')))
                                {
                                    value = value + txt_houzhui.Text.Trim(' ');
                                }
                                else
                                {
                                    MessageBox.Show("请填写后缀内容！");
                                }
                            }
                        }
                        else if (rb_Tihuan.Checked)
                        {
                            // The emptiness check uses the raw find text, while the search and the
                            // length use the trimmed text. Only the first occurrence is replaced:
                            // "红色红色T恤" with find "红色" and replacement "蓝色" becomes "蓝色红色T恤".
                            if (!string.IsNullOrEmpty(txt_chazhao.Text))
                            {
                                int a = value.IndexOf(txt_chazhao.Text.Trim(' '));
                                if (a > -1)
                                {
                                    value = value.Substring(0, a) + txt_tihuan.Text.Trim(' ') + value.Substring(a + txt_chazhao.Text.Trim(' ').Length);
                                }
                            }
                            else
                            {
                                MessageBox.Show("请填写查找内容！");
                                return;
                            }

                        }
                        else if (rb_AllTihuan.Checked)
                        {
                            if (!string.IsNullOrEmpty(txt_AllTihuan.Text.Trim(' ')))
                            {
                                value = txt_AllTihuan.Text.Trim(' ');
                            }
                            else
                            {
                                MessageBox.Show("请填写替换内容！");
                                return;
                            }


                        }
                        else if (rb_shenglve.Checked)
                        {
                            // The checkbox handlers untick the other box, so at most one of the
                            // head/tail options is set here.
                            if (!cb_shouShenglve.Checked && !cb_weiShenglv.Checked)
                            {
                                MessageBox.Show("请选择从首或从尾省略！");
                                return;
                            }

                            if (cb_shouShenglve.Checked)
                            {
                                if (!string.IsNullOrEmpty(txt_Shenglv.Text.Trim(' ')) && int.Parse(txt_Shenglv.Text.Trim(' ')) > 0)
                                {

                                    // Characters are removed only when the title is longer than
                                    // the count. With "ABCDEFG" and 2 the result is "CDEFG", while
                                    // a 2-character title stays as it is.
                                    if (value.Length > int.Parse(txt_Shenglv.Text.Trim(' ')) && value.Length > 1)
                                    {
                                        value = value.Remove(0, int.Parse(txt_Shenglv.Text.Trim(' ')));
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("字符数量必须大于0！");
                                    return;
                                }
                            }
                            if (cb_weiShenglv.Checked)
                            {
                                if (!string.IsNullOrEmpty(txt_Shenglv.Text.Trim(' ')) && int.Parse(txt_Shenglv.Text.Trim(' ')) > 0)
                                {
                                    int a = int.Parse(txt_Shenglv.Text.Trim(' '));
                                    if (value.Length > int.Parse(txt_Shenglv.Text.Trim(' ')) && value.Length > 1)
                                    {
                                        // Removal starts at Length - a. For "ABCDEFG" and 2 this
                                        // is Remove(5, 2), which gives "ABCDE".
                                        value = value.Remove(value.Length - a, a);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("字符数量必须大于0！");
                                    return;
                                }
                            }


                        }
                        else if (rb_baoliu.Checked)
                        {
                            if (!cb_shoubaoliu.Checked && !cb_weibaoliu.Checked)
                            {
                                MessageBox.Show("请选择从首或从尾保留！");
                                return;
                            }
                            // The count is parsed before the checks below, so an empty box makes
                            // int.Parse throw, and the outer catch shows the exception message.
                            int s = int.Parse(txt_baoliu.Text.Trim(' '));
                            if (cb_shoubaoliu.Checked)
                            {
                                if (!string.IsNullOrEmpty(txt_baoliu.Text.Trim(' ')) && int.Parse(txt_baoliu.Text.Trim(' ')) > 0)
                                {

                                    if (value.Length > int.Parse(txt_baoliu.Text.Trim(' ')) && value.Length > 1)
                                    {
                                        // Keeps the first s characters: "ABCDEFG" with 3 becomes
                                        // "ABC". A title no longer than s is left unchanged.
                                        value = value.Substring(0, s);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("字符数量必须大于0！");
                                    return;
                                }
                            }
                            if (cb_weibaoliu.Checked)
                            {
                                if (!string.IsNullOrEmpty(txt_baoliu.Text.Trim(' ')) && int.Parse(txt_baoliu.Text.Trim(' ')) > 0)
                                {

                                    if (value.Length > int.Parse(txt_baoliu.Text.Trim(' ')) && value.Length > 1)
                                    {
                                        // Keeps the last s characters: "ABCDEFG" with 3 becomes
                                        // "EFG".
                                        value = value.Substring(value.Length - s);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("字符数量必须大于0！");
                                    return;
                                }
                            }

                        }

                        // The record id goes in as the id argument, and the user part goes in as
                        // the argument named db_path.
                        UpdateTitle(value, hs_id, user_id);
                        changelv(value, 2, index);
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void txt_Shenglv_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only the digits 0–9 (codes 48–57), backspace (8) and '.' (46). Any other key
            // is marked handled and never reaches the box.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                e.Handled = true;
            // A '.' is rejected in an empty box. It is also rejected when the current text parses
            // as a float but the text plus '.' does not, so after "5." a second dot is blocked.
            if (e.KeyChar == 46)
            {
                if (txt_Shenglv.Text.Length > 0)
                {
                    float test;
                    bool xy = false; bool integ = false;
                    xy = float.TryParse(txt_Shenglv.Text, out test);
                    integ = float.TryParse(txt_Shenglv.Text + e.KeyChar.ToString(), out test);
                    if (!integ)
                    {
                        if (xy)
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                }
                else
                    e.Handled = true;
            }

        }

        private void txt_baoliu_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the removal-count box, applied to the keep-count box.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                e.Handled = true;
            if (e.KeyChar == 46)
            {
                if (txt_baoliu.Text.Length > 0)
                {
                    float test;
                    bool xy = false; bool integ = false;
                    xy = float.TryParse(txt_baoliu.Text, out test);
                    integ = float.TryParse(txt_baoliu.Text + e.KeyChar.ToString(), out test);
                    if (!integ)
                    {
                        if (xy)
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                }
                else
                    e.Handled = true;
            }
        }

        private void cb_shouShenglve_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking one removal direction unticks the other. Unticking sets nothing, so both
            // boxes can end up clear, and the batch edit then asks for a choice.
            if (cb_shouShenglve.Checked)
            {
                cb_weiShenglv.Checked = false;
            }

        }

        /// <summary>
        /// Mirror of the head-removal handler for the tail checkbox.
        /// </summary>
        private void cb_weiShenglv_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_weiShenglv.Checked)
            {
                cb_shouShenglve.Checked = false;
            }
        }

        private void cb_shoubaoliu_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking head-keep unticks tail-keep, so the keep pair is exclusive like the removal
            // pair.
            if (cb_shoubaoliu.Checked)
            {
                cb_weibaoliu.Checked = false;
            }
        }

        private void cb_weibaoliu_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the head-keep handler for the tail checkbox.
            if (cb_weibaoliu.Checked)
            {
                cb_shoubaoliu.Checked = false;
            }
        }

        private void Edit_biaoti_Load(object sender, EventArgs e)
        {
            // Chooses the window icon from the "custom" setting ("0", "1" or "2"). Any other value
            // keeps the icon loaded from the form's resources in InitializeComponent.
            if (LannoVik.common.Helper.GetValue("custom") == "0")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
            }
            else if (LannoVik.common.Helper.GetValue("custom") == "1")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (LannoVik.common.Helper.GetValue("custom") == "2")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
            }
        }
        /// <summary>
        /// 更新标题
        /// </summary>
        /// <param name="typeValue"></param>
        /// <param name="id"></param>
        /// <param name="db_path"></param>
        /// <returns></returns>
        private bool UpdateTitle(string typeValue, string id, string db_path)
        {

            // Builds the UPDATE text by concatenation. Single quotes in the title are doubled so
            // they stay inside the SQL string literal, and a null title is written as empty. The
            // id is inserted without quotes. The helper's result is returned to the caller.
            string strSql = "update goods set goods_titile='" + (typeValue ?? "").Replace("'", "''") + "' where id=" + id;

            return LannoVik.common.SQLiteHelper.CUDData(strSql, db_path);
        }
    }
}
