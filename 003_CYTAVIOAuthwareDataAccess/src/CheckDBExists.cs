/*
 * Reports whether the SQLite database can be opened. A successful open gives true, any exception
 * from building or opening the helper gives false, and disposal then closes the connection.
 */
namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// 数据库可用性检查类
    /// </summary>
    public static class CheckDBExists
    {
        /// <summary>
        /// 检查数据库可用性
        /// </summary>
        /// <returns>可用返回true，不可用返回false</returns>
        public static bool CheckDb()
        {
            try
            {
                using (SqliteHelper helper = new SqliteHelper())
                {
                    return helper.Open();
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
