/*
 * Fronts video conversion task records by forwarding each call to a new data-access
 * VideoConvertTask object. AddTask returns the new task's Guid, and StartTask, EndTask, DeleteTask
 * and GetTask take that Guid. GetUnFinishedTask and GetConvertingCount read task state that the
 * data layer stores. No state is held here, so the order of start and end calls is up to the
 * caller.
 */
using System;
using System.Collections.Generic;
using CYTAVIO.Authware.DataAccess;
using CYTAVIO.Authware.DataModel;

namespace CYTAVIO.Authware.BusinessRule
{
    public class VideoConvert
    {
        /// <summary>
        /// Callers must keep the returned Guid to start, end, fetch or delete this task later by
        /// ID.
        /// </summary>
        public Guid AddTask(string SourceFile, string TargetPath)
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
            return dal.AddTask(SourceFile, TargetPath);
        }
        public List<DataModel.VideoConvertTask> GetTaskList()
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
            return dal.GetTaskList();
        }
        public List<DataModel.VideoConvertTask> GetUnFinishedTask()
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
            return dal.GetUnFinishedTask();
        }
        public bool StartTask(Guid TaskID)
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
            return dal.StartTask(TaskID);
        }
        public bool EndTask(Guid TaskID)
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
            return dal.EndTask(TaskID);
        }
        /// <summary>
        /// The count comes from stored task records, not from work that this class tracks or runs.
        /// </summary>
        public int GetConvertingCount()
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
      return     dal.GetConvertingCount();
        }
        public bool DeleteTask(Guid TaskID)
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
        return    dal.DeleteTask(TaskID);
        }
        public DataModel.VideoConvertTask GetTask(Guid TaskID)
        {
            DataAccess.VideoConvertTask dal = new DataAccess.VideoConvertTask();
           return dal.GetTask(TaskID);
        }
    }
}
