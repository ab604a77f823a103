/*
 * Writes shared settings to the goods rows selected in the owner form, chosen by check boxes:
 * goods category, shipping template, goods property and shop categories. The selection comes from
 * Form1.sel_list_other as "rowIndex|dbPath—id" strings. The values to write come from static
 * fields on Form1 and a stored setting, so the owner must fill these before 批量编辑 is clicked. For
 * each row, UpdateOther sets one column of the goods table in that row's SQLite database, and
 * changelv copies the value into the owner's grid. An exception stops the run and is shown as a
 * message; otherwise one confirmation appears per checked box.
 */
using LannoVik;
using LannoVik.common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WeiDian
{
    public partial class Edit_Other : Form
    {
        public Edit_Other()
        {
            InitializeComponent();
        }
        #region 方法
        public ShowMain showmian;
        /// <summary>
        /// Grid callback, called as (value, column, row index); this form uses columns 9, 10, 13
        /// and 14. The owner must assign it and showmian, because invoking a null delegate throws.
        /// </summary>
        public ChangeLv changelv;
        public bingdgv Bing_dgv;
        public Clear_goodlist clear_goodlist;
        /// <summary>
        /// 获取选中的第三类
        /// </summary>
        public static string cbgoodsType_Text = "";
        public List<Hashtable> list_hs = new List<Hashtable>();
        #endregion
        #region 委托
        public delegate void ChangeLv(string str, int index,int suoyin);//修改DataGridView控件的数据
        public delegate void ShowMain();//显示主界面
        public delegate void Clear_goodlist();//清空数据库数据
        public delegate void bingdgv(DataTable dt, string savepath, int index_);//datagridview绑定事件
        #endregion
        #region 事件
        /// <summary>
        /// 清除控件属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            // Passes groupBox1, which holds only the four check boxes; the buttons sit outside it.
            Helper.ClearCntrValue(groupBox1);
        }
        /// <summary>
        /// 显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ShowMain_Click(object sender, EventArgs e)
        {
            // Set before calling showmian, so this form stays in front of windows that are not
            // topmost, including the main form once it appears.
            TopMost = true;
            showmian();
        }

        private void btn_Bianji_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows are handled in list order. Within a row, the boxes are handled in this
                // order: category, template, property, shop categories. An exception on any row
                // skips the remaining rows and all confirmations, while rows already written stay
                // changed.
                for (int i = 0; i < Form1.sel_list_other.Count; i++)
                {
                    string sel_tm = Form1.sel_list_other[i].Split('|')[1];
                    int index = int.Parse(Form1.sel_list_other[i].Split('|')[0]);
                    string id = "";
                    string DatabasePath = "";//数据库路径
                    // Without '—', id and DatabasePath stay empty, and the updates still run with
                    // them.
                    if (sel_tm.Contains("—")) {
                        DatabasePath = sel_tm.Split('—')[0];
                        id = sel_tm.Split('—')[1];
                    }                  
                    if (cb_goodsFenlei.Checked)
                    {
                        //当切换至商品分类的时候。选择第三条。为第三条ID
                        string cbgoodstype = Form1.sel_goodsFenlei;
                        string goodstypeid = "";
                        if (cbgoodstype.Contains("|"))
                        {
                            string[] goods = cbgoodstype.Split('|');
                            // Takes the second-to-last "|" part of sel_goodsFenlei as the id. For
                            // example, "x|y|7|z" gives "7". When sel_goodsFenlei has no "|", an
                            // empty id is written.
                            goodstypeid = goods[goods.Length - 2];
                        }
                        // Both columns take their values from the same selection: the extracted
                        // id, and the whole sel_goodsFenlei text as the name. Column 9 of the grid
                        // also shows that whole text.
                        UpdateOther("goods_fenlei_id", goodstypeid,id, DatabasePath);
                        UpdateOther("goods_fenlei_name", cbgoodstype,id, DatabasePath);
                        changelv(cbgoodstype,9, index);
                    }
                    if (cb_yunfeimoban.Checked)
                    {
                        string yunfei=Form1.Yunfei_text;
                        // All selected rows get the same template "name|id", under the name the
                        // publish paths read. The grid shows Form1.Yunfei_text.
                        string yunfeiid=Helper.GetValue("yunFeiList");
                        UpdateOther("yunfei_moban_name", yunfeiid,id, DatabasePath);
                        changelv(yunfei,10, index);
                    }
                    if (cb_shuxing.Checked)
                    {
                        string property = Form1.strproperty;
                        // If no goods row has this id, Rows[0] throws and the outer catch ends the
                        // run. When 商品分类 is also checked, this row's goods_fenlei_name was set to
                        // sel_goodsFenlei earlier in the same pass, so the comparison below holds
                        // if that update took effect.
                        DataTable anbguu = SQLiteHelper.QueryData("select *  from goods where id='" + id.Replace("'", "''") + "'", DatabasePath);
                        // The database and the grid only change when the stored category name
                        // equals the current selection.
                        if (anbguu.Rows[0]["goods_fenlei_name"].ToString() == Form1.sel_goodsFenlei)
                        {
                            UpdateOther("goods_property", property, id, DatabasePath);
                            changelv(property, 14, index);
                        }
                    }
                    if (cb_DianPuFenlei.Checked) {
                        string fenleibianji = "";
                        // Form1.dpfenleiid is a comma-separated list of "x|id" pairs, and the part
                        // after each pair's first '|' is collected. For example, "a|3,b|5" gives
                        // "3,5,", which becomes "3,5" once the last comma is removed. A pair
                        // without '|' makes Split('|')[1] throw. With no selection, an empty
                        // string is written, which clears the column.
                        if (!string.IsNullOrEmpty(Form1.dpfenleiid))
                        {
                            string[] asd = Form1.dpfenleiid.Split(',');
                            if (asd.Length != 0)
                            {
                                for (int j = 0; j < asd.Length; j++)
                                {
                                    fenleibianji += asd[j].Split('|')[1] + ",";
                                }

                            }
                        }

                        if (!string.IsNullOrEmpty(fenleibianji))
                        {
                            fenleibianji = fenleibianji.Remove(fenleibianji.LastIndexOf(","), 1);
                        }
                        UpdateOther("dianpu_fenlei_id", fenleibianji, id, DatabasePath);
                        changelv(fenleibianji, 13, index);
                    }
                   
                }
                // Confirmations appear only after every row has been processed, one for each
                // checked box, even when the selection list is empty.
                if (cb_yunfeimoban.Checked)
                {
                    MessageBox.Show("运费模板已修改！");
                }
                if (cb_DianPuFenlei.Checked) {
                    MessageBox.Show("店铺分类已修改！");
                }
                if (cb_goodsFenlei.Checked) {

                    MessageBox.Show("商品分类已修改！");
                }
                if (cb_shuxing.Checked)
                {

                    MessageBox.Show("商品属性已修改！");
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// 修改商品的其他字段
        /// </summary>
        private bool UpdateOther(string typeName, string typeValue, string id,string db_path)
        {
            ///单个修改
            string sql = "update goods set " + typeName + "='" + (typeValue ?? "").Replace("'", "''") + "'" + " where id='" + (id ?? "").Replace("'", "''") + "'";
            // Only the value and id are quote-escaped and null-safe; typeName goes in as the
            // column name. Each caller here passes a fixed column-name literal. btn_Bianji_Click
            // discards the result.
            return SQLiteHelper.CUDData(sql, db_path);
        }
        #endregion

        private void Edit_Other_Load(object sender, EventArgs e)
        {
            // Same icon choice as the stock form: a "custom" value of 0, 1 or 2 selects a bundled
            // icon, and other values keep the designer icon.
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
        }
    }
}
