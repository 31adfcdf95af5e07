/*
 * Reads and writes the CheckWebLog table through OleDb, opening a new connection from Conn.Connstr
 * in every call. AddLog inserts one check result. EmailSendState later sets L_Sendif on the rows
 * that match a URL and a distinguishing string. IsWebErrSendEmail looks for earlier error rows of
 * a URL inside a recent time window. GetLog returns rows filtered by the type list from
 * GetShowtypeSql. Each public method catches every exception and returns false or null instead of
 * throwing, so a database error looks the same to callers as a zero-row or not-found result.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace DataCenter
{
    public class CheckWebLog
    {
        /// <summary>
        /// 在数据中增加一个网站日志
        /// </summary>
        /// <param name="lemail">网站的监测email</param>
        /// <param name="webname">网站名称</param>
        /// <param name="weburl">网站的监测URL</param>
        /// <param name="state">时间字符串</param>
        /// <param name="types">监测类别，1为网页打不开，0为网页正常</param>
        /// <param name="L_DistinguishStr">标识字符串，用于区分相同网站名和网址的记录，防止记录在更新</param>
        /// <returns>true为插入成功</returns>
        public static bool AddLog(String lemail, String webname, String weburl, String state,int types
            ,string L_DistinguishStr)
        {
            try
            {

                using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);
                // A newly constructed connection is always closed, so this check always leads to
                // Open.
                if (sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn.Open();
                }
                string sql = "insert into CheckWebLog(L_Email,L_WebName,L_WebURL,L_State,L_Type,L_DistinguishStr) values(@L_Email,@L_WebName,@L_WebURL,@L_State,@L_Type,@L_DistinguishStr)";
                using OleDbCommand sqlCmd = new OleDbCommand(sql, sqlConn);
                // OleDb binds parameters by position, not by name, so the values set by index
                // below fill the placeholders in the order they appear in the insert: index 0 is
                // L_Email, 1 is L_WebName, and so on. Keep the index order in step with the column
                // list.
                sqlCmd.Parameters.Add("@L_WebName", OleDbType.VarChar);
                sqlCmd.Parameters.Add("@L_WebURL", OleDbType.VarChar);
                sqlCmd.Parameters.Add("@L_State", OleDbType.VarChar);
                sqlCmd.Parameters.Add("@L_Email", OleDbType.VarChar);
                sqlCmd.Parameters.Add("@L_Type", OleDbType.BigInt);
                sqlCmd.Parameters.Add("@L_DistinguishStr", OleDbType.VarChar);
                sqlCmd.Parameters[0].Value = lemail;
                sqlCmd.Parameters[1].Value = webname;
                sqlCmd.Parameters[2].Value = weburl;
                sqlCmd.Parameters[3].Value = state;
                sqlCmd.Parameters[4].Value = types;
                sqlCmd.Parameters[5].Value = L_DistinguishStr;
                int ret = sqlCmd.ExecuteNonQuery();
                // The using declarations dispose the command and connection again when the block
                // ends, and a second dispose has no further effect.
                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                    sqlCmd.Dispose();
                }
                // ExecuteNonQuery returns the number of inserted rows, so this single-row insert
                // gives true only when ret is 1.
                if (ret > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true only when no other row for L_WebURL with L_Type greater than 0 was logged
        /// in the last scanint+1 minutes. The row with the highest L_ID in the whole table is not
        /// counted. Finding such a row, a null max or any exception all give false.
        /// </summary>
        public static bool IsWebErrSendEmail(string L_WebURL,int scanint)
        {
            try
            {
                using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);
                if (sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn.Open();
                }
                // This is the highest L_ID across every URL, not just L_WebURL; the query below
                // leaves that row out of its search.
                string sqlmax = string.Format("select max(L_ID) from CheckWebLog");
                using OleDbCommand sqlCmdMax = new OleDbCommand(sqlmax, sqlConn);
                object retmax = sqlCmdMax.ExecuteScalar();
                //检查最近的两次记录，是否是连续的错误

                if(retmax==null)return false;

                // Example: scanint 5 puts dateadd('n',-6,now()) into the text, and 'n' is the
                // minute unit, so only rows stamped within the last six minutes count. top 1 is
                // enough because the query only tests whether any row exists.
                string sql = "select top 1 L_ID "
                    +" from CheckWebLog where L_WebURL=@L_WebURL and L_Type>0 and L_DateTime>dateadd('n',-"+ (scanint+1) +",now()) and L_ID<>@L_ID";
                using OleDbCommand sqlCmd = new OleDbCommand(sql, sqlConn);
                sqlCmd.Parameters.Add("@L_WebURL", OleDbType.VarChar);
                sqlCmd.Parameters.Add("@L_ID", OleDbType.Integer);
                sqlCmd.Parameters[0].Value = L_WebURL;
                sqlCmd.Parameters[1].Value = retmax;

                object ret = sqlCmd.ExecuteScalar();
                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlCmdMax.Dispose();
                    sqlConn.Close();
                    sqlConn.Dispose();
                    sqlCmd.Dispose();
                }
                // A returned L_ID means an error for this URL is already logged inside the window,
                // so the answer is false.
                if (ret != null)
                {

                    return false;
                }
                else
                {

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 返回网站记录datatable
        /// </summary>
        /// <param name="orderby">排序方式</param>
        /// <param name="showtype">显示的类型，0为所有log,1为错误log,2为正常log</param>
        /// <returns></returns>
        public static DataTable GetLog(string orderby,int showtype)
        {
            try
            {
                using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);
                if (sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn.Open();
                }
                // orderby is pasted into the SQL as the sort expression, and the sort is always
                // descending. Example: showtype 1 turns into "where L_Type in (1,2)".
                string sql = string.Format("select L_ID,L_Type,L_DateTime,L_Email,L_WebName,L_WebURL,L_State,L_Sendif"
                    +" from CheckWebLog where L_Type in ({0}) order by "+ orderby +" desc", GetShowtypeSql(showtype));
                using OleDbDataAdapter sqlAdapter = new OleDbDataAdapter(sql, sqlConn);
                DataSet dss = new DataSet();
                
                    //命令填充到dateset中
                    sqlAdapter.Fill(dss);

                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                    // Disposing the DataSet does not clear its tables, so the table returned below
                    // still holds the filled rows.
                    dss.Dispose();
                    sqlAdapter.Dispose();
                }
                return dss.Tables[0];
            }
            catch
            {
                // Any failure, such as an orderby that names no column, returns null, so callers
                // must check for null before using the table.
                return null;
            }
        }
        /// <summary>
        /// 设置邮件发送状态
        /// </summary>
        /// <param name="web"></param>
        /// <param name="L_DistinguishStr"></param>
        /// <param name="emailstate"></param>
        /// <returns></returns>
        public static bool EmailSendState(string web,string L_DistinguishStr,string emailstate)
        {
             try
             {
                 using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);
                 if (sqlConn.State == ConnectionState.Closed)
                 {
                     sqlConn.Open();
                 }
                 // Every row that matches both the URL and the distinguishing string gets the new
                 // L_Sendif value. The three AddWithValue calls also bind by position, so their
                 // order must follow the placeholders.
                 string sql = "Update  CheckWebLog Set L_Sendif=@L_Sendif where L_WebURL=@L_WebURL and L_DistinguishStr=@L_DistinguishStr";
                 using OleDbCommand sqlCmd = new OleDbCommand(sql, sqlConn);
                 // Null arguments become empty strings, so a null web or L_DistinguishStr matches
                 // only rows whose column holds an empty string.
                 sqlCmd.Parameters.AddWithValue("@L_Sendif", emailstate ?? string.Empty);
                 sqlCmd.Parameters.AddWithValue("@L_WebURL", web ?? string.Empty);
                 sqlCmd.Parameters.AddWithValue("@L_DistinguishStr", L_DistinguishStr ?? string.Empty);
              
                 int ret = sqlCmd.ExecuteNonQuery();

                 if (sqlConn.State == ConnectionState.Open)
                 {
                     sqlConn.Close();
                     sqlConn.Dispose();
                     sqlCmd.Dispose();
                 }
                 // True when at least one row was updated; when no row matches, the result is
                 // false, the same as a failure.
                 if (ret > 0)
                 {
                     return true;
                 }
                 else
                 {
                     return false;
                 }
             }
             catch { return false; }
        }
        /// <summary>
        /// 获取日志类型
        /// </summary>
        /// <param name="showtype"></param>
        /// <returns></returns>
        private static string GetShowtypeSql(int showtype)
        {
            string retstr = "";
            // Maps showtype to the L_Type list that GetLog uses: 0 gives 0,1,2, 1 gives 1,2, and 2
            // gives only 0. Any other value leaves the list empty.
            switch (showtype)
            {
                case 0:retstr="0,1,2";
                    break;
                case 1: retstr = "1,2";
                    break;
                case 2: retstr = "0";
                    break;
            }
            return retstr;
        }
    }
}
