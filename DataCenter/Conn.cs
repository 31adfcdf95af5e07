/*
 * Holds the shared OleDb connection string, built once from settings as the link string, AppPath,
 * a backslash, then the data file path.
 */
namespace DataCenter
{
    public class Conn
    {
        /// <summary>
        /// 初始化对象
        /// </summary>
        public Conn()
        {
           
        }
        //数据库连接语句
         public static string Connstr = string.Concat(Settings.Default.sqldatalinkstr, Settings.Default.AppPath, "\\", Settings.Default.sqldatapath);
    }
}
