/*
 * Stores video conversion jobs in the VideoConvertTask table and moves them through a one-letter
 * State column. AddTask writes 'N' with a new Guid, StartTask sets 'P', EndTask sets 'Y', and
 * DeleteTask removes the row. The reads return DataModel task entities for all tasks, for those
 * not in 'Y', or for one TaskID, and GetConvertingCount counts tasks in 'P'. Nothing enforces the
 * order of these calls; each update just changes whatever row matches. Each method uses its own
 * SqliteHelper and connection.
 */
using System;
using System.Collections.Generic;
using CYTAVIO.Authware.DataModel;
using System.Data.SQLite;

namespace CYTAVIO.Authware.DataAccess
{
    /// <summary>
    /// Has no fields besides the SQL constants, so any instance can serve any call.
    /// </summary>
    public class VideoConvertTask
    {
        //[VideoConvertTask]表插入任务的SQL语句
        private const string ADDTASK_SQL = "Insert Into VideoConvertTask(TaskID,SourceFile,TargetPath,State) Values($TaskID,$SourceFile,$TargetPath,$State)";
        //[VideoConvertTask]所有任务的SQL语句
        private const string GETTASKLIST_SQL = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Order By State";
        //[VideoConvertTask]正在转换的任务数量
        private const string GETCONVERTCOUNT_SQL = "Select Count(*) From VideoConvertTask Where State='P'";
        //[VideoConvertTask]未完成的任务列表
        private const string GETUNFINISHEDTASK_SQL = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Where State<>'Y'";
        //[VideoConvertTask]列出指定任务的SQL语句
        private const string GETTASK_SQL = "Select TaskID,SourceFile,TargetPath,State From VideoConvertTask Where TaskID=$TaskID";
        //[VideoConvertTask]设置任务为进行中的SQL语句
        private const string STARTTASK_SQL = "Update VideoConvertTask Set State='P' Where TaskID=$TaskID";
        //[VideoConvertTask]设置任务为完成状态的SQL语句
        private const string ENDTASK_SQL = "Update VideoConvertTask Set State='Y' Where TaskID=$TaskID";
        //[VideoConvertTask]删除任务的SQL语句
        private const string DELETETASK_SQL = "Delete From VideoConvertTask Where TaskID=$TaskID";
        /// <summary>
        /// 添加一个视频转换任务
        /// </summary>
        /// <param name="SourceFile">转换所需要的源文件</param>
        /// <param name="TargetPath">转换文件目标路径</param>
        /// <returns>任务ID</returns>
        public Guid AddTask(string SourceFile, string TargetPath)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // The ID is generated here, not by the database. The insert's row count is
                // ignored, but a failing insert throws before the return, so a returned ID means
                // its statement ran.
                Guid TaskID = Guid.NewGuid();               
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$TaskID", TaskID);
                param.Add("$SourceFile", SourceFile);
                param.Add("$TargetPath", TargetPath);
                param.Add("$State", "N");
                helper.ExecuteNonQuery(ADDTASK_SQL, param);
                return TaskID;
            }
        }
        /// <summary>
        /// 得到所有任务列表
        /// </summary>
        /// <returns>任务队列</returns>
        public List<CYTAVIO.Authware.DataModel.VideoConvertTask> GetTaskList()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // Ordering by the one-letter State sorts alphabetically: 'N' tasks come first,
                // then 'P', then 'Y'. This ExecuteTable overload throws on failure, so dt is never
                // null here.
                System.Data.DataTable dt = helper.ExecuteTable(GETTASKLIST_SQL);
                List<CYTAVIO.Authware.DataModel.VideoConvertTask> itemList = new List<CYTAVIO.Authware.DataModel.VideoConvertTask>();
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    CYTAVIO.Authware.DataModel.VideoConvertTask item = new CYTAVIO.Authware.DataModel.VideoConvertTask();
                    item.TaskID = (Guid)row["TaskID"];
                    item.SourceFile = (string)row["SourceFile"];
                    item.TargetPath = (string)row["TargetPath"];
                    // The cast needs State stored as text; a NULL State throws.
                    item.State = (string)row["State"];
                    itemList.Add(item);
                }
                return itemList;
            }
        }

        /// <summary>
        /// 得到所有未完成任务列表
        /// </summary>
        /// <returns>任务队列</returns>
        public List<CYTAVIO.Authware.DataModel.VideoConvertTask> GetUnFinishedTask()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // State<>'Y' keeps both 'N' and 'P' tasks, in no set order because the SQL has no
                // Order By. A row with a NULL State is left out, because the comparison is not
                // true for NULL.
                System.Data.DataTable dt = helper.ExecuteTable(GETUNFINISHEDTASK_SQL);
                List<CYTAVIO.Authware.DataModel.VideoConvertTask> itemList = new List<CYTAVIO.Authware.DataModel.VideoConvertTask>();
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    CYTAVIO.Authware.DataModel.VideoConvertTask item = new CYTAVIO.Authware.DataModel.VideoConvertTask();
                    item.TaskID = (Guid)row["TaskID"];
                    item.SourceFile = (string)row["SourceFile"];
                    item.TargetPath = (string)row["TargetPath"];
                    item.State = (string)row["State"];
                    itemList.Add(item);
                }
                return itemList;
            }
        }
        /// <summary>
        /// 得到指定任务
        /// </summary>
        /// <param name="TaskID">任务ID</param>
        /// <returns>任务对象</returns>
        public CYTAVIO.Authware.DataModel.VideoConvertTask GetTask(Guid TaskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$TaskID", TaskID);
                // A failed query and an unknown TaskID both end in null.
                System.Data.DataTable dt = helper.ExecuteTable(GETTASK_SQL, param);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                System.Data.DataRow row = dt.Rows[0];                
                CYTAVIO.Authware.DataModel.VideoConvertTask item = new CYTAVIO.Authware.DataModel.VideoConvertTask();
                item.TaskID = (Guid)row["TaskID"];
                item.SourceFile = (string)row["SourceFile"];
                item.TargetPath = (string)row["TargetPath"];
                item.State = (string)row["State"];
                return item;
            }
        }
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="TaskID">任务ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool StartTask(Guid TaskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$TaskID", TaskID);
                // Zero matched rows still counts as success, so true does not prove the task
                // exists. Errors throw rather than giving false.
                return helper.ExecuteNonQuery(STARTTASK_SQL, param) >= 0;
            }
        }
        /// <summary>
        /// 结束任务
        /// </summary>
        /// <param name="TaskID">任务ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool EndTask(Guid TaskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$TaskID", TaskID);
                // As in StartTask, an unknown TaskID still returns true. Calling EndTask without
                // StartTask is allowed and moves a task straight from 'N' to 'Y'.
                return helper.ExecuteNonQuery(ENDTASK_SQL, param) >= 0;
            }
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="TaskID">任务ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool DeleteTask(Guid TaskID)
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("$TaskID", TaskID);
                // Returns true even if no task had this ID.
                return helper.ExecuteNonQuery(DELETETASK_SQL, param) >= 0;
            }
        }
        /// <summary>
        /// 正在转换的任务数量
        /// </summary>
        /// <returns>任务数量</returns>
        public int GetConvertingCount()
        {
            using (SqliteHelper helper = new SqliteHelper())
            {
                // COUNT(*) always yields one row, so val is a number, 0 when no task is in 'P'.
                // Convert.ToInt32 then narrows it; for example, two 'P' rows give 2.
                object val = helper.ExecuteScalar(GETCONVERTCOUNT_SQL);
                if (val !=  DBNull.Value)
                {
                    return Convert.ToInt32(val);
                }
                else
                {
                    return 0;
                }
                
            }
        }
    }
}
