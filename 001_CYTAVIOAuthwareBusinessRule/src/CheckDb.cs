/*
 * Passes the data-access database existence check up to the business layer and returns its result
 * unchanged.
 */
using CYTAVIO.Authware.DataAccess;

namespace CYTAVIO.Authware.BusinessRule
{
    public static class CheckDb
    {
        /// <summary>
        /// 检查数据库是否存在
        /// </summary>
        /// <returns>数据库是否存在</returns>
        public static bool CheckDbExist()
        {
            return CheckDBExists.CheckDb();
        }
    }
}
