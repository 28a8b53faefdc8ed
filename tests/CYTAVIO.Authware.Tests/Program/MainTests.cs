/*
 * Drives the main window's jobs through ControllerMain on the test thread: it clicks the
 * PictureBox buttons with Dialogs.Click and answers the modal forms by type. Import makes a real
 * clip with ffmpeg and passes it through the import dialog. The conversion reports to the window,
 * so tests run messages with WaitFor or DoEvents until the lists change. Dispose stops the
 * converter before disposing the form and removing the temporary folder. LoginTests covers the
 * login button on its own form and resets the static user fields it changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYTAVIO.Authware.BusinessRule;
using CYTAVIO.Authware.Controller;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 主窗体的工作：ControllerMain 带一个真实的 FrmMain（Xvfb 下），数据库是发布的数据库的新副本，
    /// 弹出的窗体由 Dialogs 回答。
    /// </summary>
    [Collection("database")]
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder for clips and output, and Dispose
        /// deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so the controller and its form exist
        /// before the database is copied.
        /// </summary>
        readonly ControllerMain controller = new ControllerMain(new FrmMain());

        public MainTests()
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            Directory.CreateDirectory(db);
            // Copies the same fresh shipped database that DataTests uses.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shipped", "database.db"), Path.Combine(db, "database.db"), true);
            Directory.CreateDirectory(dir);
            // The handle lets the converter's thread reach the window; Load and Shown (update check) stay out.
            Assert.NotEqual(IntPtr.Zero, controller.form.Handle);
        }

        public void Dispose()
        {
            controller.StopConvert();
            controller.form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Find searches nested controls too, and Single fails unless exactly one control has the
        /// name.
        /// </summary>
        ListView List(string name) => (ListView)controller.form.Controls.Find(name, true).Single();

        /// <summary>
        /// Reads Handle first so the list's window exists before a row is selected, then checks
        /// that exactly one row ended up selected.
        /// </summary>
        static void Select(ListView list, int row) { Assert.NotEqual(IntPtr.Zero, list.Handle); list.Items[row].Selected = true; Assert.Equal(1, list.SelectedItems.Count); }

        /// <summary>Runs the window's messages until the condition holds (at most 60 s).</summary>
        static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Runs the pending window messages between polls, so the converter's updates can reach
            // the lists.
            while (!condition() && watch.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // If 60 seconds pass without the condition holding, this assertion fails the test.
            Assert.True(condition());
        }

        /// <summary>Imports a test video of the given length through the import dialog.</summary>
        string Import(int seconds)
        {
            string clip = Path.Combine(dir, "第一课.avi");
            // Writes a 320x240, 25 fps test pattern with a sine tone of the given length. -y
            // overwrites an existing clip, and the call waits until ffmpeg exits.
            Process.Start(new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i testsrc=duration=" + seconds + ":size=320x240:rate=25 -f lavfi -i sine=duration=" + seconds + " -y \"" + clip + "\"")
                { UseShellExecute = false }).WaitForExit();
            // ShowImportVideo opens the add form modally, so the Dialogs timer fills in its model
            // and closes it with OK while that call blocks.
            using (new Dialogs(f =>
            {
                FrmVideoConvertAdd add = (FrmVideoConvertAdd)f;
                add.Model.SourceFile = clip;
                add.Model.TargetPath = dir + "/";
                add.DialogResult = DialogResult.OK;
            }))
            {
                controller.ShowImportVideo();
            }
            return clip;
        }

        [Fact]
        public void ImportAndConvert_ListsTheTaskThenTheVideoWithSizeAndLength()
        {
            // A 3-second clip converts quickly, so WaitFor can see the finished video.
            Import(3);
            ListView tasks = List("lvTask");
            Assert.Equal("第一课.avi", tasks.Items.Cast<ListViewItem>().Single().Text);

            Select(tasks, 0);
            Dialogs.Click(controller.form, "PBStartConvert");
            ListView videos = List("lvVideo");
            // The video row appears only after the conversion ends.
            WaitFor(() => videos.Items.Count == 1);

            Assert.Empty(tasks.Items);
            DataModel.LocalVideo video = new LocalVideo().GetVideoList().Single();
            // Column 1 is skipped. The size text comes from the converted file on disk, and the
            // length text is made from the 3 seconds of the clip.
            Assert.Equal(new[] { "第一课", Utility.Utility.GetFileSizeString(new FileInfo(video.VideoPath).Length), Utility.Utility.GetTimeLengthString(3) },
                videos.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).Where((s, i) => i != 1));
        }

        [Fact]
        public void Convert_CloseAsksWhileRunning_StopKeepsTheTask_DeleteRemovesIt()
        {
            // A 60-second clip keeps the conversion running while the window is closed and
            // stopped.
            Import(60);
            ListView tasks = List("lvTask");
            Select(tasks, 0);
            Dialogs.Click(controller.form, "PBStartConvert");

            // Cancel answers the exit question, so Close must leave the form alive.
            using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.Cancel))
            {
                controller.form.Close();
                Assert.Contains("视频正在转换，确定要退出吗？", dialogs.Seen.Single());
                Assert.False(controller.form.IsDisposed);

                Dialogs.Click(controller.form, "PBStopConvert");
                // Gives the stop time to run, then runs messages to show that no further modal
                // form opened.
                Thread.Sleep(500);
                Application.DoEvents();
                Assert.Single(dialogs.Seen);
            }
            // A stopped task stays in the list, and no video was made from it.
            Assert.Equal(1, tasks.Items.Count);
            Assert.Empty(List("lvVideo").Items);

            Select(tasks, 0);
            Dialogs.Click(controller.form, "PBDeleteTask");
            Assert.Empty(tasks.Items);
            // Deleting removes the task from the list and from the database.
            Assert.Empty(new VideoConvert().GetTaskList());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MyClassDelete_RemovesTheVideo_AndItsFilesWhenTicked(bool deleteFiles)
        {
            // The folder holds the flv and a jpg, so the ticked case can show that the whole
            // folder is removed.
            string folder = Path.Combine(dir, "课程");
            Directory.CreateDirectory(folder);
            string flv = Path.Combine(folder, "第一课.flv");
            File.WriteAllText(flv, "flv");
            File.WriteAllText(Path.Combine(folder, "第一课_1.jpg"), "jpg");
            new LocalVideo().InsertVideoItem(new DataModel.LocalVideo
            {
                VideoID = Guid.NewGuid(), VideoName = "第一课", VideoPath = flv, FileName = "第一课.flv", SourceFile = flv,
                FileSize = 3, TimeLength = 3, CheckSum = new byte[16], VideoType = "I", AddTime = DateTime.Now
            });
            // Loads the inserted row into lvVideo.
            controller.ShowLocalVideoList();
            ListView videos = List("lvVideo");
            Select(videos, 0);

            // Sets cbInfo from the test parameter before confirming with PBOK.
            using (Dialogs dialogs = new Dialogs(f =>
            {
                ((CheckBox)f.Controls.Find("cbInfo", true).Single()).Checked = deleteFiles;
                Dialogs.Click(f, "PBOK");
            }))
            {
                Dialogs.Click(controller.form, "PBDeleteVideo");
                Assert.Contains("同时删除视频文件", dialogs.Seen.Single());
            }
            Assert.Empty(videos.Items);
            Assert.Empty(new LocalVideo().GetVideoList());
            // The folder remains exactly when the box was left unticked.
            Assert.Equal(!deleteFiles, Directory.Exists(folder));
        }

        [Fact]
        public void UnFinishedUpload_ModifyNeedsAPublishedCourse_DeleteRemovesIt()
        {
            // A ware that has not been uploaded yet, so the list shows it as unfinished in column
            // 3.
            new UploadWare().InsertUploadWareItem(new DataModel.UploadWare
            {
                WareID = Guid.NewGuid(), WareName = "数学", WarePrice = 0, WareSortID = 201, WareIntroText = "简介",
                UserName = "teacher", FileList = new System.Collections.Generic.List<DataModel.UploadWare.UploadWareDetail>()
            });
            controller.ShowUploadList();
            ListView uploads = List("lvUpload");
            Assert.Equal("未完成", uploads.Items[0].SubItems[3].Text);
            Select(uploads, 0);

            // Every form opened here is closed with PBOK.
            using (Dialogs dialogs = new Dialogs(f => Dialogs.Click(f, "PBOK")))
            {
                Dialogs.Click(controller.form, "PBModify");
                Dialogs.Click(controller.form, "PBDeleteUpload");
                // Modify on an unpublished course only alerts, while delete asks for confirmation
                // before removing the ware.
                Assert.Equal(new[] { "FrmAlert", "FrmConfirm" }, dialogs.Seen.Select(s => s.Split(':')[0]));
            }
            Assert.Empty(uploads.Items);
            Assert.Empty(new UploadWare().GetUploadList());
        }
    }

    /// <summary>
    /// 登录：FrmMain 的登录按钮打开 FrmLogin，经 stubs/server 登录。
    /// </summary>
    public class LoginTests : IClassFixture<SiteStandIn>
    {
        [Fact]
        public void Login_WrongPasswordIsRefused_ThenTheGoodOneSignsIn()
        {
            // This class is not in the "database" collection; it signs in against the server given
            // by its class fixture.
            using (FrmMain form = new FrmMain())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // Any form other than the login form, such as the alert, is closed with PBOK.
                if (!(f is FrmLogin)) { Dialogs.Click(f, "PBOK"); return; }
                // Out of the timer's tick, so the timer can answer the alert the wrong password opens.
                f.BeginInvoke((MethodInvoker)(() =>
                {
                    // Tries the wrong password first and then the right one in the same login
                    // form.
                    f.Controls.Find("tbUserName", true)[0].Text = "teacher";
                    f.Controls.Find("tbPassword", true)[0].Text = "wrong";
                    Dialogs.Click(f, "PBOK");
                    f.Controls.Find("tbPassword", true)[0].Text = "123456";
                    Dialogs.Click(f, "PBOK");
                }));
            }))
            {
                // Building the controller wires the login button of this form; the instance itself
                // is not kept.
                new ControllerMain(form);
                try
                {
                    // Clearing UserID first means the 1001 checked below can only come from this
                    // login.
                    Utility.Utility.UserID = 0;
                    Dialogs.Click(form, "PBLogin");
                    // Seen[0] is the login form itself, so the alert for the wrong password is
                    // entry 1.
                    Assert.Equal("FrmAlert: 用户名或密码错误", dialogs.Seen[1].Trim());
                    Assert.Equal(1001, Utility.Utility.UserID);
                    Assert.Equal("teacher", form.Controls.Find("lblUserName", true)[0].Text);
                }
                finally
                {
                    // UserID and UserName are static, so they are reset even if an assertion
                    // fails.
                    Utility.Utility.UserID = 0;
                    Utility.Utility.UserName = null;
                }
            }
        }
    }
}
