/*
 * Wraps one SQLiteConnection to the database file under the application base directory and runs
 * SQL text against it, with optional named parameters. Each instance owns its connection until
 * Dispose. ExecuteNonQuery and ExecuteScalar open the connection and close it again in finally
 * around every call, while ExecuteTable leaves that to the data adapter's Fill. On failure the
 * parameterised ExecuteTable returns null, Open returns false, and a transactional batch returns
 * false when a statement fails; the other methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// Sqlite通用数据库操作类
    /// </summary>
    class SqliteHelper :IDisposable
    {

        /// <summary>
        /// Created in the constructor but not opened. It stays closed between calls except after
        /// Open.
        /// </summary>
        private SQLiteConnection conn;

        private bool IsDisposed = false;

        /// <summary>
        /// Sqlite连接构造函数        
        /// </summary>
        public SqliteHelper()
        {
 
            // FailIfMissing=True makes opening fail when database.db is absent, instead of
            // creating an empty file; that is what lets CheckDb detect a missing database.
            // Constructing the connection does not open the file.
            conn = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "\\db\\database.db;FailIfMissing=True");
 
        }
        
        /// <summary>
        /// 开启数据库连接
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        public bool Open()
        {
            try
            {
                // Any failure is swallowed and reported as false. On success the connection stays
                // open until Dispose, or until another method's finally closes it.
                conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 执行查询语句，返回数据表
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable ExecuteTable(string sql)
        {
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sql, conn);
            System.Data.DataTable dt = new System.Data.DataTable();
            // Fill opens the closed connection for the query and closes it afterwards. There is no
            // catch, so SQL or file errors propagate.
            dataAdapter.Fill(dt);  
            return dt;
        }

        /// <summary>
        /// 执行带参数的查询语句，返回数据表
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="params">参数集</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable ExecuteTable(string sql, Dictionary<string, object> @params)
        {
            try
            {
                SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sql, conn);
                // Keys must include the leading $ used in the SQL text, as in "$WareID" for
                // "WareID=$WareID". A null @params throws inside the try and also ends in null.
                foreach (KeyValuePair<string, object> item in @params)
                {
                    dataAdapter.SelectCommand.Parameters.AddWithValue(item.Key,item.Value);
                }
                System.Data.DataTable dt = new System.Data.DataTable();
                dataAdapter.Fill(dt);
                return dt;
            }
            catch
            {
                // Callers test for null and treat it as no rows, since any error lands here.
                return null;
            }
        }
        /// <summary>
        /// 执行（insert或者update）语句，返回受影响的行数
        /// </summary>
        /// <param name="sql">命令语句</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                // Returns the number of rows the statement changed. The finally closes the
                // connection whether the statement succeeds or throws, and the exception is not
                // caught.
                return command.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
            
        }
        /// <summary>
        /// 执行带参数的（insert或者update）语句，返回受影响的行数
        /// </summary>
        /// <param name="sql">命令语句</param>
        /// <param name="params">参数集</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string sql, Dictionary<string, object> @params)
        {
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                foreach (KeyValuePair<string, object> item in @params)
                {
                    command.Parameters.AddWithValue(item.Key,item.Value);
                }
                // As in the unparameterised overload, the row count comes back and errors
                // propagate after the connection is closed.
                return command.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 执行一组（insert或者update）语句，并开启事务
        /// </summary>
        /// <param name="sqls">命令语句队列</param>
        /// <param name="isolationLevel">数据库事务参数</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExecuteNonQuery(string[] sqls, System.Data.IsolationLevel isolationLevel)
        {
            // A null array is rejected as an argument error, while an empty array succeeds without
            // touching the database.
            if(sqls==null)
            {
                throw new ArgumentNullException("sqls");
            }
            if (sqls.Length == 0)
            {
                return true;
            }
            if (sqls.Length == 1)
            {
                // A single statement runs outside any transaction through the unparameterised
                // ExecuteNonQuery. Its exceptions propagate instead of producing false.
                return ExecuteNonQuery(sqls[0])>=-1;
            }
            // The connection is opened before the try, so a failure to open throws rather than
            // returning false.
            conn.Open();
            SQLiteTransaction transaction = conn.BeginTransaction(isolationLevel);
            try
            {
                SQLiteCommand command = new SQLiteCommand();
                command.Connection = conn;
                command.Transaction = transaction;
                // One command object is reused: only its CommandText changes, and every statement
                // runs under the same transaction.
                foreach (string sql in sqls)
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
                return true;
            }
            catch
            {
                // A failing statement rolls back every earlier one in the array, so either all
                // take effect or none do. For example, if the second of three statements fails,
                // the first is undone too.
                transaction.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 执行一组（insert或者update）语句，并开启事务
        /// </summary>
        /// <param name="sqls">命令语句队列</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExecuteNonQuery(string[] sqls)
        {
            // Uses ReadCommitted as the isolation level for the batch.
            return ExecuteNonQuery(sqls, System.Data.IsolationLevel.ReadCommitted);
        }
       
        /// <summary>
        /// 执行查询语句,返回首行首列的值
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalar(string sql)
        {
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                // ExecuteScalar yields the first column of the first row. It gives null when there
                // is no row and DBNull when that value is NULL.
                return command.ExecuteScalar();
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 执行带参数的查询语句,返回首行首列的值
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="params">参数列表</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalar(string sql, Dictionary<string, object> @params)
        {
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                foreach (KeyValuePair<string, object> item in @params)
                {
                    command.Parameters.AddWithValue(item.Key,item.Value);
                }
                return command.ExecuteScalar();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 释放数据库连接
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                // Disposing the connection also closes it if Open left it open.
                conn.Dispose();
            }
        }
    }
}
