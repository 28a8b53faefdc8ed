/*
 * Passes courseware upload-list operations straight to the data-access UploadWare class: adding an
 * item, removing one by ware ID, listing all of them, and OverWare. Each method builds its own
 * data-access object, so this class holds no state. The order of calls is left to the caller.
 */
using System;
using System.Collections.Generic;

using CYTAVIO.Authware.DataAccess;
namespace CYTAVIO.Authware.BusinessRule
{
    public class UploadWare
    {
        public bool InsertUploadWareItem(CYTAVIO.Authware.DataModel.UploadWare item)
        {
            DataAccess.UploadWare dal = new DataAccess.UploadWare();
           return dal.InsertUploadWareItem(item);
        }
        /// <summary>
        /// Takes the local ware Guid together with an integer remote ID and returns the data
        /// layer's result. No mapping between the two IDs happens here.
        /// </summary>
        public bool OverWare(Guid wareID, int RemoteWareID)
        {
          DataAccess.UploadWare dal=  new  DataAccess.UploadWare();
        return    dal.OverWare(wareID, RemoteWareID);
        }
        /// <summary>
        /// 获取上传课件列表
        /// </summary>
        /// <returns></returns>
        public List<DataModel.UploadWare> GetUploadList()
        {
             DataAccess.UploadWare uploadDal=  new  DataAccess.UploadWare();
            return uploadDal.GetUploadList();
        }
        /// <summary>
        /// 从上传列表中移除课件
        /// </summary>
        /// <param name="WareID"></param>
        /// <returns></returns>
        public bool DeleteUploadWareItem(Guid WareID)
        {
            DataAccess.UploadWare uploadDal = new DataAccess.UploadWare();
          return  uploadDal.DeleteUploadWareItem(WareID);
                
        }
    }
}
