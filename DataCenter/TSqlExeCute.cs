/*
 * Runs SQL text against the database named by Conn.Connstr, opening a new connection in every
 * call. The two RetBool overloads run statements that change rows, and RetDataSet runs queries.
 * All three catch every exception and return false or null instead of throwing.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

namespace DataCenter
{
    /// <summary>
    /// 执行Sql操作
    /// </summary>
    public class TSqlExeCute
    {
        /// <summary>
        /// 方法返回布尔结果
        /// </summary>
        /// <param name="SqlTxt">要执行的Sql语句</param>
        /// <returns>返回受影响结果</returns>
        public static bool RetBool(string SqlTxt)
        {
            try
            {
                using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);

                //创建数据库连接对象
                if (sqlConn.State == ConnectionState.Closed)
                {
                    //知道数据库的连接状态，如果已关闭，则打开
                    sqlConn.Open();
                }

                //创建命令执行对象
                using OleDbCommand sqlCmd = new OleDbCommand(SqlTxt, sqlConn);

                int ret = sqlCmd.ExecuteNonQuery();

                if (sqlConn.State == ConnectionState.Open)
                {
                    //关闭连接
                    sqlConn.Close();
                    sqlConn.Dispose();
                    sqlCmd.Dispose();
                }
                // True only when at least one row is affected, so an update that matches nothing
                // reads the same as a failed statement.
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
        /// 执行带参数的Sql语句，返回布尔结果
        /// </summary>
        /// <param name="SqlTxt">要执行的Sql语句</param>
        /// <param name="parameters">按语句中出现顺序排列的参数</param>
        /// <returns>返回受影响结果</returns>
        public static bool RetBool(string SqlTxt, params OleDbParameter[] parameters)
        {
            try
            {
                using (OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr))
                using (OleDbCommand sqlCmd = new OleDbCommand(SqlTxt, sqlConn))
                {
                    sqlConn.Open();
                    // The parameters fill the statement's ? placeholders in array order, because
                    // OleDb ignores parameter names; a null array runs the statement with no
                    // parameters.
                    if (parameters != null)
                    {
                        sqlCmd.Parameters.AddRange(parameters);
                    }
                    // Leaving the using blocks closes the connection both on success and when an
                    // exception is thrown.
                    return sqlCmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 通过Sql获取Dataset
        /// </summary>
        /// <param name="SqlTxt">Sql语句</param>
        /// <returns></returns>
        public static DataSet RetDataSet(string SqlTxt)
        {
            try
            {
                //创建数据库连接
                using OleDbConnection sqlConn = new OleDbConnection(Conn.Connstr);

                //判断连接状态
                if (sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn.Open();
                }

                //创建数据集对象
                using OleDbDataAdapter sqlAdapter = new OleDbDataAdapter(SqlTxt, sqlConn);
                DataSet dss = new DataSet();
                
                    //命令填充到dateset中
                    sqlAdapter.Fill(dss);

                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                    dss.Dispose();
                    sqlAdapter.Dispose();
                }

                return dss;
            }
            catch
            {
                // Returns null on any failure; WebUrl.GetWebInfo handles this with ?. before it
                // reads Tables[0].
                return null;
            }

        }
    }
}
