/*
 * Applies one bulk price change to every entry in Form1.sel_list_price. The change is either a
 * typed replacement price or an add, subtract, multiply or divide by a typed operand, optionally
 * rounded to one decimal or to a whole number. For each entry, the result is written back into the
 * list string and saved to that entry's SQLite file through UpdateJiaGe. It is then passed, with
 * an operation code and a rounding code, to the changelv callback. Both delegate fields are
 * invoked without a null check, so whoever opens the form must assign them before the buttons are
 * used.
 */
namespace WeiDian
{
    using LannoVik;
    using LannoVik.common;
    using MoGuJie.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no price data of its own: every read and write goes through the static
    /// Form1.sel_list_price and the database files named in its entries.
    /// </summary>
    public class Edit_jiage : Form
    {
        private IContainer components = null;
        public Dictionary<int, string> dic_jiage = new Dictionary<int, string>();
        /// <summary>
        /// Called by btn_ShowMain_Click; a null value makes that click throw, since that handler
        /// has no catch.
        /// </summary>
        public ShowMain showmian;
        /// <summary>
        /// Invoked once per entry, after any database update, with the entry's final price string.
        /// </summary>
        public ChangeLv changelv;
        private GroupBox groupBox1;
        private CheckBox cb_DaoYuan;
        private CheckBox cb_DaoJIao;
        private TextBox txt_Gongshi;
        private ComboBox cb_Gongshi;
        private TextBox txt_newJiage;
        private RadioButton rb_newGongShi;
        private RadioButton rb_newJiage;
        private Button btn_ShowMain;
        private Button btn_clear;
        private Button btn_Edit;

        public Edit_jiage()
        {
            this.InitializeComponent();
        }

        private void btn_ShowMain_Click(object sender, EventArgs e)
        {
            // TopMost keeps this form above other windows, including whatever showmian brings
            // forward.
            base.TopMost = true;
            this.showmian();
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Only groupBox1 is passed, so the controls inside it are handed over and the three
            // buttons, which sit directly on the form, are not.
            Helper.ClearCntrValue(this.groupBox1);
        }

        private void btn_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.rb_newGongShi.Checked && this.cb_Gongshi.SelectedIndex == 3 && Convert.ToDouble(this.txt_Gongshi.Text.Trim(new char[] { ' ' })) == 0) throw new DivideByZeroException();
                // Each entry has the form "type|price|dbpath—id", and a price containing "-" or
                // "~" is a range. Any exception in this loop, such as a non-numeric type, is
                // shown below and stops the remaining entries. Entries already processed stay
                // saved.
                for (int i = 0; i < Form1.sel_list_price.Count; i++)
                {
                    // Each field is read by splitting the entry again; an entry with fewer than
                    // three '|' fields throws IndexOutOfRangeException and ends the loop.
                    string price = Form1.sel_list_price[i].Split(new char[] { '|' })[1];
                    int type = int.Parse(Form1.sel_list_price[i].Split(new char[] { '|' })[0]);
                    string entryPath = Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                    string id = "";
                    string db_path = "";
                    // Without the separator, id and db_path stay empty strings and UpdateJiaGe
                    // still runs with them.
                    if (entryPath.Contains("—"))
                    {
                        db_path = entryPath.Split(new char[] { '—' })[0];
                        id = entryPath.Split(new char[] { '—' })[1];
                    }
                    List<double> rangeValues = new List<double>();
                    // One value is added per end, for example "10-20" gives [10, 20]. A price
                    // holding both separators fails to parse and ends the loop through the outer
                    // catch.
                    if (price.Contains("-"))
                    {
                        string[] rangeEnds = price.Split(new char[] { '-' });
                        for (int endIndex = 0; endIndex < rangeEnds.Length; endIndex++)
                        {
                            rangeValues.Add(Convert.ToDouble(rangeEnds[endIndex]));
                        }
                    }
                    if (price.Contains("~"))
                    {
                        string[] rangeEnds = price.Split(new char[] { '~' });
                        for (int endIndex = 0; endIndex < rangeEnds.Length; endIndex++)
                        {
                            rangeValues.Add(Convert.ToDouble(rangeEnds[endIndex]));
                        }
                    }
                    // In this mode the typed text replaces every entry's price verbatim, ranges
                    // included, and the rounding checkboxes only change the code passed to
                    // changelv.
                    if (this.rb_newJiage.Checked)
                    {
                        if (!string.IsNullOrEmpty(this.txt_newJiage.Text.Trim(new char[] { ' ' })))
                        {
                            price = this.txt_newJiage.Text.Trim(new char[] { ' ' });
                            // The entry is rebuilt from fields 0 and 2 around the new price, so
                            // any field after the third '|' is dropped.
                            Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                            this.UpdateJiaGe(price, id, db_path);
                        }
                        else
                        {
                            // An empty new price shows this message once and ends the loop.
                            MessageBox.Show("请填写新的价格");
                            return;
                        }
                    }
                    else if (this.rb_newGongShi.Checked)
                    {
                        // Exceptions in formula mode land in the empty handler below, so the loop
                        // carries on to changelv with price as last assigned, and that entry's
                        // stored value stays at its last successful save.
                        try
                        {
                            if (rangeValues.Count <= 0)
                            {
                                // Parsed again for each entry; an empty box throws here and is
                                // caught by the empty handler.
                                double operand = Convert.ToDouble(this.txt_Gongshi.Text.Trim(new char[] { ' ' }));
                                if (this.cb_Gongshi.SelectedIndex == 0)
                                {
                                    // Example: price "12.34" plus 1.5 gives "13.84", which is
                                    // saved at once.
                                    price = (Convert.ToDouble(price) + operand).ToString();
                                    Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                    this.UpdateJiaGe(price, id, db_path);
                                    // Rounding saves a second time, so the stored value ends as
                                    // the rounded one. Only one rounding applies; cb_DaoJIao wins
                                    // if both are somehow checked.
                                    if (this.cb_DaoJIao.Checked)
                                    {
                                        // Rounds to one decimal away from zero, for example 13.84
                                        // becomes 13.8.
                                        price = Math.Round(Convert.ToDouble(price), 1, MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                    else if (this.cb_DaoYuan.Checked)
                                    {
                                        // Rounds to a whole number away from zero, so 12.5 becomes
                                        // 13 where banker's rounding would give 12.
                                        price = Math.Round(Convert.ToDouble(price), MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                }
                                else if (this.cb_Gongshi.SelectedIndex == 1)
                                {
                                    // Same save-then-round sequence as the add branch, with the
                                    // operand subtracted, for example 20 minus 2.5 gives "17.5".
                                    price = (Convert.ToDouble(price) - operand).ToString();
                                    Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                    this.UpdateJiaGe(price, id, db_path);
                                    if (this.cb_DaoJIao.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), 1, MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                    else if (this.cb_DaoYuan.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                }
                                else if (this.cb_Gongshi.SelectedIndex == 2)
                                {
                                    // Same sequence with multiplication, for example 12 times 1.5
                                    // gives "18".
                                    price = (Convert.ToDouble(price) * operand).ToString();
                                    Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                    this.UpdateJiaGe(price, id, db_path);
                                    if (this.cb_DaoJIao.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), 1, MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                    else if (this.cb_DaoYuan.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                }
                                else if (this.cb_Gongshi.SelectedIndex == 3)
                                {
                                    // The quotient is formatted with the "F" standard format,
                                    // which uses the current culture's default decimal digits.
                                    // Where that default is two, 10 divided by 3 gives "3.33", and
                                    // that text is what gets saved.
                                    price = (Convert.ToDouble(price) / operand).ToString();
                                    double quotient = Convert.ToDouble(price);
                                    string formattedQuotient = string.Format("{0:F}", quotient);
                                    price = formattedQuotient;
                                    Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                    this.UpdateJiaGe(price, id, db_path);
                                    if (this.cb_DaoJIao.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), 1, MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                    else if (this.cb_DaoYuan.Checked)
                                    {
                                        price = Math.Round(Convert.ToDouble(price), MidpointRounding.AwayFromZero).ToString();
                                        Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                        this.UpdateJiaGe(price, id, db_path);
                                    }
                                }
                            }
                            else
                            {
                                // A range applies the same operation and rounding to each end
                                // separately, to the value as printed, as a single price is, and
                                // the result is saved once after the loop.
                                double operand = Convert.ToDouble(this.txt_Gongshi.Text.Trim(new char[] { ' ' }));
                                // Each end is transformed on its own, for example "10~20" plus 5
                                // gives 15 and 25.
                                for (int j = 0; j < rangeValues.Count; j++)
                                {
                                    if (this.cb_Gongshi.SelectedIndex == 0)
                                    {
                                        rangeValues[j] = Convert.ToDouble((rangeValues[j] + operand).ToString());
                                        if (this.cb_DaoJIao.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], 1, MidpointRounding.AwayFromZero);
                                        }
                                        else if (this.cb_DaoYuan.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else if (this.cb_Gongshi.SelectedIndex == 1)
                                    {
                                        rangeValues[j] = Convert.ToDouble((rangeValues[j] - operand).ToString());
                                        if (this.cb_DaoJIao.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], 1, MidpointRounding.AwayFromZero);
                                        }
                                        else if (this.cb_DaoYuan.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else if (this.cb_Gongshi.SelectedIndex == 2)
                                    {
                                        rangeValues[j] = Convert.ToDouble((rangeValues[j] * operand).ToString());
                                        if (this.cb_DaoJIao.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], 1, MidpointRounding.AwayFromZero);
                                        }
                                        else if (this.cb_DaoYuan.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else if (this.cb_Gongshi.SelectedIndex == 3)
                                    {
                                        // Division trims each end to the "F" format's decimals
                                        // before any rounding, matching the single-price path.
                                        rangeValues[j] /= operand;
                                        double quotient = rangeValues[j];
                                        string formattedQuotient = string.Format("{0:F}", quotient);
                                        rangeValues[j] = Convert.ToDouble(formattedQuotient);
                                        if (this.cb_DaoJIao.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], 1, MidpointRounding.AwayFromZero);
                                        }
                                        else if (this.cb_DaoYuan.Checked)
                                        {
                                            rangeValues[j] = Math.Round(rangeValues[j], MidpointRounding.AwayFromZero);
                                        }
                                    }
                                }
                                // Ends are always rejoined with '-', so a "10~20" range comes back
                                // as "15-25" after adding 5. A three-part range keeps its three
                                // values.
                                price = string.Join<double>("-", rangeValues.ToArray());
                                Form1.sel_list_price[i] = Form1.sel_list_price[i].Split(new char[] { '|' })[0] + "|" + price + "|" + Form1.sel_list_price[i].Split(new char[] { '|' })[2];
                                this.UpdateJiaGe(price, id, db_path);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Rounding code for changelv: 0 for none, 1 when cb_DaoJIao is checked, 2 when
                    // cb_DaoYuan is checked.
                    int daoJiaoDaoyuan = 0;
                    if (this.cb_DaoJIao.Checked)
                    {
                        daoJiaoDaoyuan = 1;
                    }
                    else if (this.cb_DaoYuan.Checked)
                    {
                        daoJiaoDaoyuan = 2;
                    }
                    if (this.rb_newJiage.Checked)
                    {
                        // The new-price text is parsed again as Change_str. index_lie is 4 and
                        // type is 1 in both calls.
                        this.changelv(price, 4, type, Convert.ToDouble(this.txt_newJiage.Text.Trim(new char[] { ' ' })), 5, 1, daoJiaoDaoyuan);
                    }
                    else if (this.rb_newGongShi.Checked)
                    {
                        // SelectedIndex 0 to 3 becomes Suan_type 1 to 4, so divide is sent as 4.
                        // An unparsable operand throws here, outside the inner catch, so the outer
                        // handler shows the message and later entries are skipped.
                        this.changelv(price, 4, type, Convert.ToDouble(this.txt_Gongshi.Text.Trim(new char[] { ' ' })), this.cb_Gongshi.SelectedIndex + 1, 1, daoJiaoDaoyuan);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown. Entries already changed keep their new
                // list text and database values.
                MessageBox.Show(ex.Message);
            }
        }

        private void txt_newJiage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Suppresses every key except digits, backspace and '.'.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            // A leading dot is refused. After that, a dot is refused only when appending it to the
            // current text would not parse while the current text does. For example, "1.5"
            // followed by "." is blocked because "1.5." fails float.TryParse. The test appends to
            // the end of the text, whatever the caret position.
            if (e.KeyChar == '.')
            {
                if (this.txt_newJiage.Text.Length <= 0)
                {
                    e.Handled = true;
                }
                else
                {
                    float current;
                    float next;
                    bool currentValid = float.TryParse(this.txt_newJiage.Text, out current);
                    bool nextValid = float.TryParse(this.txt_newJiage.Text + e.KeyChar.ToString(), out next);
                    if (!nextValid)
                    {
                        e.Handled = currentValid;
                    }
                }
            }
        }

        private void txt_Gongshi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txt_newJiage_KeyPress, applied to the operand box.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b') && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.')
            {
                if (this.txt_Gongshi.Text.Length <= 0)
                {
                    e.Handled = true;
                }
                else
                {
                    float current;
                    float next;
                    bool currentValid = float.TryParse(this.txt_Gongshi.Text, out current);
                    bool nextValid = float.TryParse(this.txt_Gongshi.Text + e.KeyChar.ToString(), out next);
                    if (!nextValid)
                    {
                        e.Handled = currentValid;
                    }
                }
            }
        }

        private void cb_DaoJIao_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one rounding box clears the other, which fires that box's handler; it does
            // nothing because the box is now unchecked. Both boxes may be left unchecked, meaning
            // no rounding.
            if (this.cb_DaoJIao.Checked)
            {
                this.cb_DaoYuan.Checked = false;
            }
        }

        private void cb_DaoYuan_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cb_DaoYuan.Checked)
            {
                this.cb_DaoJIao.Checked = false;
            }
        }

        private void Edit_jiage_Load(object sender, EventArgs e)
        {
            // Picks the window icon from the "custom" setting. Any value other than "0", "1" or
            // "2" keeps the icon set in InitializeComponent.
            if (Helper.GetValue("custom") == "0")
            {
                base.Icon = Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                base.Icon = Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                base.Icon = Resources.bitbug_favicon_tjb;
            }
            // Selecting add here means the formula branches always start from index 0 rather than
            // -1, which would match none of them.
            this.cb_Gongshi.SelectedIndex = 0;
        }

        /// <summary>
        /// Single quotes in the price and id are doubled so each value stays inside its SQL string
        /// literal, and null becomes an empty string. The bool from SQLiteHelper.CUDData is
        /// returned, but btn_Edit_Click does not read it.
        /// </summary>
        private bool UpdateJiaGe(string jiage, string id, string db_path)
        {
            string sql = "update goods set goods_price='" + (jiage ?? "").Replace("'", "''") + "' where id='" + (id ?? "").Replace("'", "''") + "'";
            return SQLiteHelper.CUDData(sql, db_path);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of cb_Gongshi's four items fixes the indexes 0 to 3 that btn_Edit_Click treats
        /// as add, subtract, multiply and divide. rb_newJiage starts checked, so replacing the
        /// price is the default mode.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Edit_jiage));
            this.groupBox1 = new GroupBox();
            this.cb_DaoYuan = new CheckBox();
            this.cb_DaoJIao = new CheckBox();
            this.txt_Gongshi = new TextBox();
            this.cb_Gongshi = new ComboBox();
            this.txt_newJiage = new TextBox();
            this.rb_newGongShi = new RadioButton();
            this.rb_newJiage = new RadioButton();
            this.btn_ShowMain = new Button();
            this.btn_clear = new Button();
            this.btn_Edit = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.cb_DaoYuan);
            this.groupBox1.Controls.Add(this.cb_DaoJIao);
            this.groupBox1.Controls.Add(this.txt_Gongshi);
            this.groupBox1.Controls.Add(this.cb_Gongshi);
            this.groupBox1.Controls.Add(this.txt_newJiage);
            this.groupBox1.Controls.Add(this.rb_newGongShi);
            this.groupBox1.Controls.Add(this.rb_newJiage);
            this.groupBox1.Location = new Point(2, 10);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new Size(0x237, 0x5e);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "价格";
            this.cb_DaoYuan.AutoSize = true;
            this.cb_DaoYuan.Location = new Point(0x1ba, 0x3f);
            this.cb_DaoYuan.Margin = new Padding(2);
            this.cb_DaoYuan.Name = "cb_DaoYuan";
            this.cb_DaoYuan.Size = new Size(0x60, 0x10);
            this.cb_DaoYuan.TabIndex = 6;
            this.cb_DaoYuan.Text = "四舍五入到元";
            this.cb_DaoYuan.UseVisualStyleBackColor = true;
            this.cb_DaoYuan.CheckedChanged += new EventHandler(this.cb_DaoYuan_CheckedChanged);
            this.cb_DaoJIao.AutoSize = true;
            this.cb_DaoJIao.Location = new Point(0x13e, 0x3f);
            this.cb_DaoJIao.Margin = new Padding(2);
            this.cb_DaoJIao.Name = "cb_DaoJIao";
            this.cb_DaoJIao.Size = new Size(0x60, 0x10);
            this.cb_DaoJIao.TabIndex = 5;
            this.cb_DaoJIao.Text = "四舍五入到角";
            this.cb_DaoJIao.UseVisualStyleBackColor = true;
            this.cb_DaoJIao.CheckedChanged += new EventHandler(this.cb_DaoJIao_CheckedChanged);
            this.txt_Gongshi.Location = new Point(0xbf, 60);
            this.txt_Gongshi.Margin = new Padding(2);
            this.txt_Gongshi.Name = "txt_Gongshi";
            this.txt_Gongshi.Size = new Size(0x42, 0x15);
            this.txt_Gongshi.TabIndex = 4;
            this.txt_Gongshi.KeyPress += new KeyPressEventHandler(this.txt_Gongshi_KeyPress);
            this.cb_Gongshi.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_Gongshi.FormattingEnabled = true;
            this.cb_Gongshi.Items.AddRange(new object[] { "加", "减", "乘", "除" });
            this.cb_Gongshi.Location = new Point(0x6f, 0x3d);
            this.cb_Gongshi.Margin = new Padding(2);
            this.cb_Gongshi.Name = "cb_Gongshi";
            this.cb_Gongshi.Size = new Size(0x40, 20);
            this.cb_Gongshi.TabIndex = 3;
            this.txt_newJiage.Location = new Point(0x6f, 0x1a);
            this.txt_newJiage.Margin = new Padding(2);
            this.txt_newJiage.Name = "txt_newJiage";
            this.txt_newJiage.Size = new Size(0x92, 0x15);
            this.txt_newJiage.TabIndex = 2;
            this.txt_newJiage.KeyPress += new KeyPressEventHandler(this.txt_newJiage_KeyPress);
            this.rb_newGongShi.AutoSize = true;
            this.rb_newGongShi.Location = new Point(9, 0x3d);
            this.rb_newGongShi.Margin = new Padding(2);
            this.rb_newGongShi.Name = "rb_newGongShi";
            this.rb_newGongShi.Size = new Size(0x47, 0x10);
            this.rb_newGongShi.TabIndex = 1;
            this.rb_newGongShi.Text = "新的公式";
            this.rb_newGongShi.UseVisualStyleBackColor = true;
            this.rb_newJiage.AutoSize = true;
            this.rb_newJiage.Checked = true;
            this.rb_newJiage.Location = new Point(9, 0x1f);
            this.rb_newJiage.Margin = new Padding(2);
            this.rb_newJiage.Name = "rb_newJiage";
            this.rb_newJiage.Size = new Size(0x47, 0x10);
            this.rb_newJiage.TabIndex = 0;
            this.rb_newJiage.TabStop = true;
            this.rb_newJiage.Text = "新的价格";
            this.rb_newJiage.UseVisualStyleBackColor = true;
            this.btn_ShowMain.Location = new Point(0x194, 0x71);
            this.btn_ShowMain.Margin = new Padding(2);
            this.btn_ShowMain.Name = "btn_ShowMain";
            this.btn_ShowMain.Size = new Size(0x6b, 0x34);
            this.btn_ShowMain.TabIndex = 1;
            this.btn_ShowMain.Text = "显示主界面";
            this.btn_ShowMain.UseVisualStyleBackColor = true;
            this.btn_ShowMain.Click += new EventHandler(this.btn_ShowMain_Click);
            this.btn_clear.Location = new Point(230, 0x71);
            this.btn_clear.Margin = new Padding(2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new Size(0x6b, 0x34);
            this.btn_clear.TabIndex = 2;
            this.btn_clear.Text = "清空重选";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new EventHandler(this.btn_clear_Click);
            this.btn_Edit.Location = new Point(0x46, 0x71);
            this.btn_Edit.Margin = new Padding(2);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new Size(0x6b, 0x34);
            this.btn_Edit.TabIndex = 3;
            this.btn_Edit.Text = "批量编辑";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new EventHandler(this.btn_Edit_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            base.ClientSize = new Size(0x23b, 0xae);
            base.Controls.Add(this.btn_Edit);
            base.Controls.Add(this.btn_clear);
            base.Controls.Add(this.btn_ShowMain);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new Padding(2);
            base.MaximizeBox = false;
            base.Name = "Edit_jiage";
            this.Text = "批量编辑商品-价格";
            base.Load += new EventHandler(this.Edit_jiage_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Suan_type carries the operation (1 to 4 for the formula, 5 for a new price) and
        /// DaoJiaoDaoyuan the rounding code set in btn_Edit_Click, and index_hang receives the
        /// entry's type field.
        /// </summary>
        public delegate void ChangeLv(string str, int index_lie, int index_hang, double Change_str, int Suan_type, int type, int DaoJiaoDaoyuan);

        /// <summary>
        /// Parameterless callback type for showmian.
        /// </summary>
        public delegate void ShowMain();
    }
}
