/*
 * Drives the upload of an item: it fills a ViewUpload model from a new or saved item, renders the
 * video selection and upload lists as HTML from resource templates, stores the item locally, sends
 * its files over FTP and posts its details to the web service. Model.SelectedVideoList is the
 * shared state. ShowSelectedList replaces it, SaveUploadList gives each entry a remote file name,
 * and DoUpload walks it one file at a time. Each video goes through ten steps, 0 to 9, and each
 * step maps a local file to a remote path. The FTP completion event chains to the next step until
 * no video is left, and UploadInfo then reads the remote names set by SaveUploadList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYTAVIO.Authware.ViewModel;
using CYTAVIO.Authware.DataModel;
using CYTAVIO.Authware.BusinessRule;
using System.IO;
using CYTAVIO.Authware.NetworkProxy;
using CYTAVIO.Authware.Utility;
using static CYTAVIO.Authware.DataModel.UploadWare;
using CYTAVIO.Authware.Properties;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Controller
{
   public class ControllerUpload
    {
        /// <summary>
        /// One FTP client is reused for every file; DoUpload attaches its event handlers and
        /// CancelUpload disposes it.
        /// </summary>
        FTPHelper ftp = new FTPHelper();
        /// <summary>
        /// Remote root returned by WebProxy.GetUploadPath in DoUpload; GetFilePath prefixes every
        /// remote path with it as is.
        /// </summary>
        string ftpRoot;
        /// <summary>
        /// Set by CancelUpload so the FtpError handler stays silent after a cancel.
        /// </summary>
        bool iscanceled;
        public FrmUpload Form { get; set; }
        public ViewUpload Model { get; set; }
        /// <summary>
        /// Video whose files are being sent; its UploadStep tells which of the ten files is
        /// current.
        /// </summary>
        public UploadWareDetail CurrentUplaodVideo { get; set; }
        string FTPConnection { get; set; }

        /// <summary>
        /// Links the form and controller both ways and starts a new item with a fresh WareID and
        /// the sorts under parent 0 for the first choice.
        /// </summary>
        public ControllerUpload(FrmUpload form)
        {
            Form = form;
            form.Controller = this;
            Model = new ViewUpload { WareID = Guid.NewGuid(),UserName = Utility.Utility.UserName };
            CYTAVIO.Authware.BusinessRule.VideoSort vs = new CYTAVIO.Authware.BusinessRule.VideoSort();
            Model.RootList = vs.GetVideoSortList(0);
        }
        /// <summary>
        /// Reopens a saved item: the chained constructor builds the model first, then every field,
        /// including WareID, is overwritten from the stored record and the sort name is looked up
        /// from its ID.
        /// </summary>
        public ControllerUpload(FrmUpload form,CYTAVIO.Authware.DataModel.UploadWare item):this(form)
        {
            Model.WareID = item.WareID;
            Model.ClassID = item.WareSortID;
            Model.ClassIntro = item.WareIntroText;
            Model.Name = item.WareName;
            Model.SelectedVideoList = item.FileList;
            Model.IsFee = item.WarePrice == 0;
            Model.Price = item.WarePrice;
            Model.RemoteWareID = item.RemoteWareID;
            Model.UserName = item.UserName;
            CYTAVIO.Authware.BusinessRule.VideoSort vs = new CYTAVIO.Authware.BusinessRule.VideoSort();
            Model.ClassName = vs.GetSortName(Model.ClassID);
        }

        /// <summary>
        /// Returns the sorts under ParentID, the same query the constructor runs with 0.
        /// </summary>
        public List<CYTAVIO.Authware.DataModel.VideoSort> GetChildrenClasses(int ParentID)
        {
            CYTAVIO.Authware.BusinessRule.VideoSort vs = new CYTAVIO.Authware.BusinessRule.VideoSort();
            return vs.GetVideoSortList(ParentID);
        }


        /// <summary>
        /// Saves the model as a local record with UploadStatus 0, first asking the web service for
        /// a remote file name for each selected video. If any name comes back empty an alert is
        /// shown and nothing is saved, though names already given to earlier videos stay on their
        /// objects.
        /// </summary>
        public bool SaveUploadList()
        {
            CYTAVIO.Authware.BusinessRule.UploadWare w = new CYTAVIO.Authware.BusinessRule.UploadWare();
            CYTAVIO.Authware.DataModel.UploadWare item = new CYTAVIO.Authware.DataModel.UploadWare();
            item.WareID = Model.WareID;
            item.WareSortID = Model.ClassID;
            item.WarePrice = Model.Price;
            item.WareName = Model.Name;
            item.WareIntroText = Model.ClassIntro;
            item.RemoteWareID = Model.RemoteWareID;
            item.UploadStatus = 0;
            item.UserName = Model.UserName;
            foreach (var v in Model.SelectedVideoList)
            {
                v.RemoteFileName = WebProxy.GetFileName();
                if (string.IsNullOrEmpty(v.RemoteFileName))
                {
                    FrmAlert.Show("获取远程文件名错误");
                    return false;
                }
            }
            item.FileList = Model.SelectedVideoList;
            w.InsertUploadWareItem(item);
            return true;
        }


        /// <summary>
        /// Builds the HTML of the selection page for list. Items whose VideoID is already in the
        /// current selection keep its download and watch flags, then list becomes the new
        /// selection. A null list returns an empty string and leaves the selection unchanged.
        /// </summary>
        public string ShowSelectedList(List<UploadWareDetail> list)
        {
            if (list == null)
                return string.Empty;
            StringBuilder builder = new StringBuilder();
            foreach (UploadWareDetail item in list)
            {
                if(Model.SelectedVideoList != null)
                {
                    foreach(UploadWareDetail d in Model.SelectedVideoList)
                    {
                        if(item.VideoID == d.VideoID)
                        {
                            item.IsWatchOnline = d.IsWatchOnline;
                            item.IsDownLoading = d.IsDownLoading;
                            break;
                        }
                    }
                }
                builder.AppendLine(string.Format(Resources.HTMLSelectClassItem, 
                    item.VideoID,
                    item.IsDownLoading==1?"checked":string.Empty,
                    item.IsWatchOnline==1?"checked":string.Empty,
                    item.VideoName,
                    ("file://" + Application.StartupPath + "\\web\\").Replace("\\","/")));
               
            }
            Model.SelectedVideoList = list;
            // Plain text replacement fills only the literal {0} of the page template, leaving any
            // other braces in it alone.
            return Resources.HTMLSelectClass.Replace("{0}", builder.ToString());
        }

        /// <summary>
        /// Builds the upload page rows from the current selection with the same base URL; a null
        /// selection makes the loop throw.
        /// </summary>
        public string ShowUploadList()
        {
            StringBuilder builder = new StringBuilder();
            foreach (UploadWareDetail item in Model.SelectedVideoList)
            {
                builder.AppendLine(string.Format(Resources.HTMLUploadItem, item.VideoID,item.VideoName,
                    ("file://" + Application.StartupPath + "\\web\\").Replace("\\","/")));
            }
            return Resources.HTMLUploadClass.Replace("{0}", builder.ToString());
        }

        /// <summary>
        /// Starts sending the files. An item already online must still exist there and an upload
        /// root must be available; otherwise an alert is shown, IsUploading is cleared and nothing
        /// is sent.
        /// </summary>
        public void DoUpload()
        {
            if (Model.RemoteWareID > 0)
            {
                if (!WebProxy.CheckWareExists(Model.RemoteWareID))
                {
                    FrmAlert.Show("该视频在线上已经不存在");
                    Form.IsUploading = false;
                    return;
                }
            }
            ftpRoot = WebProxy.GetUploadPath();
            if (ftpRoot.Length == 0)
            {
                FrmAlert.Show("无法获取上传路径，请稍后再试");
                Form.IsUploading =false;
                return;
            }

            // Progress is reported against the current video and step, so CurrentUplaodVideo must
            // be set before any transfer starts.
            ftp.FileUploading += delegate(object o, FTPSendEventArgs e)
                {
                    Form.Uploading(CurrentUplaodVideo.VideoID, CurrentUplaodVideo.UploadStep, e.TotalBytes, e.BytesTransfered);
                };
            // Reports the file as full (1 of 1) and chains to the next file, which keeps the whole
            // upload going without a loop.
            ftp.FileUploadCompleted += delegate
                {
                    Form.Uploading(CurrentUplaodVideo.VideoID, CurrentUplaodVideo.UploadStep, 1, 1);
                    DoNextUpload();
                };
            // Form.Invoke runs the alert and the button reset on the form's thread; after a cancel
            // nothing is shown.
            ftp.FtpError += delegate
            {
                if (!iscanceled)
                {
                    Form.Invoke(new ControlInvoke(
                        delegate
                        {
                            FrmAlert.Show("上传视频失败");
                            Form.IsUploading = false;
                            Form.PBNext.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonUploadSubmitDisabled;
                            Form.PBPre.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonUploadPreDisabled;
                        }));
                }
            };
            // Sends the first file; later ones are started by the completion handler.
            DoNextUpload();
        }
        private delegate void ControlInvoke();
        /// <summary>
        /// Advances the upload by one file. With no current video it takes the first pending one at
        /// step 0; otherwise it moves to the next step, and once the step reaches 10 the video is
        /// reported done and the next pending one is taken. Example: a video finishing step 9 goes
        /// to step 10, UploadOneComplate is called and the next video starts at step 0.
        /// </summary>
        public void DoNextUpload()
        {
            if (CurrentUplaodVideo == null)
            {
                CurrentUplaodVideo = GetUnUploadItem();
            }
            else
            {
                CurrentUplaodVideo.UploadStep = CurrentUplaodVideo.UploadStep + 1;
                if (CurrentUplaodVideo.UploadStep >= 10)
                {
                    Form.UploadOneComplate(CurrentUplaodVideo.VideoID);
                    CurrentUplaodVideo = GetUnUploadItem();
                }
            }
            if (CurrentUplaodVideo != null)
            {
                string localFile = CurrentUplaodVideo.VideoPath;
                string remoteFile = CurrentUplaodVideo.RemoteFileName;
                GetFilePath(CurrentUplaodVideo.UploadStep, ref localFile, ref remoteFile);

                // A missing local file, such as an absent preview, is skipped by recursing
                // straight to the next step.
                if (File.Exists(localFile))
                {
                    FTPConnection = ftp.UploadFile(localFile, remoteFile, true);
                }
                else
                {
                    DoNextUpload();    
                }

            }
            else
            {
                // No video is left at step 0, so the whole selection is finished.
                Form.UploadComplate();
            }
        }
        /// <summary>
        /// 取消上传
        /// </summary>
        public void CancelUpload()
        {
            try
            {
                // Set before disposing so an FtpError raised by the dispose does not show the
                // failure alert; any exception from the dispose is ignored.
                iscanceled = true;
                ftp.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the first selected video still at step 0, or null; finished videos sit at step
        /// 10 and are never picked again.
        /// </summary>
        UploadWareDetail GetUnUploadItem()
        {
            foreach (UploadWareDetail item in Model.SelectedVideoList)
            {
                if (item.UploadStep ==0)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取路径
        /// </summary>
        void GetFilePath(int step, ref string LocalFile, ref string RemotePath)
        {
            // Maps a step to its local source and remote target; RemotePath comes in as the bare
            // remote file name. Example with ftpRoot R/, name abc and local C:\v\clip.flv at step
            // 1: remote R/ware_file/st/upfiles/abc_audition.flv, local C:\v\clip_audition.flv.
            string ext = Path.GetExtension(LocalFile);
            switch (step)
            {
                case 0:     //完整视频
                    RemotePath = ftpRoot + "ware_file/upfiles/" + RemotePath + ext;
                    break;
                case 1:     //试看视频
                    RemotePath = ftpRoot + "ware_file/st/upfiles/" + RemotePath + "_audition" + ext;
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_audition" + ext;
                    break;
                case 2:     //试看图片
                    // Steps 2 to 9 read local images clip_1.jpeg to clip_8.jpeg and store each
                    // under the remote name built in its case.
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/st/" + RemotePath + "_audition_1.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_1.jpeg";
                    break;
                case 3:     //1倍图
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_1.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_2.jpeg";
                    break;
                case 4:     //2倍图
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_2.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_3.jpeg";
                    break;
                case 5:     //图片3倍
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_3.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_4.jpeg";
                    break;
                case 6:     //图片4倍
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_4.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_5.jpeg";
                    break;
                case 7:     //图片小图
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_1_s.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_6.jpeg";
                    break;
                case 8:     //图片中图
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_1_m.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_7.jpeg";
                    break;
                case 9:     //图片大图 
                    RemotePath = ftpRoot + "pic/ware_pic/upfiles/" + RemotePath + "_1_l.jpg";
                    LocalFile = Path.GetDirectoryName(LocalFile) + "\\" + Path.GetFileNameWithoutExtension(LocalFile) + "_8.jpeg";
                    break;
                // Steps outside 0 to 9 leave both paths unchanged.
                default: break;
            }
        }
        /// <summary>
        /// 上传所有视频的信息到远程服务器
        /// </summary>
        public bool UploadInfo()
        {
            // The item's picture and preview names come from the first video, so the selection
            // must not be empty or the index throws.
            string picture = Model.SelectedVideoList[0].RemoteFileName + "_1.jpg";
            string wair = Model.SelectedVideoList[0].RemoteFileName + "_audition.flv";
            string videoFile = string.Empty;
            string videoRemote = string.Empty;
            string videoPic = string.Empty;
            string filesize = string.Empty;
            string isdown = string.Empty;
            string isview = string.Empty;
            string length = string.Empty;

            // Each field is a list joined by '|' with a trailing '|'; for videos A and B with
            // remote names r1 and r2, videoFile is A.flv|B.flv| and videoRemote is r1.flv|r2.flv|.
            foreach (UploadWareDetail m in Model.SelectedVideoList)
            {
                videoFile += m.VideoName + ".flv|";
                videoRemote += m.RemoteFileName + ".flv|";
                videoPic += m.RemoteFileName + "_1.jpg|";
                // Size is divided by 1024 and given two decimals, so 2048 becomes 2.00.
                filesize += (((float)m.FileSize) / 1024).ToString("0.00") + "|";
                isdown += m.IsDownLoading + "|";
                isview += m.IsWatchOnline + "|";
                length += m.TimeLength + "|";
            }
            int id = 0;
            // A non-zero remote ID updates the existing online record; zero creates a new one.
            if (Model.RemoteWareID != 0)
            {
                id = WebProxy.UpdateWare(Model.RemoteWareID, Model.Name, Model.Price, Model.ClassID, Model.ClassIntro, Utility.Utility.UserID, picture, wair,
                      videoFile, videoRemote, videoPic, filesize, isdown, isview, length);
            }
            else
            {
                id = WebProxy.SaveWare(Model.Name, Model.Price, Model.ClassID, Model.ClassIntro, Utility.Utility.UserID, picture, wair,
                     videoFile, videoRemote, videoPic,  filesize, isdown, isview, length);
            }
            // A positive ID means success; OverWare then ties the local record to that remote ID.
            if (id > 0)
            {
                CYTAVIO.Authware.BusinessRule.UploadWare w = new CYTAVIO.Authware.BusinessRule.UploadWare();
                w.OverWare(Model.WareID, id);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
