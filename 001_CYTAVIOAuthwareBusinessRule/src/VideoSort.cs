/*
 * Reads video sort data through a new data-access VideoSort per call: the child sorts under a
 * parent ID and the name of a sort found by ID.
 */
using System.Collections.Generic;

using CYTAVIO.Authware.DataModel;
using CYTAVIO.Authware.DataAccess;

namespace CYTAVIO.Authware.BusinessRule
{
    public class VideoSort
    {
        public List<DataModel.VideoSort> GetVideoSortList(int ParentID)
        {
            DataAccess.VideoSort sortDAL = new DataAccess.VideoSort();
            return sortDAL.GetVideoSortList(ParentID);
        }
        public string GetSortName(int sortID)
        {
            DataAccess.VideoSort sortDAL = new DataAccess.VideoSort();
            return sortDAL.GetSortName(sortID);
        }
    }
}
