/*
 * Gives code outside .NET access to the upload selection: the class is COM-visible, and its two
 * setters find a video in the given model by ID and switch its download or watch flag.
 */
using System;
using System.Runtime.InteropServices;
using CYTAVIO.Authware.ViewModel;
using static CYTAVIO.Authware.DataModel.UploadWare;
namespace CYTAVIO.Authware.Controller
{
    [ComVisibleAttribute(true)]
    public class ObjectForScript
    {
        ViewUpload Model;
        internal ObjectForScript(ViewUpload model)
        {
            Model = model;
        }
        /// <summary>
        /// id must be a Guid string or the parse throws; an unknown ID changes nothing, and the
        /// flag is stored as 1 or 0.
        /// </summary>
        public void SetDownload(string id, bool IsDownload)
        {
            Guid gid = new Guid(id);
            foreach (UploadWareDetail m in Model.SelectedVideoList)
            {
                if (m.VideoID == gid)
                {
                    m.IsDownLoading = IsDownload ? 1 : 0;
                    break;
                }
            }
        }
        public void SetWatch(string id, bool IsWatch)
        {
            Guid gid = new Guid(id);
            foreach (UploadWareDetail m in Model.SelectedVideoList)
            {
                if (m.VideoID == gid)
                {
                    m.IsWatchOnline = IsWatch ? 1 : 0;
                    break;
                }
            }
        }
    }
}
