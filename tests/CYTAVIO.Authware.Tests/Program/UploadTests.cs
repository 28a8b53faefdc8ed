using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using UploadWareDetail = CYTAVIO.Authware.DataModel.UploadWare.UploadWareDetail;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 课程网站的 FTP 替身（Debian 的 pyftpdlib，写入一个临时目录），以及上传路径指向它的 stubs/server（SiteStandIn）。
    /// </summary>
    public sealed class FtpStandIn : IDisposable
    {
        public readonly string FtpFolder = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        readonly Process ftp;
        readonly SiteStandIn site;

        public FtpStandIn()
        {
            Directory.CreateDirectory(FtpFolder);
            int port = SiteStandIn.FreePort();
            ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d \"" + FtpFolder + "\" -u teacher -P secret")
                { UseShellExecute = false, RedirectStandardError = true });
            ftp.BeginErrorReadLine();
            // 等 FTP 服务开始监听，再启动网站替身（它从环境变量取上传路径）。
            for (int i = 0; i < 50; i++)
            {
                try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); break; }
                catch (System.Net.Sockets.SocketException) { System.Threading.Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("STUB_FTP_ROOT", "ftp://teacher:secret@127.0.0.1:" + port + "/");
            site = new SiteStandIn();
        }

        public void Dispose()
        {
            site.Dispose();
            ftp.Kill();
            Directory.Delete(FtpFolder, true);
        }
    }

    /// <summary>
    /// 发布课程：ControllerUpload 与真实的 FrmUpload（在 Xvfb 下），从发布的数据库的新副本开始。
    /// </summary>
    [Collection("database")]
    public class UploadTests : IClassFixture<FtpStandIn>
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        readonly FtpStandIn standIns;

        public UploadTests(FtpStandIn standIns)
        {
            this.standIns = standIns;
            Directory.CreateDirectory(Path.Combine(Bin, "db"));
            File.Copy(Path.Combine(Bin, "shipped", "database.db"), Path.Combine(Bin, "db", "database.db"), true);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        [Fact]
        public void Step1_RefusesEmptyNameNoCategoryAndPaidWithoutPrice_ThenGoesToStep2()
        {
            ControllerUpload controller = new ControllerUpload(new FrmUpload());
            FrmUpload form = controller.Form;
            form.UploadStep = UploadStep.Step1;
            UploadStep afterChecks = UploadStep.Step1;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (!(f is FrmUpload))
                {
                    f.Close();
                    return;
                }
                // 在消息循环里点击，每次弹出的提示才能由 Dialogs 的计时器关闭。
                f.BeginInvoke(new MethodInvoker(() =>
                {
                    Dialogs.Click(f, "PBNext");
                    Find<TextBox>(f, "tbName").Text = "英语入门";
                    Dialogs.Click(f, "PBNext");
                    Find<ComboBox>(f, "cbRootClass").SelectedIndex = 1;   // 外语
                    Dialogs.Click(f, "PBNext");
                    Find<ComboBox>(f, "cbChildClass").SelectedIndex = 0;  // 英语
                    Find<RadioButton>(f, "rbFee").Checked = true;
                    Dialogs.Click(f, "PBNext");
                    Find<TextBox>(f, "tbPrice").Text = "9.5";
                    Dialogs.Click(f, "PBNext");
                    afterChecks = form.UploadStep;
                    f.Close();
                }));
            }))
            {
                form.ShowDialog();
                string[] alerts = { "请输入课程名称", "请选择课程分类", "请选择课程分类", "请输入课程价格" };
                Assert.Equal(alerts.Length + 1, dialogs.Seen.Count);
                for (int i = 0; i < alerts.Length; i++)
                    Assert.Matches("^FrmAlert: .*" + alerts[i], dialogs.Seen[i + 1]);
            }
            Assert.Equal(UploadStep.Step2, afterChecks);
            Assert.Equal("英语入门", controller.Model.Name);
            Assert.Equal(201, controller.Model.ClassID);
            Assert.Equal(9.5m, controller.Model.Price);
            Assert.False(controller.Model.IsFee);
            form.Dispose();
        }

        [Fact]
        public void Publish_NewCourse_SendsEveryFileOverFtpAndRegistersTheCourse()
        {
            // 两个已转换的视频：视频、试看片段和8张图片，各为测试写的小文件；选择结果即 FrmSelectCourse 给出的列表。
            string folder = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            List<UploadWareDetail> selected = new List<UploadWareDetail>();
            foreach (string name in new[] { "第一课", "第二课" })
            {
                foreach (string suffix in new[] { ".flv", "_audition.flv" }.Concat(Enumerable.Range(1, 8).Select(i => "_" + i + ".jpeg")))
                    File.WriteAllText(Path.Combine(folder, name + suffix), name + suffix);
                DataModel.LocalVideo video = new DataModel.LocalVideo
                {
                    VideoID = Guid.NewGuid(), VideoName = name, VideoPath = Path.Combine(folder, name + ".flv"), FileName = name + ".flv",
                    SourceFile = name + ".avi", FileSize = 2048, TimeLength = 60, CheckSum = new byte[] { 1 }, VideoType = "I", AddTime = DateTime.Now
                };
                new BusinessRule.LocalVideo().InsertVideoItem(video);
                selected.Add(new UploadWareDetail
                {
                    VideoID = video.VideoID, VideoName = name, VideoPath = video.VideoPath, FileName = video.FileName, FileSize = 2048,
                    TimeLength = 60, CheckSum = video.CheckSum, VideoType = "I", AddTime = video.AddTime, IsDownLoading = 1, IsWatchOnline = 1
                });
            }
            Utility.Utility.UserName = "teacher";
            Utility.Utility.UserID = 1;

            ControllerUpload controller = new ControllerUpload(new FrmUpload());
            controller.Model.Name = "英语入门";
            controller.Model.ClassID = 201;
            controller.Model.ClassIntro = "简介";
            controller.Model.IsFee = true;
            controller.Model.SelectedVideoList = selected;
            FrmUpload form = controller.Form;
            form.UploadStep = UploadStep.Step2;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (f is FrmUpload)
                {
                    // 步骤2的下一步：SaveUploadList，进入步骤3开始上传。
                    f.BeginInvoke(new MethodInvoker(() => Dialogs.Click(f, "PBNext")));
                    return;
                }
                if (f is FrmConfirm)
                {
                    f.DialogResult = DialogResult.OK;   // 上传中关闭时的确认
                    return;
                }
                // 发布成功后点完成关闭窗体；其他提示（失败）后关闭窗体，由断言报告。
                bool published = Dialogs.TextOf(f).Contains("发布成功");
                f.Close();
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    if (published) Dialogs.Click(form, "PBNext"); else form.Close();
                }));
            }))
            {
                form.ShowDialog();
                Assert.Matches("^FrmAlert: .*发布成功", dialogs.Seen.Last());
            }
            form.Dispose();

            // 每个视频10个文件，远程名以 SaveUploadList 取得的文件名开头。
            foreach (UploadWareDetail v in selected)
                Assert.Equal(10, Directory.GetFiles(standIns.FtpFolder, v.RemoteFileName + "*", SearchOption.AllDirectories).Length);
            DataModel.UploadWare ware = new BusinessRule.UploadWare().GetUploadList().Single(w => w.WareID == controller.Model.WareID);
            Assert.Equal(1, ware.UploadStatus);
            Assert.True(ware.RemoteWareID > 0);
            Assert.Empty(ware.FileList);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ContinueUpload_FromTheMainWindow_SendsTheFilesAndPublishes_ThenIsRefused()
        {
            // 一门未完成的课程，如 SaveUploadList 所存：一个已转换的视频（视频、试看片段和8张图片），状态0。
            string folder = Path.Combine(Path.GetTempPath(), "continue-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string suffix in new[] { ".flv", "_audition.flv" }.Concat(Enumerable.Range(1, 8).Select(i => "_" + i + ".jpeg")))
                File.WriteAllText(Path.Combine(folder, "第一课" + suffix), suffix);
            DataModel.LocalVideo video = new DataModel.LocalVideo
            {
                VideoID = Guid.NewGuid(), VideoName = "第一课", VideoPath = Path.Combine(folder, "第一课.flv"), FileName = "第一课.flv",
                SourceFile = "第一课.avi", FileSize = 2048, TimeLength = 60, CheckSum = new byte[] { 1 }, VideoType = "I", AddTime = DateTime.Now
            };
            new BusinessRule.LocalVideo().InsertVideoItem(video);
            string remote = Guid.NewGuid().ToString("N");
            new BusinessRule.UploadWare().InsertUploadWareItem(new DataModel.UploadWare
            {
                WareID = Guid.NewGuid(), WareName = "数学", WareSortID = 201, WareIntroText = "简介", UserName = "teacher",
                FileList = new List<UploadWareDetail> { new UploadWareDetail { VideoID = video.VideoID, RemoteFileName = remote, IsDownLoading = 1, IsWatchOnline = 1 } }
            });
            Utility.Utility.UserName = "teacher";
            Utility.Utility.UserID = 1;

            ControllerMain controller = new ControllerMain(new FrmMain());
            Assert.NotEqual(IntPtr.Zero, controller.form.Handle);
            controller.ShowUploadList();
            ListView uploads = Find<ListView>(controller.form, "lvUpload");
            Assert.NotEqual(IntPtr.Zero, uploads.Handle);
            uploads.Items[0].Selected = true;
            int uploadWindows = 0;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // 已发布的课程再打开上传窗体时关掉它，断言报告。
                if (f is FrmUpload)
                {
                    if (++uploadWindows > 1) f.BeginInvoke(new MethodInvoker(f.Close));
                    return;
                }
                f.Close();
                // 发布成功后点完成关闭上传窗体。
                FrmUpload upload = Application.OpenForms.OfType<FrmUpload>().FirstOrDefault();
                if (upload != null) upload.BeginInvoke(new MethodInvoker(() => Dialogs.Click(upload, "PBNext")));
            }))
            {
                Dialogs.Click(controller.form, "PBContinueUpload");
                Assert.Equal("已发布", uploads.Items[0].SubItems[3].Text);
                uploads.Items[0].Selected = true;
                Dialogs.Click(controller.form, "PBContinueUpload");
                string[] alerts = dialogs.Seen.Where(t => t.StartsWith("FrmAlert")).ToArray();
                Assert.Equal(2, alerts.Length);
                Assert.Contains("发布成功", alerts[0]);
                Assert.Contains("课程已经发布", alerts[1]);
            }
            controller.form.Dispose();
            Assert.Equal(10, Directory.GetFiles(standIns.FtpFolder, remote + "*", SearchOption.AllDirectories).Length);
            Assert.Equal(1, new BusinessRule.UploadWare().GetUploadList().Single().UploadStatus);
            Directory.Delete(folder, true);
        }
    }
}
