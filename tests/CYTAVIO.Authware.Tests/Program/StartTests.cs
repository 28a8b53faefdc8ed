using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 程序的启动：Program.Main 如程序运行时一样执行，Flash 的注册表值先移走再放回，Mono 的 MessageBox 由 Dialogs 回答。
    /// </summary>
    [Collection("database")]
    public class StartTests
    {
        const string FlashKey = @"SOFTWARE\Macromedia\FlashPlayerActiveX";
        static readonly Type program = typeof(FrmMain).Assembly.GetType("CYTAVIO.Authware.Program");

        /// <summary>
        /// Runs Main on a thread of its own, as a started program has (its mutex goes with the thread), answers each
        /// message box with Cancel and closes the main window once it shows.
        /// </summary>
        /// <returns>The message boxes' texts, then "FrmMain" if the main window showed.</returns>
        static List<string> RunMain()
        {
            List<string> seen = new List<string>();
            Thread thread = new Thread(() =>
            {
                using (new Dialogs(f =>
                {
                    seen.Add(f.GetType().Name + ": " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.DialogResult = DialogResult.Cancel;
                }))
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 })
                {
                    timer.Tick += (o, e) =>
                    {
                        FrmMain main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                        if (main == null) return;
                        seen.Add("FrmMain");
                        main.Close();
                    };
                    timer.Start();
                    // As the program is started: ExecuteAssembly runs Main and makes the program the entry assembly.
                    AppDomain.CurrentDomain.ExecuteAssembly(typeof(FrmMain).Assembly.Location);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return seen;
        }

        /// <summary>Whether a key of Registry.LocalMachine is there (Mono opens SOFTWARE even when it is not).</summary>
        static bool Exists(string path)
        {
            int i = path.LastIndexOf('\\');
            RegistryKey parent = i < 0 ? Registry.LocalMachine : Registry.LocalMachine.OpenSubKey(path.Substring(0, i));
            return parent != null && parent.GetSubKeyNames().Contains(path.Substring(i + 1), StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void Main_AsksForFlash_RefusesASecondCopyAndAMissingDatabase_OpensTheMainWindowAndDeletesUsedFilesAtExit()
        {
            // The first missing key of the path is removed again afterwards.
            string added = new[] { "SOFTWARE", @"SOFTWARE\Macromedia", FlashKey }.FirstOrDefault(k => !Exists(k));
            RegistryKey key = Registry.LocalMachine.CreateSubKey(FlashKey);
            object version = key.GetValue("Version");
            try
            {
                // Without Flash: the question; Cancel ends the start before the main window.
                key.DeleteValue("Version", false);
                Assert.Equal("MessageBoxForm: 您系统内的Flash版本与本软件存在兼容性问题!\r\n\r\n点击确定将升级您的Flash版本！点击取消将退出本软件。", RunMain().Single());

                // With Flash, while this process holds the program's mutex: a second copy.
                key.SetValue("Version", "11.2.202.235");
                bool created;
                using (Mutex held = new Mutex(true, typeof(FrmMain).Assembly.FullName, out created))
                {
                    Assert.True(created);
                    Assert.Equal("MessageBoxForm: 程序已经在运行了", RunMain().Single());
                    // Both handles closed and released, so the name is free for the next start.
                    program.GetMethod("ReleaseMutex").Invoke(null, null);
                    held.ReleaseMutex();
                }

                // No database file: the message, and no empty database is left in its place.
                string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
                Directory.CreateDirectory(db);
                File.Delete(Path.Combine(db, "database.db"));
                Assert.Equal("MessageBoxForm: 无法打开数据库，请重新安装软件", RunMain().Single());
                Assert.False(File.Exists(Path.Combine(db, "database.db")));

                // A full start: the main window opens; at exit the used files are deleted.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shipped", "database.db"), Path.Combine(db, "database.db"), true);
                string used = Path.GetTempFileName();
                Utility.Utility.UsedFileList.Add(used);
                Assert.Equal("FrmMain", RunMain().Single());
                Assert.False(File.Exists(used));
            }
            finally
            {
                if (version != null) key.SetValue("Version", version);
                else key.DeleteValue("Version", false);
                key.Close();
                if (added != null) Registry.LocalMachine.DeleteSubKeyTree(added);
            }
        }
    }
}
