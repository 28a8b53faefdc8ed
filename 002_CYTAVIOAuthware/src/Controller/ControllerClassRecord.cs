/*
 * Runs a class-recording session for a recording form. The constructor links the controller and
 * form both ways, then sends the recorder's state changes and error messages to the form on its UI
 * thread. The form drives the recorder through start, pause/resume and stop. Starting makes a new
 * timestamped folder and picks a microphone from settings, or else the first device found, before
 * recording begins. One LoadHandout overload converts a handout file to SWF; the other wraps a
 * path in an HTML page served from the loopback address and shows it in a new tab.
 */
using CYTAVIO.Authware.ViewModel;
using CYTAVIO.Authware.VideoRecord;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace CYTAVIO.Authware.Controller
{
    public class ControllerClassRecord
    {
        /// <summary>
        /// 视频录制器。
        /// </summary>
        public VideoRecordFFMPEG VideoRecorder;   
        /// <summary>
        /// 系统设置中选择过摄像头。
        /// </summary>
        public bool IsCameraSelectedFromSettings { get; set; }   
        /// <summary>
        /// 照片存放路径。
        /// </summary>
        public string UserPhotoSettingsPath { get; set; }
        /// <summary>
        /// 录课窗体对象。
        /// </summary>
        public FrmClassRecord Form { get; set; }  
        /// <summary>
        /// 视图模型：录制课件。
        /// </summary>
        public CYTAVIO.Authware.ViewModel.ViewClassRecordAdd Model { get; set; }  
        /// <summary>
        /// 保存目录：每次开始录制都在其下新建一个目录。
        /// </summary>
        private string saveRoot;

        #region 构造函数。
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form"></param>
        public ControllerClassRecord(FrmClassRecord form)
        {
            this.Form = form;
            form.Controller = this;

            VideoRecorder = new VideoRecordFFMPEG();  
            // State changes that arrive after the form is closing or disposed are dropped;
            // otherwise they are marshalled to the UI thread with Invoke, because the event may be
            // raised on another thread.
            VideoRecorder.RecordStateChanged += new RecordStateChangedHandler((VideoRecordFFMPEG.RecordStates status) =>
            {
                Application.DoEvents();
                if (Form.IsDisposed || Form.Disposing) return;
                if (Form.InvokeRequired)   //异步调用Windows控件 
                {
                    Form.Invoke(new LoadStateImageInvoke(Form.LoadStateImage), status);
                }
                else
                {
                    Form.LoadStateImage(status);
                }
            });
            VideoRecorder.RecordError += new RecordErrorHandler((string msg) =>
            {
                // Errors after the form is gone are dropped, as state changes are.
                if (Form.IsDisposed || Form.Disposing) return;
                if (Form.InvokeRequired)   //异步调用Windows控件 
                {
                    // FrmAlert.Show is wrapped in a parameterless delegate so it runs on the
                    // form's thread.
                    Form.Invoke(new ControlInvoke(() =>
                    {
                        FrmAlert.Show(msg);
                    }));
                }
                else
                {
                    FrmAlert.Show(msg);
                }
            });

            // The flag is set to true only here, so it stays false when the camera setting is "0".
            if (this.IsCameraSelectedFromUserSettings())   //用户设置里已选择，则不用操作。
            {
                this.IsCameraSelectedFromSettings = true;
            }
        }
        #endregion

        #region 私有方法。
        /// <summary>
        /// 获取：用户设置里是否已选择摄像头。
        /// </summary>
        /// <returns></returns>
        bool IsCameraSelectedFromUserSettings()
        {
            // Any setting other than "0", including an empty or missing one, counts as a selected
            // camera.
            bool IsCameraSelected = true;
            string Setting = Utility.IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoSetting).Trim();
            if (Setting == "0")   //无摄像头。
            {
                string FileName = Utility.IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoPath);
                // A photo path is kept only if it is not the settings key text and the file
                // exists; otherwise UserPhotoSettingsPath keeps its earlier value.
                if (!FileName.Contains(Utility.Utility.CameraPhotoPath) && File.Exists(FileName))
                {
                    this.UserPhotoSettingsPath = FileName;      //自定义照片路径。                    
                }
                IsCameraSelected = false;
            }
            return IsCameraSelected;
        }
        #endregion       

        #region 对外方法。
        /// <summary>
        /// 开始录制课程。
        /// </summary>
        /// <returns>开始成功=true，异常=false。</returns>
        public bool BeginRecordClass()
        {
            // A 17-digit stamp down to milliseconds gives each start its own folder in the save
            // folder that the model held at the first start, which must end with a separator.
            if (saveRoot == null) saveRoot = Model.SavePath;
            string SavePath = saveRoot + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + "\\";
            // CreateDirectory also creates any missing parent folders of saveRoot.
            if (!Directory.Exists(SavePath))
            {
                Directory.CreateDirectory(SavePath);
            }
            // The model now points at the new folder; a later call still starts from saveRoot.
            Model.SavePath = SavePath;
            VideoRecorder.SavePath = SavePath;

            //判断是否有麦克风             
            List<Equipment> mirco = EquipmentManager.GetAudioInputDevice();
            // Returning here leaves the new folder in place and Model.SavePath already changed,
            // and no countdown is shown.
            if (mirco.Count == 0)
            {
                FrmAlert.Show("未能找到音频输入设备(麦克风)，请安装！");
                return false;
            }
             string audioName = Utility.IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName);
            //默认选择“无”
            if (string.IsNullOrEmpty(audioName) || audioName == "0") {
                audioName = "";
            }
             

            //否则默认指定第一个
            bool isExists = false;
            // Names are compared after trimming both sides, and the first match ends the search.
            foreach (Equipment item in mirco)
            {
                if (item.Name.Trim() == audioName.Trim())
                {
                    isExists = true;
                    break;
                }
            }
            if (!isExists)
            {
                // For example, with the setting "0" and devices A and B, audioName becomes "A".
                audioName = mirco[0].Name;
            }
             
             

            FrmCountDown child = new FrmCountDown();
            // The dialog is modal, so recording begins only after it closes, however it is closed.
            child.ShowDialog();   //倒计时       
            child.Dispose();
            child = null;

            // The device must be assigned before BeginRecord.
            VideoRecorder.AudioDevice = audioName;
            VideoRecorder.BeginRecord();   //开始录制   

            return true;
        }
        /// <summary>
        /// 暂停录制课程。
        /// </summary>
        /// <returns>操作成功=true，异常=false。</returns>
        public bool PauseRecordClass()
        {
            // Pause is done by ending the current recording, and resume by starting again. In any
            // other state nothing happens, but true is still returned.
            if (VideoRecorder.RecordState == VideoRecordFFMPEG.RecordStates.Record)
            {
                VideoRecorder.EndRecord();
            }
            else if (VideoRecorder.RecordState == VideoRecordFFMPEG.RecordStates.Pause)
            {
                VideoRecorder.BeginRecord();
            }
            return true;
        }        
        /// <summary>
        /// 马上结束录制课程。
        /// </summary>
        public bool EndRecordClass()
        {
            // The recording is ended before ConcatFile, and FileName is read only after ConcatFile
            // has run.
            VideoRecorder.EndRecord();
            VideoRecorder.ConcatFile();
            Model.RecordVideoFilePath = VideoRecorder.FileName;
            return true;
        }
        /// <summary>
        /// 停止录制视频和录音。
        /// </summary>
        public void StopVideoAndAudio()
        {
            if (VideoRecorder != null)
            {
                // Only the reference is dropped. The start, pause and end methods use
                // VideoRecorder without a null check, so this call belongs at the end of a
                // session.
                VideoRecorder = null;
            }
        }
        /// <summary>
        /// 加载课件。
        /// </summary>
        public string LoadHandout(string filePath)
        {
            string swfPath = string.Empty;
            if (!string.IsNullOrEmpty(filePath))
            {
                //1.将原文件复制一份到临时目录下。
                string sourceFilePath = string.Empty;
                //2.将课件格式转换为PDF。
                string pdfFilePath = string.Empty;
                // Lower-casing the extension lets ".PPTX" or ".Doc" match the cases below.
                string extName = Path.GetExtension(filePath).ToLower();
                // The copy is made for any extension. An unsupported one leaves pdfFilePath empty,
                // so no SWF is made.
                sourceFilePath = FileConvert.CopyTo(filePath);
                //PowerPoint
                if (extName == ".ppt" || extName == ".pptx")
                {
                    pdfFilePath = FileConvert.PPT2PDF(sourceFilePath);
                }
                //Word
                else if (extName == ".doc" || extName == ".docx")
                {
                    pdfFilePath = FileConvert.Word2PDF(sourceFilePath);
                }
                else if (extName == ".pdf")
                {
                    // A PDF needs no conversion, so the copy itself goes to the SWF step.
                    pdfFilePath = sourceFilePath;
                }

                //3.将PDF转换为*.swf文件
                if (!string.IsNullOrEmpty(pdfFilePath))   //如果转换成功，则返回Flash地址。
                {
                    swfPath = FileConvert.PDF2SWF(pdfFilePath);
                }
            }
            // Empty when filePath is null or empty, the extension is unsupported, or the PDF step
            // yields an empty path.
            return swfPath;
        }
        /// <summary>
        /// 加载课件。
        /// </summary>
        public void LoadHandout(TabControl tab, string filePath, string tabPageName)
        {
            WebBrowser web = new WebBrowser();
            TabPage tabPage = new TabPage("  " + tabPageName + "  ");
            TabPage whiteBroadTabPage = tab.TabPages[0];
            // Handout tabs are tagged Board; the first tab is tagged WhiteBoard when the
            // whiteboard is loaded.
            tabPage.Tag = (int)TabPageType.Board;

            // A millisecond timestamp gives each handout page its own file name.
            string htmlFileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".htm";
            try
            {
                // Every "{0}" in the template becomes filePath. A page that can't be written opens
                // no tab.
                File.WriteAllText(Application.StartupPath + "\\web\\WareBoard\\" + htmlFileName, Properties.Resources.HTMLHandout.Replace("{0}", filePath));
                // The written page's full path is added to Utility.UsedFileList.
                Utility.Utility.UsedFileList.Add(Application.StartupPath + "\\web\\WareBoard\\" + htmlFileName);
            }
            catch
            {
                FrmAlert.Show("讲义加载失败！");
                return;
            }

            // The page written to web\WareBoard under the startup folder is loaded over HTTP from
            // the loopback address on port 18942 under /WareBoard/.
            web.Navigate("http://127.0.0.1:18942/WareBoard/" + htmlFileName);
            web.Dock = DockStyle.Fill;
            web.ScrollBarsEnabled = false;
            tabPage.Controls.Add(web);

            // The tab's Name is the plain title without the padding spaces, so
            // SelectTab(tabPageName) below finds this page.
            tabPage.Name = tabPageName;
            tabPage.ToolTipText = tabPageName;
             
            tab.Controls.Add(tabPage);
            tab.SelectTab(tabPageName);
        }
        /// <summary>
        /// 加载白板。
        /// </summary>
        /// <param name="web">浏览器控件。</param>
        bool LoadWhiteBoard(WebBrowser web)
        {
            web.Navigate("http://127.0.0.1:18942/WhiteBoard/index.html");
            return true;
        }
        /// <summary>
        /// 加载白板。
        /// </summary>
        public void LoadWhiteBoard(TabControl tab)
        {
            // The first tab page is used as the whiteboard, so the TabControl must already have at
            // least one page.
            TabPage tabPage = tab.TabPages[0];
            WebBrowser web = new WebBrowser();
            web.ScrollBarsEnabled = false;
            // The browser is sized to the page once, with no Dock setting, so it does not follow
            // later resizes of the page.
            web.Width = tabPage.Width;
            web.Height = tabPage.Height;
            LoadWhiteBoard(web);
            tabPage.Tag = (int)TabPageType.WhiteBoard;
            tabPage.Controls.Add(web);
        }
        #endregion

        /// <summary>
        /// Delegate types for the Invoke calls in the constructor's event handlers.
        /// </summary>
        private delegate void LoadStateImageInvoke(VideoRecordFFMPEG.RecordStates status);
        private delegate void ControlInvoke();
    }
}
