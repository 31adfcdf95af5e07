/*
 * Reads, saves and deletes rows of the WebUrl table through TSqlExeCute. Every ID is checked as an
 * integer before it goes into SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ClassLibrary;

namespace DataCenter
{
    public class WebUrl
    {
        /// <summary>
        /// 获取要监测网页
        /// </summary>
        /// <param name="wID">网页ID</param>
        /// <returns></returns>
        public static DataTable GetWebInfo(object wID)
        {
            int id;
            // Example: " 12 " is trimmed and parses to 12. Null or non-numeric input returns null
            // without running a query.
            if (wID == null || !int.TryParse(wID.ToString().Trim(), out id))
            {
                return null;
            }
            string sql = "select * from WebUrl where wID="+id;
            return TSqlExeCute.RetDataSet(sql)?.Tables[0];
        }
        /// <summary>
        /// 新增或者修改网页
        /// </summary>
        /// <param name="weburls">网页数据类</param>
        /// <returns></returns>
        public static bool EditWebInfo(WebUrls weburls)
        {
            string sql = "";
            // A non-blank wID means the row is updated, and the ID must parse as an integer or
            // nothing runs. A blank or null wID inserts a new row.
            if (!string.IsNullOrWhiteSpace(weburls.wID))
            {
                int id;
                if (!int.TryParse(weburls.wID.Trim(), out id))
                {
                    return false;
                }
                // Both statements keep the three ? placeholders in the order wName, wValues,
                // wEmail, which matches the parameters passed below. wstat is formatted straight
                // into the text.
                sql = string.Format("UPDATE WebUrl SET wName=?,wValues=?,wstat={0},wEmail=? where wID={1}", weburls.wstat, id); 
            }
            else
            {
                sql = string.Format("INSERT INTO WebUrl(wName,wValues,wstat,wEmail) VALUES(?,?,{0},?)"
                    , weburls.wstat);
            }
            return TSqlExeCute.RetBool(sql,
                new OleDbParameter("@wName", weburls.wName ?? string.Empty),
                new OleDbParameter("@wValues", weburls.wValues ?? string.Empty),
                new OleDbParameter("@wEmail", weburls.wEmail ?? string.Empty));
        }
        /// <summary>
        /// 删除网页
        /// </summary>
        /// <param name="wID">网页ID</param>
        /// <returns></returns>
        public static bool DelWebInfo(string wID)
        {
            // Every comma-separated piece must parse as an integer, or nothing is deleted. Null or
            // empty input splits into one empty piece, which fails to parse, so the method returns
            // false.
            foreach (string id in (wID ?? string.Empty).Split(','))
            {
                int number;
                if (!int.TryParse(id.Trim(), out number))
                {
                    return false;
                }
            }
            // The untrimmed input becomes the IN list; for example, "3, 7" gives wID in (3, 7).
            string sql = "Delete From WebUrl where wID in (" + wID + ")";
            return TSqlExeCute.RetBool(sql);
        }
    }
}
