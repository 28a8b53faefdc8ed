/*
 * Forwards local video listing, deletion and insertion to the data-access class of the same name.
 * Every method creates a new data-access object, so calls share no state here and results pass
 * back unchanged.
 */
using System;
using CYTAVIO.Authware.DataModel;
using CYTAVIO.Authware.DataAccess;
using System.Collections.Generic;

namespace CYTAVIO.Authware.BusinessRule
{
    public class LocalVideo
    {
        public List<DataModel.LocalVideo> GetVideoList()
        {
            DataAccess.LocalVideo dal = new DataAccess.LocalVideo();
            return dal.GetVideoList();
        }
        /// <summary>
        /// 获取不包含在此课件内的视频
        /// </summary>
        /// <param name="wareID"></param>
        /// <returns></returns>
        public List<DataModel.LocalVideo> GetVideoList(Guid wareID)
        {
            DataAccess.LocalVideo dal = new DataAccess.LocalVideo();
       return     dal.GetVideoListNotInWare(wareID);
        }
        /// <summary>
        /// The success flag comes straight from the data layer, with no check on the ID first.
        /// </summary>
        public bool DeleteVideoItem(Guid VideoID)
        {
            DataAccess.LocalVideo dal = new DataAccess.LocalVideo();
            return dal.DeleteVideoItem(VideoID);
        }
        public bool InsertVideoItem(DataModel.LocalVideo item)
        {
            DataAccess.LocalVideo dal = new DataAccess.LocalVideo();
            return dal.InsertVideoItem(item);
        }
    }
}
