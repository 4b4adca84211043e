/*
 * Runs MySQL commands on a new connection for each call, using a connection string read once at
 * class initialisation, so later changes to the environment variable are not seen. ExecuteNonQuery
 * and ExecuteScalar dispose their connection before returning. ExecuteReader leaves the connection
 * open and hands it to the returned reader, so the caller must dispose that reader. All three
 * build their command through CreateCommand, which opens the connection and attaches the
 * parameters.
 */
using System;
using System.Data;
using System.Text;

using MySql.Data.MySqlClient;

namespace Ralrotix.Utility
{
    /// <summary>
    /// MySQL 数据访问帮助类
    /// </summary>
    public static class MySQLPlus
    {
        /// <summary>
        /// 连接字符串: 环境变量 MYSQL_CONNECTION, 否则为 db/start.sh 建立的本地数据库
        /// </summary>
        private static readonly string ConnectionString = Environment.GetEnvironmentVariable("MYSQL_CONNECTION")
            ?? "Server=127.0.0.1;Port=3306;Database=ralrotix;Uid=ralrotix;Pwd=ralrotix;CharSet=utf8mb4;SslMode=None";

        public static int ExecuteNonQuery(StringBuilder strSql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            {
                return CreateCommand(connection, strSql, parameters).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(StringBuilder strSql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            {
                return CreateCommand(connection, strSql, parameters).ExecuteScalar();
            }
        }

        /// <summary>
        /// 返回的 reader 关闭时同时关闭连接
        /// </summary>
        public static MySqlDataReader ExecuteReader(StringBuilder strSql, params MySqlParameter[] parameters)
        {
            MySqlConnection connection = new MySqlConnection(ConnectionString);
            try
            {
                return CreateCommand(connection, strSql, parameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing throws, no reader owns the connection yet, so it is
                // closed here before the original exception is rethrown.
                connection.Close();
                throw;
            }
        }

        private static MySqlCommand CreateCommand(MySqlConnection connection, StringBuilder strSql, MySqlParameter[] parameters)
        {
            connection.Open();
            MySqlCommand command = new MySqlCommand(strSql.ToString(), connection);
            // With no parameters passed, params gives an empty array and nothing is added, so
            // plain statements work too.
            command.Parameters.AddRange(parameters);
            return command;
        }
    }
}
