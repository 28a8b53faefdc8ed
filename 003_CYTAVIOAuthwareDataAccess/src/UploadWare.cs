/*
 * Keeps the local upload records of wares: one row per ware in UploadWare, and one row per video
 * in UploadWareDetail. Reads join LocalVideo for file data and VideoSort for the sort name. A ware
 * is written with UploadStatus 0 and its details with UploadStep 0. OverWare later sets the ware
 * to status 1 and every detail to step 7, and reads list only details whose step is not 7. Each
 * method builds its own SqliteHelper, and its statements run one by one without a transaction,
 * each opening and closing the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using CYTAVIO.Authware.DataModel;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// 本地上传课件类，对应Sqlite数据库的[UploadWare],[UploadWareDetail]表
    /// </summary>
    public class UploadWare
    {
        //[UploadWare]表查询上传对象的SQL语句        
        private const string GETUPLOAD_SQL = "Select WareID,WareName,WarePrice,U.WareSortID,S.SortName,WareIntroText,UploadStatus,RemoteWareID,"
            + "(select Count(*) From UploadWareDetail D Where D.[WareID]=U.[WareID]) As VideoCount,UserName From UploadWare U Inner Join VideoSort S On U.WareSortID = S.SortID "
            +"Order By U.RemoteWareID DESC";
        //[UploadWareDetail]表查询某课件非完成状态视频详细信息的SQL语句        
        private const string GETUPLOADWAREDETAIL_SQL = "Select L.VideoID,VideoName,VideoPath,FileName,FileSize,TimeLength,CheckSum,VideoType,AddTime,UploadStep,RemoteFileName,IsDownLoading,IsWatchOnline "
            +"From LocalVideo L Inner Join UploadwareDetail U On L.VideoID=U.VideoID Where U.WareID=$WareID And U.UploadStep <> 7";
        //[UploadWare]表插入某上传对象的SQL语句
        private const string INSERTUPLOADWARE_SQL = "Insert into UploadWare(WareID,WareName,WarePrice,WareSortID,WareIntroText,UploadStatus,RemoteWareID,UserName) " 
            + "Values($WareID,$WareName,$WarePrice,$WareSortID,$WareIntroText,0,$RemoteWareID,$UserName)";
        //[UploadWareDetail]表插入某视频的上传详细信息
        private const string INSERTUPLOADWAREDETAIL_SQL = "Insert Into UploadWareDetail(WareID,VideoID,UploadStep,RemoteFileName,IsDownLoading,IsWatchOnline) " 
            + "Values($WareID,$VideoID,0,$RemoteFileName,$IsDownLoading,$IsWatchOnline)";
        //[UploadWare]表删除某课件上传对象的SQL语句
        private const string DELETEUPLOADWARE_SQL = "Delete From UploadWare Where WareID = $WareID";
        //[UploadWareDetail]表删除某课件的全部视频详细信息的SQL语句
        private const string DELETEUPLOADWAREDETAIL_SQL = "Delete From UploadWareDetail Where WareID = $WareID";
        //[UploadWareDetail]表删除某课件的非完成状态的视频详细信息的SQL语句
        private const string DELETEUPLOADWAREDETAILUNFINISHED_SQL= "Delete From UploadWareDetail Where WareID = $WareID And UploadStep <> 7";        
        //[UploadWare]表清空已上传的课件对象的SQL语句
        private const string DELETEUPLOADEDWARE_SQL= "Delete From UploadWare Where UpLoadStatus = 1";
        //[UploadWareDetail]表清空已上传的课件对象对应的视频详细信息的SQL语句        
        private const string DELETEUPLOADEDWAREDETAIL_SQL= "Delete From UploadWareDetail Where WareID in (Select WareID From UploadWare Where UpLoadStatus = 1)";        
        // [UploadWareDetail]表更新某课件所有视频的上传状态为完成状态的SQL语句
        private const string OVERWAREDETAIL_SQL = "Update UploadWareDetail Set UploadStep = 7 Where WareID = $WareID";
        // [UploadWare]表更新某课件的上传状态为完成状态的SQL语句
        private const string OVERWARE_SQL = "Update UploadWare Set UpLoadStatus= 1, RemoteWareID=$RemoteWareID Where WareID = $WareID";
        /// <summary>
        /// 得到上传列表(数据实体集)
        /// </summary>
        /// <returns>上传列表</returns>
        public List<CYTAVIO.Authware.DataModel.UploadWare> GetUploadList()
        {
            // Every exception in the read, including a failed cast, is caught and turned into an
            // empty list, discarding any wares already mapped.
            try
            {
                using (SqliteHelper helper = new SqliteHelper())
                {
                    // Wares whose WareSortID has no VideoSort row drop out of the inner join. Rows
                    // are ordered by RemoteWareID, descending.
                    System.Data.DataTable dt = helper.ExecuteTable(GETUPLOAD_SQL);
                    List<CYTAVIO.Authware.DataModel.UploadWare> itemList = new List<CYTAVIO.Authware.DataModel.UploadWare>();
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        return itemList;
                    }
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        CYTAVIO.Authware.DataModel.UploadWare item = new CYTAVIO.Authware.DataModel.UploadWare();
                        item.WareID = (Guid)row["WareID"];
                        item.WareName = (string)row["WareName"];
                        item.WarePrice = (decimal)row["WarePrice"];
                        item.WareSortID = (int)row["WareSortID"];
                        item.WareSortName = (string)row["SortName"];
                        item.WareIntroText = (string)row["WareIntroText"];
                        item.UploadStatus = (int)row["UploadStatus"];
                        item.RemoteWareID = (int)row["RemoteWareID"];
                        item.UserName = (string)row["UserName"];
                        // VideoCount counts all detail rows of the ware, finished or not, while
                        // FileList below holds only unfinished ones. For example, three detail
                        // rows with two at step 7 give VideoCount 3 and one FileList entry. The
                        // count is read as a long.
                        item.VideoCount = (long)row["VideoCount"];
                        System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
                        param.Add("$WareID", item.WareID);
                        // One extra query runs per ware on the same helper. If it fails, it
                        // returns null and leaves only this ware's FileList empty, without failing
                        // the whole list.
                        System.Data.DataTable dtDetail = helper.ExecuteTable(GETUPLOADWAREDETAIL_SQL, param);
                        if (dtDetail == null || dtDetail.Rows.Count == 0)
                        {
                            // Both branches start from a new list, so FileList is never null for a
                            // returned ware.
                            item.FileList = new List<CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail>();
                        }
                        else
                        {
                            item.FileList = new List<CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail>();
                            foreach (System.Data.DataRow rowDetail in dtDetail.Rows)
                            {
                                CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail fileItem = new CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail();
                                fileItem.VideoID = (Guid)rowDetail["VideoID"];
                                fileItem.VideoName = (string)rowDetail["VideoName"];
                                fileItem.VideoPath = (string)rowDetail["VideoPath"];
                                fileItem.FileName = (string)rowDetail["FileName"];
                                fileItem.FileSize = (long)rowDetail["FileSize"];
                                fileItem.TimeLength = (int)rowDetail["TimeLength"];
                                fileItem.CheckSum = (byte[])rowDetail["CheckSum"];
                                fileItem.VideoType = (string)rowDetail["VideoType"];
                                fileItem.AddTime = (DateTime)rowDetail["AddTime"];
                                fileItem.UploadStep = (int)rowDetail["UploadStep"];
                                fileItem.RemoteFileName = (string)rowDetail["RemoteFileName"];
                                fileItem.IsDownLoading = (int)rowDetail["IsDownLoading"];
                                fileItem.IsWatchOnline = (int)rowDetail["IsWatchOnline"];
                                item.FileList.Add(fileItem);
                            }
                        }
                        itemList.Add(item);
                    }
                    return itemList;
                }
            }
            catch (Exception)
            {
                return new List<CYTAVIO.Authware.DataModel.UploadWare>();
            }
        }
        /// <summary>
        /// 插入某上传对象
        /// </summary>
        /// <param name="item">上传对象</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool InsertUploadWareItem(CYTAVIO.Authware.DataModel.UploadWare item)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$WareID", item.WareID);       
                // The delete keeps detail rows already at step 7. A delete that matches nothing
                // returns 0, which still counts as success, and a database error throws rather
                // than giving false.
                bool clearDetailSuccess = helper.ExecuteNonQuery(DELETEUPLOADWAREDETAILUNFINISHED_SQL, param) >= 0;   //清空可能存在的同id非完成状态课件视频的详细列表
                bool clearSuccess = helper.ExecuteNonQuery(DELETEUPLOADWARE_SQL, param) >= 0;   //清空可能存在的同id课件
                // The dictionary keeps $WareID from the deletes and gains the remaining insert
                // fields. UploadStatus is written as the literal 0 in the SQL.
                param.Add("$WareName", item.WareName);
                param.Add("$WarePrice", item.WarePrice);
                param.Add("$WareSortID", item.WareSortID);
                param.Add("$WareIntroText", item.WareIntroText);
                param.Add("$RemoteWareID", item.RemoteWareID);
                param.Add("$UserName", item.UserName);
                // Detail rows are written only after the ware row is inserted, and only if that
                // insert affected a row.
                if (clearDetailSuccess && clearSuccess && helper.ExecuteNonQuery(INSERTUPLOADWARE_SQL, param) > 0)
                {
                    if (item.FileList != null && item.FileList.Count>0)
                    {
                        foreach(CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail fileItem in item.FileList)
                        {
                            // The dictionary is cleared and refilled for each video, so the detail
                            // insert binds only its own placeholders. UploadStep starts at 0 from
                            // the SQL.
                            param.Clear();
                            param.Add("$WareID", item.WareID);
                            param.Add("$VideoID", fileItem.VideoID);
                            param.Add("$RemoteFileName", fileItem.RemoteFileName);
                            param.Add("$IsDownLoading", fileItem.IsDownLoading);
                            param.Add("$IsWatchOnline", fileItem.IsWatchOnline);
                            // The row count of each detail insert is not checked, but an exception
                            // from it still propagates.
                            helper.ExecuteNonQuery(INSERTUPLOADWAREDETAIL_SQL, param);
                        }
                    }
                    // Returns true once the ware row is inserted, whether FileList was null, empty
                    // or full.
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 更新某课件为上传完成状态
        /// </summary>
        /// <param name="wareID">课件ID</param>
        /// <param name="RemoteWareID">远程课件ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OverWare(Guid wareID, int RemoteWareID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$WareID", wareID);
                param.Add("$RemoteWareID", RemoteWareID);
                // The ware update must touch at least one row, so an unknown wareID yields false.
                // The detail update still runs afterwards in either case.
                bool update_result = helper.ExecuteNonQuery(OVERWARE_SQL, param)>0;
                // A ware with no detail rows updates none of them, which still counts as success.
                bool update_result_detail = helper.ExecuteNonQuery(OVERWAREDETAIL_SQL, param)>=0;
                return update_result && update_result_detail;
            }
        }
        /// <summary>
        /// 删除某上传对象
        /// </summary>
        /// <param name="WareID">课件ID</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool DeleteUploadWareItem(Guid WareID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$WareID", WareID);               
                // Detail rows are removed before the ware row. True means both statements ran,
                // even if no rows matched, because a database error throws instead.
                bool clearDetailSuccess = helper.ExecuteNonQuery(DELETEUPLOADWAREDETAIL_SQL, param)>=0;   //清空可能存在的同id课件视频的详细列表
                bool clearSuccess = helper.ExecuteNonQuery(DELETEUPLOADWARE_SQL, param)>=0;   //清空可能存在的同id课件
                return clearDetailSuccess && clearSuccess ;
            }
        }
    }
}
