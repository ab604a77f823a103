/*
 * Creates the application's encrypted SQLite files under the current directory and runs SQL
 * against them, with every connection keyed through SetPassword before Open. At startup
 * CreateDataBase, CreatGoodDb or Create_Goods builds the path of today's goods file,
 * goods\yyyy-MM-dd_商品数据.sqlite. They store that path in Helper under "dataBaseName" and the shop,
 * group and mail paths under "Dp_DbName", "FenZuDb" and "MailDb", creating each missing file with
 * its one table. The query and execute methods come in pairs: one overload reads Helper's
 * "dataBaseName" on every call, the other takes an explicit path. Most errors are caught inside
 * each method, so failures usually surface as false, 0 or an empty DataTable rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Data;
using System.Threading;

namespace LannoVik.common
{
    /// <summary>
    /// sqlite数据库操作
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Path of the goods file that the parameterless CreateTable writes to. The three
        /// goods-creating methods set it just before calling CreateTable. It is separate from
        /// Helper's "dataBaseName" value, which the query methods read.
        /// </summary>
        private static string dataBaseName = "";
        /// <summary>
        /// File stem for today's goods file: the date formatted yyyy-MM-dd followed by "_商品数据". It
        /// is recomputed on each creating call, so a call made after midnight targets a new file.
        /// </summary>
        private static string dataName = "";
        /// <summary>
        /// Key passed to SetPassword before every Open and to ChangePassword after each table is
        /// created. Every file this class creates or opens uses it, so a file keyed with one value
        /// cannot be opened here under another.
        /// </summary>
        static string key_mima = "YOUR_DATABASE_PASSWORD";
        /// <summary>
        /// 创建数据库文件和需要用到的数据表(自用款)
        /// </summary>
        public static void CreateDataBase()
        {
            // The outer catch ignores every error. A failure partway through leaves the later
            // Helper keys unset and the later files uncreated.
            try
            {
                #region 创建商品数据库
                dataName = System.DateTime.Now.ToString("yyyy-MM-dd") + "_商品数据";
                string dbPath2 = System.IO.Directory.GetCurrentDirectory() + "\\goods\\";
                // Today's path is recorded even when the file already exists, so the Helper-based
                // query methods switch to today's file from this point on.
                Helper.SaveValue("dataBaseName", dbPath2 + dataName + ".sqlite");
                #endregion

                #region 自用版数据库文件
                // Paths join the current directory with backslash separators, so they depend on
                // the working directory at the moment of the call.
                string dbPath = System.IO.Directory.GetCurrentDirectory() + "\\Dp.sqlite";
                string dbPath1 = System.IO.Directory.GetCurrentDirectory() + "\\Dp_group.sqlite";

                // A missing shop file is created, recorded, and given a Dp_Info table that already
                // includes GroupId.
                if (!File.Exists(dbPath))
                {
                    SQLiteConnection.CreateFile(dbPath);//创建数据库文件
                    Helper.SaveValue("Dp_DbName", dbPath);
                    CreateDp_Table(dbPath);//在刚创建好的数据库文件中创建需要用到的数据表
                }
                else
                {
                    Helper.SaveValue("Dp_DbName", dbPath);
                    // For an existing shop file, sqlite_master is searched for a Dp_Info entry
                    // whose CREATE text contains GroupId. This is a LIKE match on the stored SQL
                    // text, not a column lookup. Zero rows means the column is absent.
                    DataTable dt = QueryData("select * from sqlite_master where name = 'Dp_Info' and sql like '%GroupId%' ", Helper.GetValue("Dp_DbName"));
                    if (dt.Rows.Count == 0)
                    {
                        // The names are passed with their single quotes, because Add_ziduan pastes
                        // them verbatim into the ALTER TABLE statement it runs against the shop
                        // file.
                        Add_ziduan("'Dp_Info'", "'GroupId'", Helper.GetValue("Dp_DbName"));
                    }
                }

                ///闲鱼店铺分组
                if (!File.Exists(dbPath1))
                {
                    // The group file follows the same pattern: the file and table are built only
                    // when missing, and the path is stored under FenZuDb either way.
                    SQLiteConnection.CreateFile(dbPath1);
                    Helper.SaveValue("FenZuDb", dbPath1);
                    CreateDpFenZu_Table(dbPath1);
                }
                else { Helper.SaveValue("FenZuDb", dbPath1); }

                // The mail file is handled the same way, under the Helper key MailDb.
                string MailDbPath = System.IO.Directory.GetCurrentDirectory() + "\\Mail.sqlite";
                if (!File.Exists(MailDbPath))
                {
                    SQLiteConnection.CreateFile(MailDbPath);//创建数据库文件
                    Helper.SaveValue("MailDb", MailDbPath);
                    CreateMail_Table(MailDbPath);//在刚创建好的数据库文件中创建需要用到的数据表
                }
                else { Helper.SaveValue("MailDb", MailDbPath); }


                #endregion

                #region 检查当天商品数据库是否存在
                try
                {
                    // Today's goods file is created only if it is missing. The goods folder is not
                    // created here, so it must already exist for CreateFile to succeed.
                    // dataBaseName is assigned first because the parameterless CreateTable reads
                    // that field rather than the Helper value.
                    if (!File.Exists(dbPath2 + dataName + ".sqlite"))
                    {
                        dataBaseName = dbPath2 + dataName + ".sqlite";
                        SQLiteConnection.CreateFile(dataBaseName);
                        Helper.SaveValue("dataBaseName", dbPath2 + dataName + ".sqlite");
                        CreateTable();
                    }
                }
                catch (Exception ex)
                {
                }
                #endregion
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// 创建当天商品数据库
        /// </summary>
        public static void CreatGoodDb()
        {
            // Same date-stamped path as CreateDataBase. This method also repairs a zero-length
            // file and retries creation.
            dataName = System.DateTime.Now.ToString("yyyy-MM-dd") + "_商品数据";
            string dbPath2 = System.IO.Directory.GetCurrentDirectory() + "\\goods\\";
            try
            {
                // A zero-size file is treated as a failed earlier creation and deleted so the loop
                // below rebuilds it. The File.Exists guard keeps Delete from running when there is
                // no file.
                if (Helper.GetFileSize(dbPath2 + dataName + ".sqlite") == 0)
                {
                    if (File.Exists(dbPath2 + dataName + ".sqlite"))
                    {
                        File.Delete(dbPath2 + dataName + ".sqlite");
                    }
                }

                if (!File.Exists(dbPath2 + dataName + ".sqlite"))
                {
                    // Up to 10 attempts. Each one recreates the file, since CreateFile overwrites,
                    // then builds the goods table and waits 100 ms. The loop stops once the file
                    // size is above zero, so the worst case costs about one second of sleeping.
                    for (int i = 0; i < 10; i++)//连续创建10次防止创建SQLITE数据库不成功
                    {
                        {
                            dataBaseName = dbPath2 + dataName + ".sqlite";
                            SQLiteConnection.CreateFile(dataBaseName);//创建数据库文件
                            CreateTable();//在刚创建好的数据库文件中创建需要用到的数据表
                            Thread.Sleep(100);
                            if (Helper.GetFileSize(dbPath2 + dataName + ".sqlite") > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                // Stored even if all ten attempts left an empty file. Later queries then target
                // that file.
                Helper.SaveValue("dataBaseName", dbPath2 + dataName + ".sqlite");
            }
            catch (Exception ex)
            {
                // An exception ends the method before SaveValue, so Helper keeps whatever goods
                // path it held before.
                return;
            }
        }

        /// <summary>
        /// 创建邮箱数据库
        /// </summary>
        /// <param name="Db_Name"></param>
        public static void CreateMail_Table(string Db_Name)
        {
            {
                // Builds Mail_Info in the given file. CREATE TABLE has no IF NOT EXISTS, so on a
                // file that already has the table the command throws and the catch closes the
                // connection without rethrowing.
                string connectionString = "data source=" + Db_Name;
                SQLiteConnection sqliteconn = new SQLiteConnection(connectionString);
                try
                {
                    // The key is set before the first write: a file that is written unkeyed stays
                    // plain, and every later connection, which calls SetPassword before Open, fails.
                    sqliteconn.SetPassword(key_mima);
                    sqliteconn.Open();
                    // ChangePassword reapplies the same key to the open connection, so the file
                    // stays keyed with key_mima.
                    sqliteconn.ChangePassword(key_mima);
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CREATE TABLE Mail_Info");
                    builder.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    builder.Append("title NVARCHAR(500),");
                    builder.Append("xuhao NVARCHAR(500),");
                    builder.Append("save_time NVARCHAR(500),");
                    builder.Append("state NVARCHAR(500)");
                    builder.Append(")");
                    string sqliteStr = builder.ToString();
                    SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(builder.ToString(), sqliteconn);
                    // The returned count is not used. For CREATE TABLE it carries no row
                    // information.
                    int count = oSQLCmdSetUid.ExecuteNonQuery();
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                    oSQLCmdSetUid.Dispose();
                }
                catch (Exception ex)
                {
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                }
            }
        }


        /// <summary>
        /// 创建自用闲鱼数据库数据表
        /// </summary>
        public static void CreateDp_Table(string Db_Name)
        {
            {
                // Builds Dp_Info. Every column except id is text, and ShouQuan_state defaults to
                // '0'. Because GroupId is part of the schema here, new files pass the GroupId
                // check in CreateDataBase without an ALTER.
                string connectionString = "data source=" + Db_Name;
                SQLiteConnection sqliteconn = new SQLiteConnection(connectionString);
                try
                {
                    sqliteconn.SetPassword(key_mima);
                    sqliteconn.Open();
                    sqliteconn.ChangePassword(key_mima);
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CREATE TABLE Dp_Info");
                    builder.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    builder.Append("Dp_id NVARCHAR(500),");
                    builder.Append("Dp_no NVARCHAR(500),");
                    builder.Append("ShouQuan_state NVARCHAR(10) default('0'),");
                    builder.Append("access_token NVARCHAR(500),");
                    builder.Append("code NVARCHAR(500),");
                    builder.Append("expire NVARCHAR(500),");
                    builder.Append("refresh_token NVARCHAR(500),");
                    builder.Append("ShouQuanGuoqi_time NVARCHAR(500),");
                    builder.Append("save_time NVARCHAR(500),");
                    builder.Append("ref_expire NVARCHAR(500),");
                    builder.Append("ShuaXin_Guoqi_time NVARCHAR(500),");
                    builder.Append("Dp_name NVARCHAR(500),");
                    builder.Append("GroupId NVARCHAR(500),");
                    builder.Append("cookie NVARCHAR(500)");
                    builder.Append(")");
                    string sqliteStr = builder.ToString();
                    SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(builder.ToString(), sqliteconn);
                    int count = oSQLCmdSetUid.ExecuteNonQuery();
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                    oSQLCmdSetUid.Dispose();
                }
                catch (Exception ex)
                {
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                }
            }
        }

        /// <summary>
        /// 创建闲鱼店铺分组数据表
        /// </summary>
        public static void CreateDpFenZu_Table(string Db_Name)
        {
            {
                // Builds Dp_Group with an auto-increment id, a group name and a save time. The key
                // and open steps are the same as the other create methods.
                string connectionString = "data source=" + Db_Name;
                SQLiteConnection sqliteconn = new SQLiteConnection(connectionString);
                try
                {
                    sqliteconn.SetPassword(key_mima);
                    sqliteconn.Open();
                    sqliteconn.ChangePassword(key_mima);
                    StringBuilder builder = new StringBuilder();
                    builder.Append("CREATE TABLE Dp_Group");
                    builder.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    builder.Append("FenZu_Name NVARCHAR(500),");
                    builder.Append("save_time NVARCHAR(500)");
                    builder.Append(")");
                    string sqliteStr = builder.ToString();
                    SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(builder.ToString(), sqliteconn);
                    int count = oSQLCmdSetUid.ExecuteNonQuery();
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                    oSQLCmdSetUid.Dispose();
                }
                catch (Exception ex)
                {
                    sqliteconn.Close();
                    sqliteconn.Dispose();
                }
            }
        }
        //操作数据库
        /// <summary>
        /// 执行多条增删改对象的事务
        /// </summary>
        /// <param name="queryList"></param>
        /// <returns></returns>
        public static bool QueryTran_new(List<string> queryList,string database_Name, ref List<int> listid)
        {
            // Runs every statement on one connection inside one transaction. Open and
            // BeginTransaction sit outside the try, so a bad path or key throws to the caller
            // instead of returning false.
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + database_Name);
            sqliteconn.SetPassword(key_mima);
            sqliteconn.Open();
            SQLiteTransaction transaction = sqliteconn.BeginTransaction();//开始执行事务
                                                                          //数据操作对象
            SQLiteCommand oSQLCmd = sqliteconn.CreateCommand();
            bool isFlag = false;
            try
            {

                foreach (string query in queryList)
                {
                    oSQLCmd.CommandText = query;
                    // The test is case-sensitive: only lowercase "insert" anywhere in the text
                    // takes the scalar path, while "INSERT" runs as a non-query and adds nothing
                    // to listid. An update whose values contain the word "insert" also takes the
                    // scalar path.
                    if (query.IndexOf("insert") != -1)
                    {
                        // ExecuteScalar returns the first column of the first result row. A plain
                        // insert returns null, which Convert.ToInt32 turns into 0. To capture the
                        // new id, the statement must end with something like "; select
                        // last_insert_rowid()", which appends the row's id.
                        listid.Add(Convert.ToInt32(oSQLCmd.ExecuteScalar()));
                    }
                    else
                    {
                        oSQLCmd.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
                isFlag = true;
            }
            catch (Exception ex)
            {
                // After a rollback, listid still holds the ids appended before the failing
                // statement, even though those rows no longer exist.
                transaction.Rollback();
                isFlag = false;
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            finally
            {
                //释放资源对象
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            // true only when every statement ran and the commit succeeded.
            return isFlag;
        }
        //创建数据库
        public static void CreateTable()
        {
            // Uses the static dataBaseName, not Helper's value, so callers must assign that field
            // first. All columns except id are text affinity, so prices and stock counts compare
            // as strings in SQL: '10' sorts before '9' unless cast.
            string connectionString = "data source=" + dataBaseName;
            SQLiteConnection sqliteconn = new SQLiteConnection(connectionString);
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                sqliteconn.ChangePassword(key_mima);
                StringBuilder builder = new StringBuilder();
                builder.Append("CREATE TABLE goods");
                builder.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                builder.Append("goods_id NVARCHAR(500),");
                builder.Append("goods_no NVARCHAR(500),");
                // issue_state and issue_result default to '0' for rows inserted without them.
                builder.Append("issue_state NVARCHAR(10) default('0'),");
                builder.Append("issue_result NVARCHAR(500) default('0'),");
                builder.Append("goods_titile NVARCHAR(200),");
                builder.Append("goods_tellof TEXT,");
                builder.Append("goods_h_no NVARCHAR(500),");
                builder.Append("goods_price NVARCHAR(500),");
                builder.Append("goods_old_price NVARCHAR(500),");
                builder.Append("goods_colour TEXT,");
                builder.Append("goods_size TEXT,");
                builder.Append("goods_sku TEXT,");
                builder.Append("goods_property NVARCHAR(500),");
                builder.Append("goods_master_map TEXT,");
                builder.Append("goods_sku_map TEXT,");
                builder.Append("goods_Mmaptype NVARCHAR(500),");
                builder.Append("goods_detailed_map TEXT,");
                builder.Append("goods_recommended_map TEXT,");
                builder.Append("goods_dress_map TEXT,");
                builder.Append("goods_total_map TEXT,");
                builder.Append("goods_xijie_map TEXT,");
                builder.Append("goods_chima_map TEXT,");
                builder.Append("goods_chima_shuoming NVARCHAR(300),");
                builder.Append("goods_chima_biao TEXT,");
                builder.Append("goods_shichang_price NVARCHAR(500),");
                builder.Append("goods_fenlei_id NVARCHAR(200),");
                builder.Append("goods_fenlei_name NVARCHAR(200),");
                builder.Append("dianpu_fenlei_id TEXT,");
                builder.Append("old_goods_url TEXT,");
                builder.Append("yunfei_moban_id NVARCHAR(500),");
                builder.Append("yunfei_moban_name NVARCHAR(200),");
                builder.Append("zhekou_type NVARCHAR(500),");
                builder.Append("zhekou_xinxi NVARCHAR(200),");
                builder.Append("guige_number NVARCHAR(500),");//几种规格
                builder.Append("guige1_id NVARCHAR(500),");
                builder.Append("guige2_id NVARCHAR(500),");
                builder.Append("guige3_id NVARCHAR(500),");
                builder.Append("guige1 NVARCHAR(500),");
                builder.Append("guige2 NVARCHAR(500),");
                builder.Append("guige3 NVARCHAR(500),");
                builder.Append("tuangou_renShu NVARCHAR(500),");
                builder.Append("goods_type NVARCHAR(500),");
                builder.Append("chushou_type NVARCHAR(500),");
                builder.Append("dingshi_xiaoshou_time NVARCHAR(500),");
                builder.Append("fahuo_time NVARCHAR(500),");
                builder.Append("qitian_tuihuo NVARCHAR(500),");
                builder.Append("jiayi_peishi NVARCHAR(500),");
                builder.Append("pinpai_id NVARCHAR(500),");
                builder.Append("yanchi_fahuo NVARCHAR(500),");
                builder.Append("yanchi_fahuo_time NVARCHAR(500),");
                builder.Append("jiankucun_type NVARCHAR(500),");
                builder.Append("qujianjia_type NVARCHAR(500),");
                builder.Append("data_type NVARCHAR(500),");
                builder.Append("total_kucun NVARCHAR(500),");
                builder.Append("save_time NVARCHAR(500),");
                builder.Append("fu_title NVARCHAR(500),");
                builder.Append("is_erShou NVARCHAR(100),");
                builder.Append("old_goods_id NVARCHAR(500),");
                builder.Append("old_goods_sku NVARCHAR(500),");
                builder.Append("old_goods_MaxPrice NVARCHAR(200),");
                builder.Append("old_goods_MinPrice NVARCHAR(200),");
                // The last column has no trailing comma, because the closing parenthesis follows
                // directly.
                builder.Append("zhuaQu_state NVARCHAR(100)");

                builder.Append(")");
                string sqliteStr = builder.ToString();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(builder.ToString(), sqliteconn);
                int count = oSQLCmdSetUid.ExecuteNonQuery();
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
        }
        /// <summary>
        /// 给指定数据库创建商品数据表
        /// </summary>
        /// <param name="db_name"></param>
        public static void CreateTable(string db_name)
        {
            // Same goods schema as the parameterless overload, but for an explicit file. A column
            // added to one overload must be added to the other to keep files consistent.
            string connectionString = "data source=" + db_name;
            SQLiteConnection sqliteconn = new SQLiteConnection(connectionString);
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                sqliteconn.ChangePassword(key_mima);
                StringBuilder builder = new StringBuilder();
                builder.Append("CREATE TABLE goods");
                builder.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                builder.Append("goods_id NVARCHAR(500),");
                builder.Append("goods_no NVARCHAR(500),");
                builder.Append("issue_state NVARCHAR(10) default('0'),");
                builder.Append("issue_result NVARCHAR(500) default('0'),");
                builder.Append("goods_titile NVARCHAR(200),");
                builder.Append("goods_tellof TEXT,");
                builder.Append("goods_h_no NVARCHAR(500),");
                builder.Append("goods_price NVARCHAR(500),");
                builder.Append("goods_old_price NVARCHAR(500),");
                builder.Append("goods_colour TEXT,");
                builder.Append("goods_size TEXT,");
                builder.Append("goods_sku TEXT,");
                builder.Append("goods_property NVARCHAR(500),");
                builder.Append("goods_master_map TEXT,");
                builder.Append("goods_sku_map TEXT,");
                builder.Append("goods_Mmaptype NVARCHAR(500),");
                builder.Append("goods_detailed_map TEXT,");
                builder.Append("goods_recommended_map TEXT,");
                builder.Append("goods_dress_map TEXT,");
                builder.Append("goods_total_map TEXT,");
                builder.Append("goods_xijie_map TEXT,");
                builder.Append("goods_chima_map TEXT,");
                builder.Append("goods_chima_shuoming NVARCHAR(300),");
                builder.Append("goods_chima_biao TEXT,");
                builder.Append("goods_shichang_price NVARCHAR(500),");
                builder.Append("goods_fenlei_id NVARCHAR(200),");
                builder.Append("goods_fenlei_name NVARCHAR(200),");
                builder.Append("dianpu_fenlei_id TEXT,");
                builder.Append("old_goods_url TEXT,");
                builder.Append("yunfei_moban_id NVARCHAR(500),");
                builder.Append("yunfei_moban_name NVARCHAR(200),");
                builder.Append("zhekou_type NVARCHAR(500),");
                builder.Append("zhekou_xinxi NVARCHAR(200),");
                builder.Append("guige_number NVARCHAR(500),");//几种规格
                builder.Append("guige1_id NVARCHAR(500),");
                builder.Append("guige2_id NVARCHAR(500),");
                builder.Append("guige3_id NVARCHAR(500),");
                builder.Append("guige1 NVARCHAR(500),");
                builder.Append("guige2 NVARCHAR(500),");
                builder.Append("guige3 NVARCHAR(500),");
                builder.Append("tuangou_renShu NVARCHAR(500),");
                builder.Append("goods_type NVARCHAR(500),");
                builder.Append("chushou_type NVARCHAR(500),");
                builder.Append("dingshi_xiaoshou_time NVARCHAR(500),");
                builder.Append("fahuo_time NVARCHAR(500),");
                builder.Append("qitian_tuihuo NVARCHAR(500),");
                builder.Append("jiayi_peishi NVARCHAR(500),");
                builder.Append("pinpai_id NVARCHAR(500),");
                builder.Append("yanchi_fahuo NVARCHAR(500),");
                builder.Append("yanchi_fahuo_time NVARCHAR(500),");
                builder.Append("jiankucun_type NVARCHAR(500),");
                builder.Append("qujianjia_type NVARCHAR(500),");
                builder.Append("data_type NVARCHAR(500),");
                builder.Append("total_kucun NVARCHAR(500),");
                builder.Append("save_time NVARCHAR(500),");
                builder.Append("fu_title NVARCHAR(500),");
                builder.Append("is_erShou NVARCHAR(100),");
                builder.Append("old_goods_id NVARCHAR(500),");
                builder.Append("old_goods_sku NVARCHAR(500),");
                builder.Append("old_goods_MaxPrice NVARCHAR(200),");
                builder.Append("old_goods_MinPrice NVARCHAR(200),");
                builder.Append("zhuaQu_state NVARCHAR(100)");
                builder.Append(")");
                string sqliteStr = builder.ToString();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(builder.ToString(), sqliteconn);
                int count = oSQLCmdSetUid.ExecuteNonQuery();
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
        }

        /// <summary>
        /// 执行insert，update，delete
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool CUDData(string sql)
        {
            // true only when ExecuteNonQuery reports more than zero changed rows. An update
            // matching nothing, or a statement such as ALTER TABLE that changes no rows, returns
            // false even when it ran without error.
            bool result = false;
            // The path is read from Helper on every call, so a new day's file recorded by the
            // create methods takes effect at the next call.
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(sql, sqliteconn);
                int count = oSQLCmdSetUid.ExecuteNonQuery();
                if (count > 0)
                {
                    result = true;
                }
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return result;
        }
        /// <summary>
        ///  执行insert，update，delete
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="database_Name"></param>
        /// <returns></returns>
        public static bool CUDData(string sql, string database_Name)
        {
            // Same behaviour as the Helper-based overload, with the file given by the caller.
            // Add_ziduan uses this overload.
            bool result = false;
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + database_Name);
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(sql, sqliteconn);
                int count = oSQLCmdSetUid.ExecuteNonQuery();
                if (count > 0)
                {
                    result = true;
                }
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable QueryData(string sql)
        {
            // On any error the DataTable comes back empty, exactly as for a query with no rows, so
            // callers cannot tell the two apart.
            System.Data.DataTable result = new System.Data.DataTable();
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(sql, sqliteconn);
                SQLiteDataAdapter sqliteDa = new SQLiteDataAdapter(oSQLCmdSetUid);
                // The adapter fills columns and rows from the result, and the column names come
                // from the select list.
                sqliteDa.Fill(result);
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 执行多条增删改对象的事务
        /// </summary>
        /// <param name="queryList"></param>
        /// <returns></returns>
        public static bool QueryTran(List<string> queryList)
        {
            // Same transaction flow as QueryTran_new without id capture: every statement runs as a
            // non-query. Open also sits outside the try here, so connection failures propagate.
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));
            //数据操作对象
            SQLiteCommand oSQLCmd = sqliteconn.CreateCommand();
            sqliteconn.SetPassword(key_mima);
            sqliteconn.Open();
            SQLiteTransaction transaction = sqliteconn.BeginTransaction();//开始执行事务
            bool isFlag = false;
            try
            {
                foreach (string query in queryList)
                {
                    oSQLCmd.CommandText = query;
                    oSQLCmd.ExecuteNonQuery();
                }
                transaction.Commit();
                isFlag = true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement already executed in this list.
                transaction.Rollback();
                isFlag = false;
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            finally
            {
                //释放资源对象
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return isFlag;
        }
        /// <summary>
        /// 执行带参数的增删改sql语句（insert，update，delete）
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, List<SQLiteParameter> para)
        {
            // Binds each parameter to the command before it runs. para must not be null, since the
            // foreach would throw outside the catch; an empty list is fine.
            string connectionString = "Data Source=" + Helper.GetValue("dataBaseName");
            int cmd = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmds = new SQLiteCommand(SQLString, conn))
                {
                    try
                    {
                        conn.SetPassword(key_mima);
                        conn.Open();
                        foreach (SQLiteParameter parameter in para)
                        {
                            cmds.Parameters.Add(parameter);
                        }
                        // Lowercase "insert" returns the scalar (0 when the statement yields
                        // nothing), and anything else returns the changed-row count. Only
                        // SQLiteException is caught, so a non-numeric scalar makes Convert.ToInt32
                        // throw to the caller.
                        if (SQLString.IndexOf("insert") != -1)
                            cmd = Convert.ToInt32(cmds.ExecuteScalar());
                        else
                            cmd = cmds.ExecuteNonQuery();
                    }
                    catch (SQLiteException e)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                    // Returns 0 after a caught SQLite error, the same value as an update that
                    // changed no rows.
                    return cmd;

                }
            }



        }

        /// <summary>
        /// 执行带参数的增删改sql语句（insert，update，delete）
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, List<SQLiteParameter> para, string database_name)
        {
            // Explicit-path twin of the previous ExecuteSql. Its result rules are the same.
            string connectionString = "Data Source=" + database_name;
            int cmd = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmds = new SQLiteCommand(SQLString, conn))
                {
                    try
                    {
                        conn.SetPassword(key_mima);
                        conn.Open();
                        foreach (SQLiteParameter parameter in para)
                        {
                            cmds.Parameters.Add(parameter);
                        }
                        if (SQLString.IndexOf("insert") != -1)
                            cmd = Convert.ToInt32(cmds.ExecuteScalar());
                        else
                            cmd = cmds.ExecuteNonQuery();
                        conn.Close();
                        conn.Dispose();
                    }
                    catch (SQLiteException e)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                    return cmd;
                }
            }
        }
        /// <summary>
        /// With no extra arguments, para is an empty array and AddRange adds nothing.
        /// CreateDataBase and BuQi_SqliteZiduan call it that way for plain SQL on a named file. On
        /// failure it returns an empty table.
        /// </summary>
        public static System.Data.DataTable QueryData(string sql,string database_Name, params SQLiteParameter[] para)
        {
            System.Data.DataTable result = new System.Data.DataTable();
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + database_Name);
            try
            {
                sqliteconn.SetPassword(key_mima);
                sqliteconn.Open();
                SQLiteCommand oSQLCmdSetUid = new SQLiteCommand(sql, sqliteconn);
                oSQLCmdSetUid.Parameters.AddRange(para);
                SQLiteDataAdapter sqliteDa = new SQLiteDataAdapter(oSQLCmdSetUid);
                sqliteDa.Fill(result);
                sqliteconn.Close();
                sqliteconn.Dispose();
                oSQLCmdSetUid.Dispose();
            }
            catch (Exception ex)
            {
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 补齐数据表字段
        /// </summary>
        /// <param name="database_Name"></param>
        /// <param name="table_name"></param>
        public static void BuQi_SqliteZiduan(string database_Name, string table_name)
        {
            // Reads the table's current columns, then adds every name listed in Helper's
            // "add_ziduan" value that is not already present. For example, "a|b" on a table that
            // has only a adds b as NVARCHAR(500).
            try
            {
                List<string> zidaun = new List<string>();
                string cmdText1 = "PRAGMA table_info(" + table_name + ")";

                System.Data.DataTable dt1 = QueryData(cmdText1, database_Name);
                if (dt1.Rows.Count > 0)
                {

                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        zidaun.Add(dt1.Rows[i]["name"].ToString());
                    }

                    // Names are separated by '|'. A single name without '|' goes through the else
                    // branch below.
                    string add_ziduan = Helper.GetValue("add_ziduan");
                    if (!string.IsNullOrEmpty(add_ziduan))
                    {
                        if (zidaun.Count > 0)
                        {
                            if (add_ziduan.Contains("|"))
                            {
                                List<string> list_ziduan = add_ziduan.Split('|').ToList();
                                //条件筛查
                                for (int i = 0; i < list_ziduan.Count; i++)
                                {
                                    // List.Contains is case-sensitive while SQLite column names
                                    // are not. "Name" against an existing "name" therefore reaches
                                    // ALTER TABLE, which fails on the duplicate column, and that
                                    // error stays inside CUDData.
                                    if (!zidaun.Contains(list_ziduan[i]))
                                    {
                                        Add_ziduan(table_name, list_ziduan[i], database_Name);
                                    }
                                }
                            }
                            else
                            {
                                if (!zidaun.Contains(add_ziduan))
                                {
                                    Add_ziduan(table_name, add_ziduan, database_Name);
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 数据表添加字段 默认类型NVARCHAR(500)
        /// </summary>
        /// <param name="table_name"></param>
        /// <param name="add_name"></param>
        /// <param name="db_name"></param>
        public static void Add_ziduan(string table_name, string add_name, string db_name)
        {
            try
            {
                // Table and column names are pasted in verbatim. Existing rows get NULL in the new
                // column since no default is given. CUDData's result is not checked; it returns
                // false here even on success because ALTER changes no rows.
                string cmdText = "ALTER TABLE " + table_name + "  ADD  " + add_name + "  NVARCHAR(500)";
                CUDData(cmdText, db_name);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Explicit-path version of QueryTran. All statements run as non-queries in one
        /// transaction, and Open failures propagate to the caller.
        /// </summary>
        public static bool QueryTran(List<string> queryList, string database_Name)
        {
            SQLiteConnection sqliteconn = new SQLiteConnection("Data Source=" + database_Name);
            //数据操作对象
            SQLiteCommand oSQLCmd = sqliteconn.CreateCommand();
            sqliteconn.SetPassword(key_mima);
            sqliteconn.Open();
            SQLiteTransaction transaction = sqliteconn.BeginTransaction();//开始执行事务
            bool isFlag = false;
            try
            {
                foreach (string query in queryList)
                {
                    oSQLCmd.CommandText = query;
                    oSQLCmd.ExecuteNonQuery();
                }
                transaction.Commit();
                isFlag = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                isFlag = false;
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            finally
            {
                //释放资源对象
                oSQLCmd.Dispose();
                sqliteconn.Close();
                sqliteconn.Dispose();
            }
            return isFlag;
        }

        /// <summary>
        /// 创建当天数据库
        /// </summary>
        public static void Create_Goods()
        {
            // Like CreatGoodDb but with no zero-size cleanup and no retry. The path is saved to
            // Helper before the existence check, so it points at today's file even when creation
            // then fails.
            try
            {
                dataName = System.DateTime.Now.ToString("yyyy-MM-dd") + "_商品数据";
                string dbPath = System.IO.Directory.GetCurrentDirectory() + "\\goods\\";
                Helper.SaveValue("dataBaseName", dbPath + dataName + ".sqlite");
                if (!File.Exists(dbPath + dataName + ".sqlite"))
                {
                    // dataBaseName must be set before CreateTable, which reads that field to pick
                    // the file.
                    dataBaseName = dbPath + dataName + ".sqlite";
                    SQLiteConnection.CreateFile(dataBaseName);//创建数据库文件
                    Helper.SaveValue("dataBaseName", dbPath + dataName + ".sqlite");
                    CreateTable();//在刚创建好的数据库文件中创建需要用到的数据表
                }
            }
            catch (Exception ex)
            { }

        }
    }
}
