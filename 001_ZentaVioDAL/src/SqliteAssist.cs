/*
 * Wraps one SQLite database file in static helpers for user accounts, an operation log and
 * arbitrary parameterised SQL. IniDataTable must run first: it builds the shared connection and,
 * when the file is missing, creates it with the USERS and DATA_LOG tables. Each write or scalar
 * helper takes lockObj, opens the shared connection if closed, runs its command and closes the
 * connection in finally, so the connection is open only during that call. The user, log and login
 * readers all go through GetDataTable and turn its rows into objects. Most errors are shown in a
 * message box and turned into false, -1, null or an empty result rather than thrown.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows;

namespace ZentaVio.DAL
{
    public class SqliteAssist
    {

        /// <summary>
        /// Serialises use of the shared connection; the helpers that open and close it, and the two
        /// query fillers, lock on it.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// Set by IniDataTable; the other helpers use it directly, so helpers called before
        /// IniDataTable fail because it is still null.
        /// </summary>
        public static SQLiteConnection connection;
        //----------操作信息保存list
        public static List<string> sqlAllImage = new List<string>();
        /// <summary>
        /// Raw SQL statements queued for InsertDataLogALl: sqlAllHeart is run for type 0 and
        /// sqlAllImage (above) for any other type.
        /// </summary>
        public static List<string> sqlAllHeart = new List<string>();


        /// <summary>
        /// 数据库初始化建立数据库
        /// </summary>
        public static void IniDataTable()
        {
            // The connection is stored even when the file already exists, but tables and the seed
            // account are created only when the file is absent, so an existing file lacking these
            // tables is used as it is.
            try
            {
                SQLiteConnection m_dbConn = new SQLiteConnection();
                // The database lives in DATAFILE\RecordData.sqlite under the application base
                // directory.
                string dbPath = AppDomain.CurrentDomain.BaseDirectory + "DATAFILE\\RecordData.sqlite";
                m_dbConn.ConnectionString = "Data Source=" + dbPath + ";Version=3;";
                connection = m_dbConn;
                if (!File.Exists(dbPath))
                {
                    // CreateDirectory does nothing when the folder exists, and CreateFile makes an
                    // empty database for the CREATE TABLE statements below.
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "DATAFILE");
                    SQLiteConnection.CreateFile(dbPath);
                    string sql = @"CREATE TABLE IF NOT EXISTS USERS(USER_NO INTEGER primary key AUTOINCREMENT,
LOGIN_NAME VARCHAR(64),
PASSWORD VARCHAR(64),
USER_PRIORITY VARCHAR(64),
CREATE_NAME VARCHAR(64),
CREATE_TIME VARCHAR(64))";

                    // One command object runs all three statements in turn by swapping its
                    // CommandText.
                    SQLiteCommand cmd = new SQLiteCommand(sql, m_dbConn);
                    try
                    {
                        if (m_dbConn.State != ConnectionState.Open)
                            m_dbConn.Open();
                        cmd.ExecuteNonQuery();

                        // Seeds a single account with priority '0' and creator 'System'; the time
                        // is text in the same yyyy-MM-dd HH:mm:ss form that AddUserInfo writes.
                        string sqlinsert = string.Format($"insert into USERS (LOGIN_NAME,PASSWORD,USER_PRIORITY,CREATE_NAME,CREATE_TIME) values ('admin','1','0','System','{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}')");
                        cmd.CommandText = sqlinsert;
                        cmd.ExecuteNonQuery();

                        string sqlDataLog = @"CREATE TABLE IF NOT EXISTS DATA_LOG(LOG_NO INTEGER primary key AUTOINCREMENT,
LOGIN_NAME VARCHAR(64),
OPERATE_TIME VARCHAR(64),
OPERATE_CONTENT VARCHAR(512))";
                        cmd.CommandText = sqlDataLog;
                        cmd.ExecuteNonQuery();

                    }
                    catch (System.Exception ex)
                    {
                        // A failure here keeps whatever statements already ran; since the file now
                        // exists, later starts skip this whole block.
                        MessageBox.Show(ex.Message, "创建表时出现异常");

                    }
                    finally
                    {
                        m_dbConn.Close();
                    }

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "创建数据库时出现异常");
            }
        }

        /// <summary>
        /// 保存操作信息
        /// </summary>
        /// <param name="user"></param>操作用户
        /// <param name="operateContent"></param>操作内容
        /// <returns></returns>
        public static bool InsertDataLog(string user, string operateContent)
        {
            // Writes one DATA_LOG row stamped with the current time to the millisecond; a null
            // user or content becomes an empty string. Returns false after showing the error, true
            // otherwise, and the connection is closed either way.
            lock (lockObj)
            {
                string sql = "insert into DATA_LOG(LOGIN_NAME,OPERATE_TIME,OPERATE_CONTENT) values (@LOGIN_NAME,@OPERATE_TIME,@OPERATE_CONTENT) ";

                SQLiteCommand cmd = new SQLiteCommand(sql, connection);
                cmd.Parameters.AddWithValue("@LOGIN_NAME", user ?? string.Empty);
                cmd.Parameters.AddWithValue("@OPERATE_TIME", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                cmd.Parameters.AddWithValue("@OPERATE_CONTENT", operateContent ?? string.Empty);
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();
                    cmd.ExecuteNonQuery();

                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "插入数据失败");
                    return false;
                }
                finally
                {
                    connection.Close();
                }
                return true;
            }

        }

        /// <summary>
        /// 添加用户账户
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="level"></param>
        /// <param name="create_name"></param>
        /// <returns></returns>
        public static bool AddUserInfo(string user, string password, int level, string create_name)
        {
            // The USERS schema created by IniDataTable has no unique constraint on LOGIN_NAME, so
            // adding an existing name inserts a second row. The level is stored as text, which
            // GetUserInfoList and GetUserLoginInfo parse back with int.Parse.
            lock (lockObj)
            {
                string sql = "insert into USERS(LOGIN_NAME, PASSWORD, USER_PRIORITY, CREATE_NAME, CREATE_TIME) values (@LOGIN_NAME,@PASSWORD,@USER_PRIORITY,@CREATE_NAME,@CREATE_TIME);";

                SQLiteCommand cmd = new SQLiteCommand(sql, connection);
                cmd.Parameters.AddWithValue("@LOGIN_NAME", user ?? string.Empty);
                cmd.Parameters.AddWithValue("@PASSWORD", password ?? string.Empty);
                cmd.Parameters.AddWithValue("@USER_PRIORITY", level.ToString());
                cmd.Parameters.AddWithValue("@CREATE_NAME", create_name ?? string.Empty);
                cmd.Parameters.AddWithValue("@CREATE_TIME", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "插入数据失败");
                    return false;
                }
                finally
                {
                    connection.Close();
                }
                return true;
            }
        }

        /// <summary>
        /// 删除用户账户
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static bool DelUserInfo(string userName)
        {
            // Deletes every row with the given name, duplicates included, and returns true even
            // when no row matched.
            lock (lockObj)
            {
                string sql = "DELETE FROM  USERS where LOGIN_NAME=@LOGIN_NAME;";

                SQLiteCommand cmd = new SQLiteCommand(sql, connection);
                cmd.Parameters.AddWithValue("@LOGIN_NAME", userName ?? string.Empty);
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "删除数据失败");
                    return false;
                }
                finally
                {
                    connection.Close();
                }
                return true;
            }
        }

        /// <summary>
        /// Clears the caller's collection and refills it in table order, returning the same
        /// instance. A non-numeric USER_PRIORITY makes int.Parse throw, which stops the fill at
        /// that row and shows a box; rows added before it stay.
        /// </summary>
        public static ObservableCollection<UserInfo> GetUserInfoList(ObservableCollection<UserInfo> UserInfoList)
        {
            UserInfoList.Clear();
            try
            {
                string sql = @"select * from USERS;";
                // GetDataTable shows its own box on query failure and returns an empty table, so
                // the loop then adds nothing.
                DataTable dt = GetDataTable(sql, null);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    UserInfo userInfo = new UserInfo();
                    userInfo.UserName = dt.Rows[i]["LOGIN_NAME"].ToString();
                    userInfo.UserPWD = dt.Rows[i]["PASSWORD"].ToString();
                    userInfo.UserLevel = int.Parse(dt.Rows[i]["USER_PRIORITY"].ToString());
                    userInfo.CreateUser = dt.Rows[i]["CREATE_NAME"].ToString();
                    userInfo.CreateTime = dt.Rows[i]["CREATE_TIME"].ToString();
                    UserInfoList.Add(userInfo);
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("查询用户信息失败!");
            }

            return UserInfoList;
        }

        /// <summary>
        /// Same pattern as GetUserInfoList for DATA_LOG rows; LOG_NO is parsed from the
        /// autoincrement key.
        /// </summary>
        public static ObservableCollection<OperationInfoDetail> GetOperationInfoDetail(ObservableCollection<OperationInfoDetail> OperationInfoDetailList)
        {
            OperationInfoDetailList.Clear();
            try
            {
                string sql = @"select * from DATA_LOG;";
                DataTable dt = GetDataTable(sql, null);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    OperationInfoDetail operationInfo = new OperationInfoDetail();
                    operationInfo.Log_No = int.Parse(dt.Rows[i]["LOG_NO"].ToString());
                    operationInfo.LoginName = dt.Rows[i]["LOGIN_NAME"].ToString();
                    operationInfo.OperateContent = dt.Rows[i]["OPERATE_CONTENT"].ToString();
                    operationInfo.OperateTime = dt.Rows[i]["OPERATE_TIME"].ToString();
                    OperationInfoDetailList.Add(operationInfo);
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("查询DATA_LOG信息失败!");
            }

            return OperationInfoDetailList;
        }

        /// <summary>
        /// Returns 1 when the first row for the name has a matching password, 2 when it does not,
        /// and 0 when no row exists or the lookup fails. userLevel is taken from that first row
        /// even when the password is wrong, and stays 0 otherwise.
        /// </summary>
        public static int GetUserLoginInfo(string username, string password, out int userLevel)
        {
            userLevel = 0;
            try
            {
                string sql = @"select * from USERS where LOGIN_NAME=@LOGIN_NAME;";
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("@LOGIN_NAME", username);
                DataTable dt = GetDataTable(sql, dict);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    userLevel = int.Parse(dt.Rows[i]["USER_PRIORITY"].ToString());
                    {
                        // Only the stored value is trimmed: stored "abc " matches input "abc", but
                        // input "abc " does not match stored "abc".
                        if (dt.Rows[i]["PASSWORD"].ToString().Trim() == password)
                        {
                            return 1;
                        }
                        else
                        {
                            //密码错误
                            return 2;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("查询用户信息失败!");
            }
            return 0;
        }

        /// <summary>
        /// 数据库批量插入(一次插入所有数据)
        /// </summary>
        /// <param name="type">0:心跳 1:图片记录</param>
        /// <returns></returns>
        public static bool InsertDataLogALl(int type)
        {
            // Runs every queued statement of the chosen list inside one transaction. The list is
            // cleared once all statements have run, just before commit; a failing statement rolls
            // back, leaves the list as it was and returns false. Errors from opening the
            // connection or starting the transaction are shown and rethrown.
            lock (lockObj)
            {
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    SQLiteCommand cmd = connection.CreateCommand();
                    SQLiteTransaction transaction = connection.BeginTransaction();
                    try
                    {
                        // Any non-zero type selects sqlAllImage.
                        if (type == 0)
                        {
                            foreach (var isql in sqlAllHeart)
                            {
                                cmd.CommandText = isql;
                                cmd.ExecuteNonQuery();
                            }
                            sqlAllHeart.Clear();

                        }
                        else
                        {
                            foreach (var isql in sqlAllImage)
                            {
                                cmd.CommandText = isql;
                                cmd.ExecuteNonQuery();
                            }
                            sqlAllImage.Clear();
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "插入数据失败");
                        transaction.Rollback();
                        return false;
                    }
                    finally
                    {
                        cmd.Dispose();
                        connection.Close();
                    }
                    return true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Binds each dictionary key as a parameter name with its value, so keys must match the
        /// placeholders including the @ prefix, as in GetUserLoginInfo. A null dictionary gives a
        /// command with no parameters. The command is tied to the shared connection but does not
        /// open it.
        /// </summary>
        public static SQLiteCommand GenerateCommand(string sql, Dictionary<string, object> dict)
        {
            SQLiteCommand sqlite_cmd = new SQLiteCommand(sql, SqliteAssist.connection);
            sqlite_cmd.Parameters.Clear();
            if (dict != null)
            {
                foreach (var item in dict.Keys)
                {
                    sqlite_cmd.Parameters.AddWithValue(item, dict[item]);
                }
            }
            return sqlite_cmd;
        }
        /// <summary>
        /// 修改 or 删除 sql指令，返回影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int UpdateData(string sql, Dictionary<string, object> dict)
        {
            // Returns the row count from ExecuteNonQuery, or -1 when the statement threw and the
            // box was shown; the connection is closed in both cases.
            lock (lockObj)
            {
                int lines = -1;
                SQLiteCommand cmd = SqliteAssist.GenerateCommand(sql, dict);
                try
                {
                    if (SqliteAssist.connection.State != ConnectionState.Open)
                        SqliteAssist.connection.Open();
                    lines = cmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "更改数据时出现异常");
                }
                finally
                {
                    SqliteAssist.connection.Close();
                }
                return lines;
            }
        }
        /// <summary>
        /// 使用事务批量执行sql语句,返回事务执行结果
        /// </summary>
        public static bool ProcessTransaction(List<string> sqlCollection, List<Dictionary<string, object>> dictCollection)
        {
            // Statement i is bound with dictionary i, and a null dictionary entry means no
            // parameters. Null lists or differing counts throw before the lock is taken. Example:
            // two statements with one dictionary throw; two statements with [dict, null] run both
            // in one transaction.
            bool flag = false;
            if (sqlCollection == null || dictCollection == null || sqlCollection.Count != dictCollection.Count)
            {
                throw new Exception("没有sql指令 或者 参数个数不匹配");
            }

            lock (lockObj)
            {
                // BeginTransaction needs an open connection, so it is opened first; a failure to
                // open propagates to the caller.
                if (SqliteAssist.connection.State != ConnectionState.Open)
                    SqliteAssist.connection.Open();

                using (SQLiteTransaction transaction = SqliteAssist.connection.BeginTransaction())
                {
                    try
                    {
                        if (SqliteAssist.connection.State != ConnectionState.Open)
                            SqliteAssist.connection.Open();

                        for (int i = 0; i < sqlCollection.Count; i++)
                        {
                            SQLiteCommand cmd = SqliteAssist.GenerateCommand(sqlCollection[i], dictCollection[i]);
                            cmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        flag = true;
                    }
                    catch (System.Exception ex)
                    {
                        // Rollback undoes statements already run, so either all are kept or none;
                        // the finally then closes the connection.
                        transaction.Rollback();
                        MessageBox.Show(ex.Message, "事务处理时出现异常");
                        flag = false;
                    }
                    finally
                    {
                        SqliteAssist.connection.Close();
                    }
                }



                return flag;
            }
        }
        /// <summary>
        /// 使用SQLiteDataReader查询sql语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static SQLiteDataReader GetDataReader(string sql, Dictionary<string, object> dict)
        {
            // Unlike the other helpers it takes no lock and leaves the shared connection open;
            // CommandBehavior.CloseConnection makes closing the returned reader close the
            // connection, so the caller must close it. Returns null on failure.
            SQLiteDataReader sqlite_datareader = null;
            SQLiteCommand cmd = SqliteAssist.GenerateCommand(sql, dict);
            try
            {
                if (SqliteAssist.connection.State != ConnectionState.Open)
                    SqliteAssist.connection.Open();
                sqlite_datareader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception ex)
            {
                if (sqlite_datareader != null)
                {
                    sqlite_datareader.Close();
                }
                SqliteAssist.connection.Close();
                MessageBox.Show(ex.Message, "获取第一行的第一列数据时出现异常");
            }

            return sqlite_datareader;
        }
        /// <summary>
        /// 以DataSet形式返回查询到的数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dict">对应每一列，要绑定的数据{ 列A：值A, 列B：值B...}</param>
        /// <returns></returns>
        public static DataSet GetDataSet(string sql, Dictionary<string, object> dict)
        {
            // Fill opens the shared connection if it is closed and closes it again afterwards, so
            // no explicit open is needed. On failure the box is shown and the possibly empty
            // DataSet is still returned.
            lock (lockObj)
            {
                DataSet ds = new DataSet("MyDataSet");
                SQLiteDataAdapter sqliteda = new SQLiteDataAdapter();
                sqliteda.SelectCommand = SqliteAssist.GenerateCommand(sql, dict);
                try
                {
                    sqliteda.Fill(ds);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "查询数据时出现异常");
                }

                return ds;
            }
        }
        /// <summary>
        /// 以DataTable形式返回查询到的数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql, Dictionary<string, object> dict)
        {
            // Same as GetDataSet but fills a single table; a failed query yields an empty table
            // rather than null.
            lock (lockObj)
            {
                DataTable table = new DataTable("MyDataTable");
                SQLiteDataAdapter sqliteda = new SQLiteDataAdapter();
                sqliteda.SelectCommand = SqliteAssist.GenerateCommand(sql, dict);
                try
                {

                    sqliteda.Fill(table);

                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "查询数据时出现异常");
                }

                return table;
            }
        }
        /// <summary>
        /// 获取查询到的第一行数据（第一列+其他列）
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static DataRow GetDataRow(string sql, Dictionary<string, object> dict)
        {
            // Returns null both when the query matched nothing and when it failed, since a failed
            // query gives an empty table.
            DataTable table = SqliteAssist.GetDataTable(sql, dict);
            if (table != null && table.Rows.Count > 0)
            {
                return table.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// 获取第一行的第一列数据（确保获取到的数据就是一行）
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static object GetScalar(string sql, Dictionary<string, object> dict)
        {
            // ExecuteScalar gives the first column of the first row, null when there are no rows
            // and DBNull.Value when that value is NULL; on failure null is returned after the box.
            lock (lockObj)
            {
                object result = null;
                SQLiteCommand cmd = SqliteAssist.GenerateCommand(sql, dict);
                try
                {
                    if (SqliteAssist.connection.State != ConnectionState.Open)
                        SqliteAssist.connection.Open();
                    result = cmd.ExecuteScalar();

                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "获取第一行的第一列数据时出现异常");
                }
                finally
                {
                    SqliteAssist.connection.Close();
                }
                return result;
            }
        }
        /// <summary>
        /// 获取第一行的第一列数据(string)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string GetScalarString(string sql, Dictionary<string, object> dict)
        {


            // null becomes an empty string, and DBNull.Value.ToString() is also empty, so no rows,
            // a NULL value and a failure all give "".
            object obj = SqliteAssist.GetScalar(sql, dict);
            if (obj == null)
            {
                return string.Empty;
            }
            else
            {
                return obj.ToString();
            }
        }
        /// <summary>
        /// 获取第一行的第一列数据(int)
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static int GetScalarInt(string sql, Dictionary<string, object> dict)
        {
            // No rows, NULL or a failed query give 0. Otherwise Convert.ToInt32 converts, so a
            // stored integer 42 returns 42, while non-numeric text throws FormatException and a
            // value beyond int range throws OverflowException to the caller.
            object obj = SqliteAssist.GetScalar(sql, dict);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

    }
}
