/*
 * Reads, inserts and deletes rows of the LocalVideo table and maps each row into a DataModel
 * LocalVideo entity. Every method creates its own SqliteHelper in a using block, so each call gets
 * a fresh connection that is disposed on return, and calls share no state. The three reads copy
 * the same ten columns with direct casts. Those columns must come back typed as Guid, string,
 * long, int, byte array and DateTime, and must not be NULL, or the cast throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CYTAVIO.Authware.DataModel;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// 本地视频类，对应Sqlite数据库的[LocalVideo]表
    /// </summary>
    public class LocalVideo
    {
        //[LocalVideo]表查询视频列表的SQL语句
        private const string GETVIDEOLIST_SQL = "Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime " 
            + "From LocalVideo Order By AddTime Desc";
        //[LocalVideo]表查询某课件之外的视频列表的SQL语句
        private const string GETVIDEOLISTNOTWARE_SQL = "Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime " 
            + "From LocalVideo WHERE VideoID Not In (Select VideoID From UploadWareDetail Where WareID=$WareID) Order By AddTime Desc";
        //[LocalVideo]表查询某视频对象的SQL语句
        private const string GETVIDEOITEM_SQL= "Select VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime " 
            + "From LocalVideo Where VideoID = $VideoID";
        //[LocalVideo]表插入某视频对象的SQL语句
        private const string INSERTVIDEOITEM_SQL= "Insert Into LocalVideo(VideoID,VideoName,VideoPath,FileName,SourceFile,FileSize,TimeLength,CheckSum,VideoType,AddTime) "
            + "Values($VideoID,$VideoName,$VideoPath,$FileName,$SourceFile,$FileSize,$TimeLength,$CheckSum,$VideoType,$AddTime)";        
        //[LocalVideo]表删除某视频对象的SQL语句
        private const string DELETEVIDEOITEM_SQL= "Delete From LocalVideo Where VideoID=$VideoID";
        /// <summary>
        /// 得到本地视频列表(数据实体集)
        /// </summary>
        /// <returns>本地视频列表(数据实体集)</returns>
        public List<CYTAVIO.Authware.DataModel.LocalVideo> GetVideoList()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                List<CYTAVIO.Authware.DataModel.LocalVideo> itemList = new List<CYTAVIO.Authware.DataModel.LocalVideo>();
                // This ExecuteTable overload does not catch, so a failing query throws out of the
                // method instead of returning an empty list, and dt is never null here. Rows
                // arrive newest first by AddTime.
                System.Data.DataTable dt = helper.ExecuteTable(GETVIDEOLIST_SQL);
                foreach (System.Data.DataRow row in dt.Rows)
                {                    
                    CYTAVIO.Authware.DataModel.LocalVideo item = new CYTAVIO.Authware.DataModel.LocalVideo();
                    // Each cast unboxes the stored value as it is. A DBNull or a differently typed
                    // value raises InvalidCastException and aborts the whole list.
                    item.VideoID = (Guid)row["VideoID"];
                    item.VideoName = (string)row["VideoName"];
                    item.VideoPath = (string)row["VideoPath"];
                    item.FileName = (string)row["FileName"];
                    item.SourceFile = (string)row["SourceFile"];
                    item.FileSize = (long)row["FileSize"];
                    item.TimeLength = (int)row["TimeLength"];
                    item.CheckSum = (byte[])row["CheckSum"];
                    item.VideoType = (string)row["VideoType"];
                    item.AddTime = (DateTime)row["AddTime"];
                    itemList.Add(item);
                }
                return itemList;
            }
        }
        /// <summary>
        /// 得到某课件未绑定的视频列表
        /// </summary>
        /// <param name="wareID">课件ID</param>
        /// <returns>视频列表</returns>
        public List<CYTAVIO.Authware.DataModel.LocalVideo> GetVideoListNotInWare(Guid wareID)
        {
            // Lists the videos not yet bound to the given ware. The subquery excludes every
            // VideoID that has an UploadWareDetail row for wareID, whatever its upload step. For
            // example, with videos A, B and C, and detail rows for A and C under this ware, only B
            // is returned.
            using (SqliteHelper helper = new SqliteHelper())
            {
                List<CYTAVIO.Authware.DataModel.LocalVideo> itemList = new List<CYTAVIO.Authware.DataModel.LocalVideo>();
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$WareID", wareID);
                // The parameterised ExecuteTable returns null when the query fails, which gives
                // an empty list.
                System.Data.DataTable dt = helper.ExecuteTable(GETVIDEOLISTNOTWARE_SQL, param);
                if (dt == null)
                {
                    return itemList;
                }
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    
                    CYTAVIO.Authware.DataModel.LocalVideo item = new CYTAVIO.Authware.DataModel.LocalVideo();
                    item.VideoID = (Guid)row["VideoID"];
                    item.VideoName = (string)row["VideoName"];
                    item.VideoPath = (string)row["VideoPath"];
                    item.FileName = (string)row["FileName"];
                    item.SourceFile = (string)row["SourceFile"];
                    item.FileSize = (long)row["FileSize"];
                    item.TimeLength = (int)row["TimeLength"];
                    item.CheckSum = (byte[])row["CheckSum"];
                    item.VideoType = (string)row["VideoType"];
                    item.AddTime = (DateTime)row["AddTime"];
                    itemList.Add(item);
                }
                return itemList;
            }
        }
        /// <summary>
        /// 插入视频对象
        /// </summary>
        /// <param name="item">视频对象</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool InsertVideoItem(CYTAVIO.Authware.DataModel.LocalVideo item)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // Each key must match a $-prefixed placeholder in INSERTVIDEOITEM_SQL exactly,
                // because AddWithValue binds by that name.
                param.Add("$VideoID", item.VideoID);
                param.Add("$VideoName", item.VideoName);
                param.Add("$VideoPath", item.VideoPath);
                param.Add("$FileName", item.FileName);
                param.Add("$SourceFile", item.SourceFile);
                param.Add("$FileSize", item.FileSize);
                param.Add("$TimeLength", item.TimeLength);
                param.Add("$CheckSum", item.CheckSum);
                param.Add("$VideoType", item.VideoType);
                param.Add("$AddTime", item.AddTime);
                // True only when at least one row was inserted. The helper's ExecuteNonQuery does
                // not catch, so a failing insert surfaces as an exception, not as false.
                return helper.ExecuteNonQuery(INSERTVIDEOITEM_SQL, param)>0;
            }
        }
        /// <summary>
        /// 得到视频对象
        /// </summary>
        /// <param name="VideoID">视频ID</param>
        /// <returns>视频对象</returns>
        public CYTAVIO.Authware.DataModel.LocalVideo GetVideoItem(Guid VideoID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$VideoID", VideoID);
                System.Data.DataTable dt = helper.ExecuteTable(GETVIDEOITEM_SQL,param);
                // Null covers both a failed query, for which the parameterised ExecuteTable
                // returns null, and an ID with no row.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                // Only the first row is read, and any further rows with the same VideoID are
                // ignored.
                System.Data.DataRow row= dt.Rows[0];                
                CYTAVIO.Authware.DataModel.LocalVideo item = new CYTAVIO.Authware.DataModel.LocalVideo();
                item.VideoID = (Guid)row["VideoID"];
                item.VideoName = (string)row["VideoName"];
                item.VideoPath = (string)row["VideoPath"];
                item.FileName = (string)row["FileName"];
                item.SourceFile = (string)row["SourceFile"];
                item.FileSize = (long)row["FileSize"];
                item.TimeLength = (int)row["TimeLength"];
                item.CheckSum = (byte[])row["CheckSum"];
                item.VideoType = (string)row["VideoType"];
                item.AddTime = (DateTime)row["AddTime"];
                return item;
            }
        }
        /// <summary>
        /// 删除视频对象
        /// </summary>
        /// <param name="VideoID">视频ID</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool DeleteVideoItem(Guid VideoID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$VideoID", VideoID);
                int val = helper.ExecuteNonQuery(DELETEVIDEOITEM_SQL, param);
                // Deleting an ID that has no row affects 0 rows and still returns true, and a
                // database error throws instead of returning false. The result tells whether the
                // statement ran, not whether a row was removed.
                return val >= 0;
            }
        }
    }
}
