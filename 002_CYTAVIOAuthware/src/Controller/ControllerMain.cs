/*
 * Drives the main window's actions by opening modal dialogs and calling business-rule objects,
 * then pushing the resulting lists or task IDs back to the FrmMain it was built with. The upload,
 * record, import, edit and update flows each build a fresh form, show it with ShowDialog and
 * dispose it once the dialog returns. Video conversion is the one long-running path.
 * StartVideoConvert keeps its provider in a field so StopConvert can reach it. The provider's
 * events update a progress bar and store the converted file as a local video record.
 */
namespace CYTAVIO.Authware.Controller
{
    using CYTAVIO.Authware;
    using CYTAVIO.Authware.BusinessRule;
    using CYTAVIO.Authware.DataModel;
    using CYTAVIO.Authware.Utility;
    using CYTAVIO.Authware.VideoRecord;
    using CYTAVIO.Authware.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    public class ControllerMain
    {
        /// <summary>
        /// Holds the provider of the conversion that is currently running. StartVideoConvert sets
        /// it and StopConvert clears it, so only the most recently started conversion can be
        /// stopped.
        /// </summary>
        private VideoConvertProvider videoConvert;

        /// <summary>
        /// The link runs both ways: the controller keeps the form for later list refreshes, and the
        /// form gets this controller to call back on user actions.
        /// </summary>
        public ControllerMain(FrmMain frmMain)
        {
            this.form = frmMain;
            frmMain.Controller = this;
        }

        /// <summary>
        /// Opens the upload wizard at step two for the given item; the ShowUpload overloads open
        /// the same wizard at step three, or at step one when no item is given.
        /// </summary>
        public void AddVideoToUpload(DataModel.UploadWare item)
        {
            ControllerUpload upload = new ControllerUpload(new FrmUpload(), item);
            upload.Form.UploadStep = UploadStep.Step2;
            upload.Form.ShowDialog();
            upload.Form.Dispose();
        }

        public void DeleteConvertTask(Guid taskid)
        {
            VideoConvert convert = new VideoConvert();
            convert.DeleteTask(taskid);
        }

        public void DeleteLocalVideo(DataModel.LocalVideo item, bool IsDeleteFile)
        {
            // When IsDeleteFile is false, only the stored record is removed below and the files
            // stay on disk.
            if (IsDeleteFile)
            {
                string directoryName = Path.GetDirectoryName(item.VideoPath);
                if (Directory.Exists(directoryName))
                {
                    // The wildcard catches the video and every file whose name starts with the
                    // same stem. For example, "abc.mp4" gives "abc*.*", which matches abc.mp4,
                    // abc.png and also abcd.txt.
                    string searchPattern = Path.GetFileNameWithoutExtension(item.VideoPath) + "*.*";
                    string[] files = Directory.GetFiles(directoryName, searchPattern);
                    foreach (string str3 in files)
                    {
                        // Each delete failure is swallowed, so one locked file does not stop the
                        // rest of the files or the record removal below.
                        try
                        {
                            File.Delete(str3);
                        }
                        catch
                        {
                        }
                    }
                    // Pending window messages are processed before the folder is checked, and the
                    // folder is removed only when nothing is left in it.
                    Application.DoEvents();
                    if (Directory.GetFiles(directoryName).Length == 0)
                    {
                        try
                        {
                            Directory.Delete(directoryName);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            BusinessRule.LocalVideo video = new BusinessRule.LocalVideo();
            video.DeleteVideoItem(item.VideoID);
        }

        public void DeleteUpload(Guid WareID)
        {
            BusinessRule.UploadWare ware = new BusinessRule.UploadWare();
            ware.DeleteUploadWareItem(WareID);
        }

        public FrmMain form { get; private set; }

        /// <summary>
        /// Returns -1 when the setup dialog, the recording window or the processing dialog is not
        /// confirmed. Returns 0 when the user discards the recording or declines to continue, 1
        /// when the final confirmation returns OK, and 2 when it returns Yes. One
        /// ViewClassRecordAdd instance flows through the setup dialog, the recording controller and
        /// the processing form, so paths filled in by one step are read by the next.
        /// </summary>
        public int ShowClassRecord()
        {
            int result = -1;
            FrmClassRecordAdd add = new FrmClassRecordAdd();
            ViewClassRecordAdd model = new ViewClassRecordAdd();
            add.Model = model;
            if (add.ShowDialog() != DialogResult.Cancel)
            {
                add.Dispose();
                GC.Collect();
                ControllerClassRecord record = new ControllerClassRecord(new FrmClassRecord());
                record.Model = model;
                // The main window is hidden and taken off the taskbar while recording, and it is
                // restored on both the OK branch and the cancel branch.
                this.form.Visible = false;
                this.form.ShowInTaskbar = false;
                if (record.Form.ShowDialog() == DialogResult.OK)
                {
                    record.Form.Dispose();
                    this.form.Visible = true;
                    this.form.ShowInTaskbar = true;
                    GC.Collect();
                    FrmRecordConfirm confirm = new FrmRecordConfirm();
                    confirm.VideoPath = add.Model.RecordVideoFilePath;
                    if (confirm.ShowDialog() == DialogResult.Cancel)
                    {
                        confirm.Dispose();
                        try
                        {
                            // On the discard path, the recorded file and then the whole save
                            // folder are removed, failures are ignored, and 0 is returned at once.
                            File.Delete(add.Model.RecordVideoFilePath);
                        }
                        catch
                        {
                        }
                        try
                        {
                            Directory.Delete(add.Model.SavePath, true);
                        }
                        catch
                        {
                        }
                        return 0;
                    }
                    else
                    {
                        confirm.Dispose();
                        // Processes the kept recording. The user is asked whether to continue only
                        // when processing ends with OK; otherwise result stays -1.
                        FrmProcess process = new FrmProcess();
                        process.Model = add.Model;
                        if (process.ShowDialog() == DialogResult.OK)
                        {
                            FrmContinueRecordConfirm confirm2 = new FrmContinueRecordConfirm();
                            confirm2.VideoPath = process.Model.RecordVideoFilePath;
                            DialogResult continueResult = confirm2.ShowDialog();
                            if (continueResult == DialogResult.Yes)
                            {
                                result = 2;
                            }
                            else if (continueResult == DialogResult.OK)
                            {
                                result = 1;
                            }
                            else
                            {
                                result = 0;
                            }
                            confirm2.Dispose();
                        }
                        process.Dispose();
                    }
                }
                else
                {
                    record.Form.Dispose();
                    GC.Collect();
                    this.form.Visible = true;
                    this.form.ShowInTaskbar = true;
                }
                GC.Collect();
            }
            else
            {
                add.Dispose();
            }
            return result;
        }

        public void ShowImportVideo()
        {
            FrmVideoConvertAdd add = new FrmVideoConvertAdd();
            ViewVideoConvertAdd model = new ViewVideoConvertAdd();
            model.SourceFile = "";
            model.TargetPath = Utility.GetDefaultFilePath();
            add.Model = model;
            if (add.ShowDialog() == DialogResult.OK)
            {
                VideoConvert convert = new VideoConvert();
                // The target name ends with the current local time down to milliseconds, as 17
                // digits. Two imports into the same default folder therefore get distinct targets
                // unless they start within the same millisecond.
                Guid taskID = convert.AddTask(model.SourceFile, model.TargetPath + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                this.form.AddIntoTaskList(taskID, model.SourceFile);
            }
            add.Dispose();
        }

        public void ShowLocalVideoList()
        {
            BusinessRule.LocalVideo video = new BusinessRule.LocalVideo();
            List<DataModel.LocalVideo> videoList = video.GetVideoList();
            this.form.ShowLocalVideoList(videoList);
        }

        public void ShowModifyInfo(DataModel.UploadWare item)
        {
            FrmEditUpload upload = new FrmEditUpload(item.RemoteWareID);
            upload.ShowDialog();
            upload.Dispose();
        }

        public void ShowUpdate(bool AlwaysShowForm)
        {
            ControllerUpdate controller = new ControllerUpdate(new FrmUpdate());
            controller.CheckUpdate();
            // CheckUpdate always runs first so the model is filled. When AlwaysShowForm is true,
            // the short-circuit skips the confirmation prompt. Otherwise the form opens only when
            // an update is needed and the user confirms, and it is disposed in every case.
            if (AlwaysShowForm || ((controller.Model.IsNeedUpdate && (FrmConfirm.Show("发现了新的软件更新，是否要更新?") == DialogResult.OK))))
            {
                controller.Form.ShowDialog();
            }
            controller.Form.Dispose();
        }

        public void ShowUpload(DataModel.UploadWare item)
        {
            ControllerUpload upload = new ControllerUpload(new FrmUpload(), item);
            upload.Form.UploadStep = UploadStep.Step3;
            upload.Form.ShowDialog();
            upload.Form.Dispose();
        }

        public void ShowUpload()
        {
            ControllerUpload upload = new ControllerUpload(new FrmUpload());
            upload.Form.UploadStep = UploadStep.Step1;
            upload.Form.ShowDialog();
            upload.Form.Dispose();
        }

        public void ShowUploadList()
        {
            Application.DoEvents();
            BusinessRule.UploadWare ware = new BusinessRule.UploadWare();
            List<DataModel.UploadWare> uploadList = ware.GetUploadList();
            this.form.ShowUploadList(uploadList);
        }

        public void ShowVideoConvertTaskList()
        {
            VideoConvert convert = new VideoConvert();
            List<VideoConvertTask> unFinishedTask = convert.GetUnFinishedTask();
            this.form.ShowTaskList(unFinishedTask);
        }

        /// <summary>
        /// Marks the task as started, writes the watermark image to a temporary PNG, wires the
        /// provider's events and then starts the conversion. CompleteAction and ErrorAction are
        /// always called with 0, so callers learn only which of the two happened.
        /// </summary>
        public void StartVideoConvert(Guid TaskID, ProgressBar bar, Action<int> CompleteAction, Action<int> ErrorAction)
        {
            VideoConvert convert = new VideoConvert();
            VideoConvertTask task = convert.GetTask(TaskID);
            convert.StartTask(TaskID);
            // Exporting the watermark is best effort: if writing fails, the same path is still
            // passed to the provider.
            string str = Application.StartupPath + @"\tmpFile\tmp.png";
            try
            {
                FileStream stream = new FileStream(str, FileMode.Create);
                Properties.Resources.WaterMark.Save(stream, ImageFormat.Png);
                stream.Close();
                stream.Dispose();
            }
            catch
            {
            }
            // Stored in the field rather than in a local variable, so StopConvert and the event
            // handlers below see the same instance.
            this.videoConvert = new VideoConvertProvider();
            this.videoConvert.SourceFile = task.SourceFile;
            this.videoConvert.TargetPath = task.TargetPath;
            this.videoConvert.WaterMarkFilePath = str;
            this.videoConvert.ConvertCompleted += new ConvertCompletedEventHandler((o, e) =>
            {
                // The task is ended before the output check, so it counts as finished even when no
                // target file exists. A local video record is added only when the file exists, but
                // CompleteAction runs either way.
                convert.EndTask(TaskID);
                if (File.Exists(this.videoConvert.TargetFile))
                {
                    DataModel.LocalVideo item = new DataModel.LocalVideo();
                    item.AddTime = DateTime.Now;
                    // Checksum, size and duration come from the finished target file. The display
                    // name comes from the source file's stem, and the record is tagged with type
                    // "I".
                    item.CheckSum = MD5.ComputeFile(this.videoConvert.TargetFile);
                    item.FileName = Path.GetFileName(this.videoConvert.TargetFile);
                    FileInfo info = new FileInfo(this.videoConvert.TargetFile);
                    if (info != null)
                    {
                        item.FileSize = info.Length;
                    }
                    item.TimeLength = Convert.ToInt32(this.videoConvert.VideoTimeLenth);
                    item.VideoID = Guid.NewGuid();
                    item.VideoName = Path.GetFileNameWithoutExtension(task.SourceFile);
                    item.VideoPath = this.videoConvert.TargetFile;
                    item.VideoType = "I";
                    item.SourceFile = this.videoConvert.SourceFile;
                    BusinessRule.LocalVideo video = new BusinessRule.LocalVideo();
                    video.InsertVideoItem(item);
                }
                CompleteAction(0);
            });
            this.videoConvert.ConvertError += new ConvertErrorEventHandler((o, e) =>
            {
                ErrorAction(0);
            });
            this.videoConvert.Converting += new ConvertingEventHandler((o, e) =>
            {
                // Progress events can arrive off the UI thread, so updates go through Invoke when
                // the bar requires it; both branches do the same work.
                if (bar.InvokeRequired)
                {
                    ControlInvoke method = () =>
                    {
                        // Maximum is set before Value, and Value is capped at TotalProgress,
                        // because ProgressBar rejects a Value above Maximum. For example, current
                        // 105 of total 100 shows 100.
                        bar.Maximum = e.TotalProgress;
                        if (e.CureentProgress < e.TotalProgress)
                        {
                            bar.Value = e.CureentProgress;
                        }
                        else
                        {
                            bar.Value = e.TotalProgress;
                        }
                    };
                    bar.Invoke(method);
                }
                else
                {
                    bar.Maximum = e.TotalProgress;
                    if (e.CureentProgress < e.TotalProgress)
                    {
                        bar.Value = e.CureentProgress;
                    }
                    else
                    {
                        bar.Value = e.TotalProgress;
                    }
                }
            });
            this.videoConvert.ExecuteConvert();
        }

        public void StopConvert()
        {
            // Clearing the field makes a second call do nothing.
            if (this.videoConvert != null)
            {
                this.videoConvert.StopConvert();
                this.videoConvert = null;
            }
        }

        /// <summary>
        /// A parameterless delegate type that lets the lambda above be passed to Control.Invoke,
        /// which takes a Delegate.
        /// </summary>
        private delegate void ControlInvoke();
    }
}
