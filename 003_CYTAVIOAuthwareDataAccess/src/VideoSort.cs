/*
 * Reads the VideoSort category table, in which each sort points to its parent through SortPID.
 * GetVideoSortList returns the direct children of one parent, and GetSortName looks up one name by
 * SortID. Each call uses its own SqliteHelper. A failed or empty child query gives an empty list,
 * and an unknown SortID gives an empty string.
 */
using System.Collections.Generic;
using CYTAVIO.Authware.DataModel;
using System.Data.SQLite;

namespace CYTAVIO.Authware.DataAccess
{
    public class VideoSort
    {
        //[VideoSort]表查询子分类的SQL语句
        private const string GETVIDEOLIST_SQL = "Select SortID,SortName,SortPID From videoSort Where SortPID=$SortPID";
        //[VideoSort]列出分类名称的SQL语句
        private const string GETVIDEONAME_SQL = "Select SortName From videoSort Where SortID=$SortID";
        /// <summary>
        /// 得到分类下级列表
        /// </summary>
        /// <param name="ParentID">父分类ID</param>
        /// <returns>子分类列表</returns>
        public List<CYTAVIO.Authware.DataModel.VideoSort> GetVideoSortList(int ParentID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$SortPID", ParentID);
                // Only direct children are returned; reaching deeper levels takes another call
                // with each child's SortID.
                System.Data.DataTable dt = helper.ExecuteTable(GETVIDEOLIST_SQL,param);
                List<CYTAVIO.Authware.DataModel.VideoSort> itemList = new List<CYTAVIO.Authware.DataModel.VideoSort>();
                if (dt == null || dt.Rows.Count == 0)
                {
                    return itemList;
                }
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    
                    CYTAVIO.Authware.DataModel.VideoSort item = new CYTAVIO.Authware.DataModel.VideoSort();
                    // A NULL in any of the three columns makes its cast throw.
                    item.SortID = (int)row["SortID"];
                    item.SortName = (string)row["SortName"];
                    item.SortPID = (int)row["SortPID"];
                    itemList.Add(item);
                }
                return itemList;
            }
        }
        /// <summary>
        /// 得到分类名称
        /// </summary>
        /// <param name="sortID">分类ID</param>
        /// <returns>分类名称</returns>
        public string GetSortName(int sortID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$SortID", sortID);
                // This ExecuteScalar overload has no catch, so database errors propagate. Null
                // here means no sort has this ID.
                object val = helper.ExecuteScalar(GETVIDEONAME_SQL, param);
                if (val == null)
                {
                    return string.Empty;
                }
                else
                {
                    // A matching row whose SortName is NULL yields DBNull, and this cast then
                    // throws.
                    return (string)val;
                }
            }
        }
    }
}
