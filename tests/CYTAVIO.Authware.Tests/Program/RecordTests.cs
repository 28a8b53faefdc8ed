using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.ViewModel;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// Recording a lesson in a real FrmClassRecord through ControllerClassRecord, as ControllerMain.ShowClassRecord opens it.
    /// </summary>
    public class RecordTests
    {
        /// <summary>Runs the window thread's messages for a while, as the user waits.</summary>
        private static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static ControllerClassRecord Open(string handout)
        {
            var record = new ControllerClassRecord(new FrmClassRecord());
            // BeginRecordClass adds its own folder to SavePath, which must end with a backslash (MONO_IOMAP maps it).
            record.Model = new ViewClassRecordAdd { SavePath = Path.GetTempPath() + Guid.NewGuid().ToString("N") + "\\", HandoutFileName = handout };
            return record;
        }

        [Fact]
        public void RecordsALessonWithPauseAndContinue()
        {
            ControllerClassRecord record = Open(null);
            using (var dialogs = new Dialogs(form => form.DialogResult = DialogResult.OK))
            {
                FrmClassRecord form = record.Form;
                form.Show();
                Dialogs.Click(form, "PBBeginRecord");
                Wait(2000);
                Assert.True(form.Controls.Find("PBPauseRecord", true)[0].Enabled);
                Dialogs.Click(form, "PBPauseRecord");
                Wait(500);
                Dialogs.Click(form, "PBPauseRecord");
                Wait(1500);
                Dialogs.Click(form, "PBEndRecord");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.StartsWith("FrmCountDown", dialogs.Seen.Single());
                form.Dispose();
            }
            Assert.True(File.Exists(record.Model.RecordVideoFilePath), record.Model.RecordVideoFilePath);
        }

        [Fact]
        public void RecordErrorAfterTheWindowIsClosedIsDropped()
        {
            ControllerClassRecord record = Open(null);
            record.Form.Show();
            record.Form.Dispose();
            Directory.CreateDirectory(record.Model.SavePath);
            record.VideoRecorder.SavePath = record.Model.SavePath;
            record.VideoRecorder.AudioDevice = "USB 麦克风";
            ManualResetEventSlim failed = new ManualResetEventSlim();
            record.VideoRecorder.RecordError += m => failed.Set();
            record.VideoRecorder.BeginRecord();
            Assert.True(failed.Wait(10000));
        }

        [Fact]
        public void HandoutFromWordNeedsOfficeAndPdfOpensATab()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string doc = Path.Combine(dir, "lesson.docx"), pdf = Path.Combine(dir, "handout.pdf");
            File.WriteAllText(doc, "no office here");
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");

            // The handout pages go into web\WareBoard of the program folder, here the test runner's.
            string web = Path.Combine(Application.StartupPath, "web");
            bool madeWeb = !Directory.Exists(web);
            Directory.CreateDirectory(Path.Combine(web, "WareBoard"));
            try
            {
                using (var dialogs = new Dialogs(form => form.DialogResult = DialogResult.OK))
                {
                    // The window opens Model.HandoutFileName on load, as after FrmClassRecordAdd.
                    ControllerClassRecord word = Open(doc);
                    word.Form.Show();
                    TabControl tab = (TabControl)word.Form.Controls.Find("tabBoard", true)[0];
                    Assert.Single(tab.TabPages);
                    Assert.Contains("讲义转换失败", dialogs.Seen.Single());
                    word.Form.Dispose();

                    ControllerClassRecord record = Open(pdf);
                    record.Form.Show();
                    tab = (TabControl)record.Form.Controls.Find("tabBoard", true)[0];
                    Assert.Equal(2, tab.TabPages.Count);
                    Assert.Equal((int)TabPageType.Board, tab.SelectedTab.Tag);
                    Assert.Equal("handout", tab.SelectedTab.Name);
                    Assert.Single(dialogs.Seen);
                    // The handout page that the tab shows is written into web\WareBoard.
                    Assert.Contains(".swf\"", File.ReadAllText(Directory.GetFiles(Path.Combine(web, "WareBoard"), "*.htm").Single()));
                    record.Form.Dispose();
                }
            }
            finally
            {
                if (madeWeb) Directory.Delete(web, true);
            }
        }
    }
}
