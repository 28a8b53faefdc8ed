using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.NetworkProxy.WebServer;
using CYTAVIO.Authware.Utility;
using WebProxy = CYTAVIO.Authware.NetworkProxy.WebProxy;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 启动 stubs/server（课程网站和更新服务器的替身），并像 http_proxy 那样把程序的 HTTP 请求都发给它。
    /// 程序目录是 Application.StartupPath，在测试运行器下是运行器的目录：没有 web 目录时放入发布的白板页，结束时删除。
    /// </summary>
    public sealed class SiteStandIn : IDisposable
    {
        readonly Process server;
        readonly IWebProxy before = WebRequest.DefaultWebProxy;
        readonly string web = Path.Combine(Application.StartupPath, "web");
        readonly bool madeWeb;

        public SiteStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "server")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            int port = FreePort();
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "server", "server.py") + "\" " + port)
                { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + port, true);
            madeWeb = !Directory.Exists(web);
            if (madeWeb)
            {
                Directory.CreateDirectory(Path.Combine(web, "WhiteBoard"));
                File.Copy(SupportTests.ShippedPage, Path.Combine(web, "WhiteBoard", "index.html"));
            }
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Kill();
            WebRequest.DefaultWebProxy = before;
            if (madeWeb) Directory.Delete(web, true);
        }
    }

    /// <summary>
    /// 设置文件、本机网页服务、软件更新、登录和课程网站接口。
    /// </summary>
    public class SupportTests : IClassFixture<SiteStandIn>
    {
        static readonly string StartupPath = Application.StartupPath;
        internal static readonly string ShippedPage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "WhiteBoard", "index.html");

        [Fact]
        public void SettingsFileKeepsTheSaveFolder()
        {
            File.Delete(Utility.Utility.ConfigFilePath);
            Assert.EndsWith("\\", Utility.Utility.GetDefaultFilePath());
            IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.SaveFilePathConfigName, @"D:\视频\");
            IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName, "麦克风");
            IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.SaveFilePathConfigName, @"E:\录课\");
            Assert.Equal(@"E:\录课\", Utility.Utility.GetDefaultFilePath());
            Assert.Equal("麦克风", IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName));
            Assert.Equal("", IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoPath));
            File.Delete(Utility.Utility.ConfigFilePath);
        }

        [Fact]
        public void WebServerServesTheWebFolder()
        {
            WebServer.Start();
            try
            {
                using (WebClient client = new WebClient { Proxy = null, Encoding = Encoding.UTF8 })
                {
                    Assert.Equal(File.ReadAllText(ShippedPage),
                        client.DownloadString("http://127.0.0.1:18942/WhiteBoard/index.html"));
                    WebException e = Assert.Throws<WebException>(() => client.DownloadString("http://127.0.0.1:18942/WhiteBoard/none.html"));
                    Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)e.Response).StatusCode);
                }
            }
            finally
            {
                WebServer.Stop();
            }
        }

        static ViewModel.ViewUpdate CheckUpdate(string localVersionXml, ProgressBar updateWith = null)
        {
            File.WriteAllText(Path.Combine(StartupPath, "version.xml"), localVersionXml);
            ControllerUpdate update = new ControllerUpdate(new FrmUpdate());
            update.CheckUpdate();
            if (updateWith != null)
            {
                Assert.True(update.Model.IsNeedUpdate);
                Assert.Equal("发现了新的版本 2.0.0.0，请点击下面的按钮进行更新", update.Model.NotifyInfo);
                update.UpdateForThis(updateWith);
            }
            return update.Model;
        }

        [Fact]
        public void UpdateReplacesOnlyOlderFiles()
        {
            string local = Path.Combine(StartupPath, "version.xml");
            string kept = File.Exists(local) ? File.ReadAllText(local) : null;
            bool hadUpdateFolder = Directory.Exists(Path.Combine(StartupPath, "update"));
            try
            {
                // The server lists readme.txt at 2.0.0.0: a local copy already at 2.0.0.0 needs nothing.
                ViewModel.ViewUpdate model = CheckUpdate("<root><ver>1.0.0.0</ver><files><file filename=\"readme.txt\" ver=\"2.0.0.0\" /></files></root>");
                Assert.False(model.IsNeedUpdate);
                Assert.Equal("您当前使用的版本是最新版本", model.NotifyInfo);

                model = CheckUpdate("<root><ver>1.0.0.0</ver><files><file filename=\"readme.txt\" ver=\"1.0.0.0\" /></files></root>", new ProgressBar());
                Assert.Equal("更新成功", model.NotifyInfo);
                Assert.Equal("录课助手 2.0.0.0", File.ReadAllText(Path.Combine(StartupPath, "readme.txt")).Trim());
                Assert.Contains("<ver>2.0.0.0</ver>", File.ReadAllText(local));

                ControllerUpdate again = new ControllerUpdate(new FrmUpdate());
                again.CheckUpdate();
                Assert.False(again.Model.IsNeedUpdate);
                Assert.Equal("您当前使用的版本是最新版本", again.Model.NotifyInfo);

                IWebProxy site = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + SiteStandIn.FreePort(), true);
                again.CheckUpdate();
                WebRequest.DefaultWebProxy = site;
                Assert.Equal("无法获取新版本", again.Model.NotifyInfo);
            }
            finally
            {
                File.Delete(Path.Combine(StartupPath, "readme.txt"));
                if (kept != null) File.WriteAllText(local, kept); else File.Delete(local);
                if (!hadUpdateFolder) Directory.Delete(Path.Combine(StartupPath, "update"), true);
            }
        }

        [Fact]
        public void SignInTakesOnlyTheRightPassword()
        {
            Assert.True(WebProxy.Login("lecturer", "123456") <= 0);
            Assert.NotEqual("lecturer", Utility.Utility.UserName);
            Assert.Equal(1001, WebProxy.Login("teacher", "123456"));
            Assert.Equal("teacher", Utility.Utility.UserName);
            Assert.Equal(1001, Utility.Utility.UserID);
        }

        [Fact]
        public void SiteStoresAndUpdatesCourses()
        {
            Assert.NotEqual(WebProxy.GetFileName(), WebProxy.GetFileName());
            int id = WebProxy.SaveWare("数学第一课", 0m, 201, "简介", 1001, "a_1.jpg", "a_audition.flv", "第一节.flv|", "a.flv|", "a_1.jpg|", "2.00|", "1|", "1|", "90|");
            Assert.True(id > 0);
            Assert.True(WebProxy.CheckWareExists(id));
            Assert.False(WebProxy.CheckWareExists(id + 1));
            Assert.Equal(id, WebProxy.UpdateWare(id, "数学第二课", 9.5m, 201, "简介", 1001, "a_1.jpg", "a_audition.flv", "第一节.flv|", "a.flv|", "a_1.jpg|", "2.00|", "1|", "1|", "90|"));
            Assert.True(WebProxy.UpdateWare(id + 1, "数学", 0m, 201, "", 1001, "", "", "", "", "", "", "", "", "") <= 0);
        }
    }
}
