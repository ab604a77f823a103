/*
 * Manages the shop list and the shop groups on one form. Shops come from the SQLite database named
 * by the Dp_DbName setting, and groups from the one named by FenZuDb. BindPage is the central
 * refresh: it fills the shop list, then rebuilds the group list and the Dic_dpGroup id-to-name
 * map, and most handlers that change data end by calling it directly or through ChongXin_BingDgv.
 * Adding, reauthorizing and removing shops run only when the custom setting is "0"; group
 * operations run only when GlobalParams.yearVip is "1" and softtype is "0". Switching shops writes
 * the shop's name and id into settings through Helper.SaveValue and passes the name to the owner
 * through ch_lbl.
 */
using LannoVik.common;
using LannoVik.Model;
using LannoVik.Model.MoGuJie;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LannoVik
{
	public partial class DianPuGuanLi : Form
	{
		/// <summary>
		/// Callback signature used to tell the owning window which shop name to display.
		/// </summary>
		public delegate void ChangeLbl(string dp_name);

		public delegate void Change_Cb(string txtfilepath);

		/// <summary>
		/// Set by the owner; BindPage invokes it null-safely, while the shop-switch paths call it
		/// directly and so expect it to be set.
		/// </summary>
		public DianPuGuanLi.ChangeLbl ch_lbl;

		public DianPuGuanLi.Change_Cb ch_cb;

		#region 控件声明
		private Button btn_addDp;

		private ListView dgv_DianPu;

		private ColumnHeader ch_xuhao;

		private ColumnHeader ch_dianpimingcheng;

		private ColumnHeader ch_dianpuid;

		private ColumnHeader ch_guoqishijian;

		private ColumnHeader ch_shouquanzhangtai;

		private Button btn_yichu;

		private Button btn_shouquan;

		/// <summary>
		/// Tag of the single checked checkbox, in the form "x|rowId"; btn_QieHuan_Click reads the
		/// part after the bar as the Dp_Info row id.
		/// </summary>
		private string GouXuan_str = "";
		private GroupBox groupBox1;
		private ColumnHeader ch_group;

		private ListView lv_FenZuName;
		private Button YiChuFenzu;
		private Button XgZu;
		private Button addZu;
		private Button All;
		private Button AnZuShow;

		private Button jiaruFenzu;
		private Button delZu;
		private ColumnHeader ch_id;
		private ColumnHeader ch_name;
		private Label label1;
		/// <summary>
		/// Group id to group name, rebuilt by BindPage and ChongXin_BingDpFenZu;
		/// ChongXin_BingDgvByGroup depends on it to fill the group column, so it must be loaded
		/// before that method runs.
		/// </summary>
		public Dictionary<string, string> Dic_dpGroup = new Dictionary<string, string>();
		#endregion

		public DianPuGuanLi()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Reloads both lists from the databases. The two blocks have separate try/catch, so a
		/// failing shop query still lets the group list load, and errors are swallowed without a
		/// message.
		/// </summary>
		public void BindPage()
		{
			// 主窗口显示设置中的当前店铺（移除店铺清空后为空）
			this.ch_lbl?.Invoke(Helper.GetValue("Dp_id") == "" ? "" : Helper.GetValue("Dp_Name"));
			try
			{
				int num = -1;
				// The column order matters: id comes first, so ItemArray[0] of the row kept in Tag
				// is the row id that jiaruFenzu_Click and YiChuFenzu_Click update by.
				DataTable value = SQLiteHelper.QueryData("select id,Dp_id,Dp_no,ShouQuanGuoqi_time,ShouQuan_state,GroupId from  Dp_Info", Helper.GetValue("Dp_DbName"));
				this.dgv_DianPu.Items.Clear();
				if (value.Rows.Count > 0)
				{
					for (int i = 0; i < value.Rows.Count; i++)
					{
						ListViewItem listViewItem = new ListViewItem();
						// The list is cleared just above, so count equals i here and the serial
						// column reads 1, 2, 3 in query order.
						int count = this.dgv_DianPu.Items.Count;
						if (num == -1)
						{
							listViewItem.Text = (count + 1).ToString();
						}
						else
						{
							listViewItem.Text = (num + 1).ToString();
						}
						listViewItem.SubItems.Add(value.Rows[i]["Dp_no"].ToString());
						listViewItem.SubItems.Add(value.Rows[i]["Dp_id"].ToString());
						listViewItem.SubItems.Add(value.Rows[i]["ShouQuanGuoqi_time"].ToString());
						// Only the exact string "1" counts as authorized; any other value,
						// including empty, shows as unauthorized.
						listViewItem.SubItems.Add((value.Rows[i]["ShouQuan_state"].ToString() == "1") ? "已授权" : "未授权");
						// Each grouped shop costs one extra query against the group database; if
						// the group id no longer exists, the group cell is left out rather than
						// shown empty.
						if (value.Rows[i]["GroupId"].ToString() != "")
						{
							var dts= SQLiteHelper.QueryData("select FenZu_Name from  Dp_Group where id = " + ToSqlNumber(value.Rows[i]["GroupId"].ToString()), Helper.GetValue("FenZuDb"));
							if (dts.Rows.Count > 0)
								listViewItem.SubItems.Add(dts.Rows[0][0].ToString());
						}
						// The shop whose Dp_id matches the saved current shop is drawn in red.
						if (value.Rows[i]["Dp_id"].ToString() == Helper.GetValue("Dp_id"))
						{
							listViewItem.ForeColor = Color.Red;
						}
						// The whole DataRow is kept on the item so the group handlers can read its
						// id without another query.
						listViewItem.Tag = value.Rows[i];
						if (num != -1)
						{
							this.dgv_DianPu.Items.Insert(num, listViewItem);
						}
						else
						{
							this.dgv_DianPu.Items.Add(listViewItem);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Runs after the shop list is built, which is why the loop above looks up group names
			// by query instead of through Dic_dpGroup.
			try
			{
				int num = -1;
				this.Dic_dpGroup.Clear();
				DataTable value = SQLiteHelper.QueryData("select id,FenZu_Name from  Dp_Group", Helper.GetValue("FenZuDb"));
				this.lv_FenZuName.Items.Clear();

				if (value.Rows.Count > 0)
				{

					for (int i = 0; i < value.Rows.Count; i++)
					{
						
						ListViewItem listViewItem = new ListViewItem();
						int count = this.dgv_DianPu.Items.Count;
						// Unlike ChongXin_BingDpFenZu, which numbers rows 1, 2, 3, this shows the
						// raw group id in the first column.
						listViewItem.Text = value.Rows[i]["id"].ToString();
						listViewItem.SubItems.Add(value.Rows[i]["FenZu_Name"].ToString());
						listViewItem.Tag = value.Rows[i]["id"].ToString();
						// Guards against a repeated id so Dictionary.Add cannot throw.
						if (!this.Dic_dpGroup.ContainsKey(value.Rows[i]["id"].ToString()))
						{
							this.Dic_dpGroup.Add(value.Rows[i]["id"].ToString(), value.Rows[i]["FenZu_Name"].ToString());
						}
						if (num != -1)
						{
							this.lv_FenZuName.Items.Insert(num, listViewItem);
						}
						else
						{
							this.lv_FenZuName.Items.Add(listViewItem);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Chooses the window icon from the custom setting "0", "1" or "2"; any other value keeps
		/// the icon set by the designer.
		/// </summary>
		private void DianPuGuanLi_Load(object sender, EventArgs e)
		{
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            }
			else if(Helper.GetValue("custom") == "2")
			{
				this.Icon = Properties.Resources.bitbug_favicon_tjb;
			}
			try
			{
				this.BindPage();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Calls a no-parameter API and treats the token as valid unless the returned status
		/// message equals that exact text, so any other error message still yields true.
		/// </summary>
		public bool GetTokeneffective()
		{
			string api = "xiaodian.shop.getshop";
			CallAPI callAPI = new CallAPI();
			string arg = callAPI.GetNoParmApi(api);

			MoGuJie_returnAccessToken moGuJie_returnAccessToken = JsonConvert.DeserializeObject<MoGuJie_returnAccessToken>(arg);
			bool result;
		
			if (moGuJie_returnAccessToken.status.msg == "AccessToken不存在，请重新授权")
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}



		/// <summary>
		/// Makes the checkboxes inside the shop list act like radio buttons: checking one stores
		/// its Tag and unchecks every other checkbox among the list's child controls, while
		/// unchecking changes nothing.
		/// </summary>
		private void cb_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (checkBox.Checked)
			{
				this.GouXuan_str = checkBox.Tag.ToString();
				foreach (Control control in this.dgv_DianPu.Controls)
				{
					if (control is CheckBox && control != checkBox)
					{
						CheckBox checkBox2 = control as CheckBox;
						checkBox2.Checked = false;
					}
				}
			}
		}

		/// <summary>
		/// Clears cookies before opening the authorization dialog, and passes ChongXin_BingDgv as a
		/// callback so the dialog can refresh this list itself.
		/// </summary>
		private void btn_ShouQuan_Click(object sender, EventArgs e)
		{
			Helper.DelCookie();
			ShouQuan shouQuan = new ShouQuan();
			shouQuan.StartPosition = FormStartPosition.CenterScreen;
			shouQuan.Bing_str = "dp_info";
			shouQuan.binglv = new ShouQuan.BingList(this.ChongXin_BingDgv);
			
			shouQuan.ShowDialog();
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			Control parent = button.Parent;
			string[] array = button.Tag.ToString().Split(new char[]
			{
				'|'
			});
			int num = Convert.ToInt32(array[0]);
			string text = array[1];
			string cmdText = "select * from Dp_Info where id=" + ToSqlNumber(text) ?? "";
			DataTable dataTable = SQLiteHelper.QueryData(cmdText, Helper.GetValue("Dp_DbName"));
			string text2 = dataTable.Rows[0]["Dp_id"].ToString();
		}

		/// <summary>
		/// ShowDialog blocks until the authorization window closes, so the rebind that follows
		/// picks up any shop it added.
		/// </summary>
		private void btn_addDp_Click(object sender, EventArgs e)
		{
			if (Helper.GetValue("custom") == "0")
			{
				try
				{
					ShouQuan shouQuan = new ShouQuan();
					shouQuan.StartPosition = FormStartPosition.CenterScreen;
					shouQuan.ShowDialog();
					this.ChongXin_BingDgv();
				}
				catch (Exception)
				{
				}
			}
			else
			{
				// For other custom values, the button only shows the text in GlobalParams.KeFu_QQ.
				MessageBox.Show(GlobalParams.KeFu_QQ);
			}
		}

		/// <summary>
		/// Copies the checked shop's tokens, name and id from Dp_Info into settings, making it the
		/// current shop; shop_id and Dp_id both receive the same Dp_id value.
		/// </summary>
		private void btn_QieHuan_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.GouXuan_str))
			{
				// A Tag without a bar is ignored silently, and so is a row id that no longer
				// exists.
				if (this.GouXuan_str.Contains("|"))
				{
					string rowId = this.GouXuan_str.Split(new char[]
					{
						'|'
					})[1];
					DataTable dataTable = new DataTable();
					dataTable = SQLiteHelper.QueryData("select * from Dp_Info where id=" + ToSqlNumber(rowId) ?? "", Helper.GetValue("Dp_DbName"));
					if (dataTable.Rows.Count > 0)
					{
						string accessToken = dataTable.Rows[0]["access_token"].ToString();
						string code = dataTable.Rows[0]["code"].ToString();
						string expire = dataTable.Rows[0]["expire"].ToString();
						string refreshToken = dataTable.Rows[0]["refresh_token"].ToString();
						string dpName = dataTable.Rows[0]["Dp_no"].ToString();
						string dpId = dataTable.Rows[0]["Dp_id"].ToString();
						Helper.SaveValue("access_token", accessToken);
						Helper.SaveValue("code", code);
						Helper.SaveValue("expire", expire);
						Helper.SaveValue("refresh_token", refreshToken);
						Helper.SaveValue("Dp_Name", dpName);
						Helper.SaveValue("Dp_id", dpId);
						Helper.SaveValue("shop_id", dpId);
						this.ch_lbl(dpName);
						MessageBox.Show("店铺已经成功切换为：" + dpName);
					}
				}
			}
			else
			{
				MessageBox.Show("请勾选要切换的店铺！");
			}
		}


		/// <summary>
		/// Wrapper used as a callback by child forms; it discards any exception thrown by BindPage.
		/// </summary>
		private void ChongXin_BingDgv()
		{
			try
			{
				this.BindPage();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Deletes the shop by its Dp_id (the third column), clears the saved current shop, and
		/// removes the shop's cloud authorization record through ShouQuan_yunHelper.
		/// </summary>
		private void btn_yichu_Click(object sender, EventArgs e)
		{
			if (Helper.GetValue("custom") == "0")
			{
				try
				{
					string text = "";
					if (this.dgv_DianPu.SelectedItems.Count > 0)
					{
						// Each pass overwrites text, so with several rows selected only the last
						// one is removed per click.
						for (int i = 0; i < this.dgv_DianPu.SelectedItems.Count; i++)
						{
							string text2 = this.dgv_DianPu.SelectedItems[i].SubItems[2].Text;
							text = text2;
						}
					}
					if (!string.IsNullOrEmpty(text))
					{
						
						// A non-numeric id becomes NULL through ToSqlNumber, so the delete matches
						// no row.
						string cmdText = "delete from Dp_Info where Dp_id=" + ToSqlNumber(text) + " ";
						SQLiteHelper.CUDData(cmdText, Helper.GetValue("Dp_DbName"));
						Helper.SaveValue("shop_id", "");
						Helper.SaveValue("Dp_id", "");
						MessageBox.Show("店铺已移除！");
						// The local row is already gone and the message already shown before this
						// call, so if it throws, the exception is swallowed and the list is not
						// rebound.
						JD.common.ShouQuan_yunHelper.Delete(text);
						this.BindPage();
					}
					else
					{
						MessageBox.Show("请选择要移除的店铺");
					}
				}
				catch (Exception)
				{
				}
			}
			else
			{
				MessageBox.Show(GlobalParams.KeFu_QQ);
			}
		}

		/// <summary>
		/// Double-clicking checks each selected shop with the remote shop query. On any result
		/// other than "success" it clears cookies and opens reauthorization. On success it makes
		/// that shop the current one and rebinds.
		/// </summary>
		private void dgv_DianPu_DoubleClick(object sender, EventArgs e)
		{
			string text = "";
			if (this.dgv_DianPu.SelectedItems.Count > 0)
			{
				for (int i = 0; i < this.dgv_DianPu.SelectedItems.Count; i++)
				{
					string text2 = this.dgv_DianPu.SelectedItems[i].SubItems[2].Text;
					text = text2;
					string shopeeDPInfo = DianPuGuanLi.GetShopeeDPInfo(text);
					// Exception messages returned by GetShopeeDPInfo also differ from "success",
					// so network failures send the user to reauthorization too.
					if (shopeeDPInfo != "success")
					{
						Helper.DelCookie();
						ShouQuan shouQuan = new ShouQuan();
						shouQuan.StartPosition = FormStartPosition.CenterScreen;
						shouQuan.ShowDialog();
						this.ChongXin_BingDgv();
					}
					else
					{
						// Only the name and id are saved here; unlike btn_QieHuan_Click, the
						// stored tokens are not copied.
						DataTable dataTable = new DataTable();
						dataTable = SQLiteHelper.QueryData("select * from Dp_Info where Dp_id=" + ToSqlNumber(text) + " ", Helper.GetValue("Dp_DbName"));
						if (dataTable.Rows.Count > 0)
						{
							string text3 = dataTable.Rows[0]["Dp_no"].ToString();
							string text4 = dataTable.Rows[0]["Dp_id"].ToString();
							Helper.SaveValue("Dp_Name", text3);
							Helper.SaveValue("Dp_id", text4);
							Helper.SaveValue("shop_id", text4);
							this.ch_lbl(text3);
							this.ChongXin_BingDgv();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as btn_addDp_Click: a modal authorization dialog, then a rebind once it
		/// closes.
		/// </summary>
		private void btn_shouquan_Click_1(object sender, EventArgs e)
		{
			if (Helper.GetValue("custom") == "0")
			{
				try
				{
					ShouQuan shouQuan = new ShouQuan();
					shouQuan.StartPosition = FormStartPosition.CenterScreen;
					shouQuan.ShowDialog();
					this.ChongXin_BingDgv();
				}
				catch (Exception)
				{
				}
			}
			else
			{
				MessageBox.Show(GlobalParams.KeFu_QQ);
			}
		}

		/// <summary>
		/// Returns "success" when the remote shop status is "NORMAL", "error" for any other status,
		/// or the exception message if building, signing, posting or parsing fails.
		/// </summary>
		public static string GetShopeeDPInfo(string shop_id)
		{
			string result;
			try
			{
				string shopee_Sign = "";
				string baseString = "https://partner.shopeemobile.com/api/v1/shop/get";
				var AppId = Helper.GetValue("PartnerID");
				string timestamp = Helper.GetTimeStamp();

				// The JSON is built by concatenation, so partner_id, shopid and timestamp go in
				// unquoted and must be numeric text to form valid JSON.
				string cp = "{\"partner_id\":" + AppId + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + "}";
				// The signed text is the endpoint, a bar, and the exact body that is posted; the
				// body string must stay byte-for-byte identical between signing and sending.
				string text = baseString + "|" + cp;
				string key = Helper.GetValue("Key");
				shopee_Sign = sha256_HMAC(text, key);
				string api = HttpHelper.post_shopee(baseString, shopee_Sign, cp);

				// A null or unparseable response throws here and is returned as the exception
				// message.
				LannoVik.Model.MoGuJie.shopee.Rootobject shopeeAccessToken_MoGuJie = JsonConvert.DeserializeObject<LannoVik.Model.MoGuJie.shopee.Rootobject>(api);
				if (shopeeAccessToken_MoGuJie.status == "NORMAL")
				{
					result = "success";
				}
				else
				{
					if (api.Contains("error_auth"))
					{
						MessageBox.Show("签名错误");
					}
					result = "error";
				}
			}
			catch (Exception ex)
			{
				// Callers compare the result with "success", so an exception message is treated as
				// a failure, not as data.
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Computes HMAC-SHA256 over the UTF-8 bytes of message, keyed by the UTF-8 bytes of key,
		/// and returns it as lowercase hex.
		/// </summary>
		public static string sha256_HMAC(string message, string key)
		{
			string result;
			try
			{
				UTF8Encoding uTF8Encoding = new UTF8Encoding();
				byte[] bytes = uTF8Encoding.GetBytes(key);
				byte[] bytes2 = uTF8Encoding.GetBytes(message);
				using (HMACSHA256 hMACSHA = new HMACSHA256(bytes))
				{
					byte[] value = hMACSHA.ComputeHash(bytes2);
					StringBuilder stringBuilder = new StringBuilder();
					for (int i = 0; i < value.Length; i++)
					{
						// "x2" turns each byte into two lowercase hex digits, so the 32-byte hash
						// gives a 64-character string, e.g. byte 10 becomes "0a".
						stringBuilder.Append(value[i].ToString("x2"));
					}
					result = stringBuilder.ToString();
				}
			}
			catch (Exception ex)
			{
				// On error, the exception text is returned in place of the hash, so the caller
				// cannot tell the two apart by type.
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
		/// a''b; null becomes an empty string.
		/// </summary>
		private static string ToSqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Emits the value only if it parses as a long, e.g. "42" stays "42" and " 7" becomes "7",
		/// while "abc" becomes NULL, which makes comparisons such as id = NULL match no rows.
		/// </summary>
		private static string ToSqlNumber(string value)
		{
			long number;
			return long.TryParse(value, out number) ? number.ToString() : "NULL";
		}

		/// <summary>
		/// Reloads only the group list and Dic_dpGroup; fm_AddFenZu calls it after a group is added
		/// or renamed.
		/// </summary>
		private void ChongXin_BingDpFenZu()
		{
			try
			{
				this.Dic_dpGroup.Clear();
				this.lv_FenZuName.Items.Clear();
				DataTable dataTable = SQLiteHelper.QueryData("select * from  Dp_Group ", Helper.GetValue("FenZuDb"));
				
				if (dataTable.Rows.Count > 0)
				{
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						ListViewItem listViewItem = new ListViewItem();
						// Here the first column is a running number, while the real group id is
						// kept in Tag for the handlers that act on the selected group.
						listViewItem.Text = (i + 1).ToString();
						listViewItem.SubItems.Add(dataTable.Rows[i]["FenZu_Name"].ToString());
                        listViewItem.Tag = dataTable.Rows[i]["id"].ToString();
                        if (!Dic_dpGroup.ContainsKey(dataTable.Rows[i]["id"].ToString()))
                        {
                            Dic_dpGroup.Add(dataTable.Rows[i]["id"].ToString(), dataTable.Rows[i]["FenZu_Name"].ToString());
                        }
                        this.lv_FenZuName.Items.Add(listViewItem);
				
					}
				}
	
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Fills the shop list from a table the caller already queried; the group name comes from
		/// Dic_dpGroup instead of a query per row.
		/// </summary>
		private void ChongXin_BingDgvByGroup(DataTable dt)
		{
			try
			{
		
				this.dgv_DianPu.Items.Clear();
				if (dt.Rows.Count > 0)
				{
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						ListViewItem listViewItem = new ListViewItem();
						listViewItem.Text = (i + 1).ToString();
						listViewItem.SubItems.Add(dt.Rows[i]["Dp_no"].ToString());
						listViewItem.SubItems.Add(dt.Rows[i]["Dp_id"].ToString());
						listViewItem.SubItems.Add(dt.Rows[i]["ShouQuanGuoqi_time"].ToString());
						listViewItem.SubItems.Add((dt.Rows[i]["ShouQuan_state"].ToString() == "1") ? "已授权" : "未授权");
						if (dt.Rows[i]["Dp_id"].ToString() == Helper.GetValue("Dp_id"))
						{
							listViewItem.ForeColor = Color.Red;
						}
						// If the map is empty or lacks the shop's GroupId, the group cell is left
						// out.
						if (Dic_dpGroup.Keys.Count > 0)
						{
							if (Dic_dpGroup.ContainsKey(dt.Rows[i]["GroupId"].ToString()))
							{
								listViewItem.SubItems.Add(Dic_dpGroup[dt.Rows[i]["GroupId"].ToString()]);
							}
						}
						listViewItem.Tag = dt.Rows[i];
						this.dgv_DianPu.Items.Add(listViewItem);
					}
				}
		
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Opens the group editor without blocking; when it finishes, it refreshes this form
		/// through the two callbacks passed to it.
		/// </summary>
		private void addZu_Click(object sender, EventArgs e)
		{
			if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
			{
				fm_AddFenZu fm_AddFenZu = new fm_AddFenZu();
				fm_AddFenZu.StartPosition = FormStartPosition.CenterScreen;
                fm_AddFenZu.type = "add";
				fm_AddFenZu.cxbing = new fm_AddFenZu.ChongXinBindLv(this.ChongXin_BingDpFenZu);
				fm_AddFenZu.cxbing1 = new fm_AddFenZu.ChongXinBindLv1(this.ChongXin_BingDgv);
				fm_AddFenZu.Show();
			}
			else
			{
				MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
			}
		}

		/// <summary>
		/// Deletes the selected groups after confirmation. If any shop still belongs to them, the
		/// GroupId of those shops is cleared too, so no shop keeps a dangling group id.
		/// </summary>
		private void delZu_Click(object sender, EventArgs e)
		{
			try
			{
				if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
				{
					if (this.lv_FenZuName.SelectedItems.Count > 0)
					{
						string str = "";
						for (int i = 0; i < this.lv_FenZuName.SelectedItems.Count; i++)
						{
							// Builds a quoted list such as '3','5' for the IN clauses below; the
							// trailing comma is trimmed next.
							str = str + "'" + ToSqlText(this.lv_FenZuName.SelectedItems[i].Tag.ToString()) + "',";
						}
						str = str.TrimEnd(new char[]
						{
							','
						});
						string cmdText = "select * from  Dp_Info where GroupId in(" + str + ") ";
						DataTable dataTable = SQLiteHelper.QueryData(cmdText, Helper.GetValue("Dp_DbName"));
						// The warning prompt is used only when shops are still assigned; otherwise
						// a plain confirmation is shown.
						if (dataTable != null && dataTable.Rows.Count > 0)
						{
							if (MessageBox.Show("您所删除的分组下有已分配的项，如果删除该分组的话会移除该项分组,请问是否删除该分组？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
							{
								string cmdText2 = "delete from Dp_Group where id in(" + str + ") ";
								SQLiteHelper.CUDData(cmdText2, Helper.GetValue("FenZuDb"));
								// The group delete and this update run against two databases as
								// separate calls, with no transaction across them.
								string cmdText3 = "update Dp_Info set  GroupId='' where GroupId in(" + str + ") ";
								SQLiteHelper.CUDData(cmdText3, Helper.GetValue("Dp_DbName"));
								this.ChongXin_BingDgv();
							}
						}
						else if (MessageBox.Show("请问是否删除该分组？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
						{
							string cmdText4 = "delete from Dp_Group where id in(" + str + ") ";
							SQLiteHelper.CUDData(cmdText4, Helper.GetValue("FenZuDb"));
							this.ChongXin_BingDgv();
						}
					}
				}
				else
				{
					MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Opens the editor in update mode for the selected group id; with nothing selected, the
		/// click does nothing.
		/// </summary>
		private void XgZu_Click(object sender, EventArgs e)
		{
			if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
			{
				if (this.lv_FenZuName.SelectedItems.Count > 0)
				{
					string text = this.lv_FenZuName.SelectedItems[0].Tag.ToString();
					fm_AddFenZu fm_AddFenZu = new fm_AddFenZu();
					fm_AddFenZu.StartPosition = FormStartPosition.CenterScreen;
					fm_AddFenZu.type = "update";
					fm_AddFenZu.id = text;
					fm_AddFenZu.cxbing = new fm_AddFenZu.ChongXinBindLv(this.ChongXin_BingDpFenZu);
					fm_AddFenZu.cxbing1 = new fm_AddFenZu.ChongXinBindLv1(this.ChongXin_BingDgv);
					fm_AddFenZu.Show();
					// Show does not block, so this rebind runs before any edit is made; the
					// editor's callbacks refresh the lists once the change is saved.
					this.ChongXin_BingDgv();
				}
			}
			else
			{
				MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
			}
		}

		/// <summary>
		/// Assigns every selected shop to the one selected group, passing one update statement per
		/// shop to QueryTran together.
		/// </summary>
		private void jiaruFenzu_Click(object sender, EventArgs e)
		{
			try
			{
				if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
				{
					if (this.dgv_DianPu.SelectedItems.Count <= 0)
					{
						MessageBox.Show("请选择加入分组的项");
					}
					else if (this.lv_FenZuName.SelectedItems.Count == 1)
					{
						List<string> list = new List<string>();
						for (int i = 0; i < this.dgv_DianPu.SelectedItems.Count; i++)
						{
							object tag = this.dgv_DianPu.SelectedItems[i].Tag;
							DataRow dataRow = tag as DataRow;
							// Reads the first column of the stored row as the shop id, which is id
							// in BindPage's query.
							string text = dataRow.ItemArray[0].ToString();
							string item = "update  Dp_Info set GroupId='" + ToSqlText(this.lv_FenZuName.SelectedItems[0].Tag.ToString()) + "' where id='" + ToSqlText(text) + "' ";
							list.Add(item);
						}
						if (list.Count > 0)
						{
							SQLiteHelper.QueryTran(list, Helper.GetValue("Dp_DbName"));
						}
						this.ChongXin_BingDgv();
					}
					else
					{
						MessageBox.Show("请先选择一个分组");
					}
					
				}
				else
				{
					MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clears GroupId for every selected shop in one QueryTran batch, then rebinds both lists.
		/// </summary>
		private void YiChuFenzu_Click(object sender, EventArgs e)
		{
			try
			{
				if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
				{
					if (this.dgv_DianPu.SelectedItems.Count <= 0)
					{
						MessageBox.Show("请选择移出分组的项");
					}
					else
					{
						List<string> list = new List<string>();
						for (int i = 0; i < this.dgv_DianPu.SelectedItems.Count; i++)
						{
							object tag = this.dgv_DianPu.SelectedItems[i].Tag;
							DataRow dataRow = tag as DataRow;
							string text = dataRow.ItemArray[0].ToString();
							string item = "update  Dp_Info set GroupId='' where id='" + ToSqlText(text) + "' ";
							list.Add(item);
						}
						if (list.Count > 0)
						{
							SQLiteHelper.QueryTran(list, Helper.GetValue("Dp_DbName"));
						}
						this.ChongXin_BingDgv();
					}
				}
				else
				{
					MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
				}
			}
			catch (Exception)
			{
			}
		}



        /// <summary>
        /// Shows only the shops whose GroupId equals the selected group's id. Group names come from
        /// Dic_dpGroup, which the last BindPage or group reload filled.
        /// </summary>
        private void AnZuShow_Click(object sender, EventArgs e)
        {
			try
			{
				if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
				{
					if (this.lv_FenZuName.SelectedItems.Count > 0)
					{
						DataTable dataTable = SQLiteHelper.QueryData("select * from  Dp_Info where GroupId='" + ToSqlText(this.lv_FenZuName.SelectedItems[0].Tag.ToString()) + "' ", Helper.GetValue("Dp_DbName"));
						this.ChongXin_BingDgvByGroup(dataTable);
					}
					else
					{
						MessageBox.Show("请先选择需要显示的组");
					}
				}
				else
				{
					MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Shows every shop again through the dictionary-based binder; it needs the same membership
        /// as the group filters, unlike BindPage.
        /// </summary>
        private void All_Click(object sender, EventArgs e)
        {
			try
			{
				if (GlobalParams.yearVip == "1" && GlobalParams.softtype == "0")
				{
					DataTable dataTable = SQLiteHelper.QueryData("select * from  Dp_Info ", Helper.GetValue("Dp_DbName"));
					this.ChongXin_BingDgvByGroup(dataTable);
				}
				else
				{
					MessageBox.Show("此功能为至尊年费用户专享功能，请升级后使用！\r\n亲，请问是否升级？");
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
