/*
 * Records a lesson through the whole chain of modal forms that ShowClassRecord opens and answers
 * each form by its type. The clicks in the record window are posted with BeginInvoke, and Wait
 * runs messages for 1.5 seconds between begin and end. The save parameter picks OK or Cancel in
 * the confirm form. The test then checks the return value, the order of the forms, the library
 * rows and the files on disk.
 */
using System;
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
    /// 录课：ControllerMain.ShowClassRecord 带一个真实的 FrmMain，从新建录课到处理进我的课程，
    /// 各窗体由 Dialogs 回答。
    /// </summary>
    [Collection("database")]
    public class RecordFlowTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, used as the save path and deleted in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid().ToString("N"));
        readonly ControllerMain controller = new ControllerMain(new FrmMain());

        public RecordFlowTests()
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            Directory.CreateDirectory(db);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shipped", "database.db"), Path.Combine(db, "database.db"), true);
            Directory.CreateDirectory(dir);
            // The record button is on the shown main window, whose Load hides the other pages.
            controller.form.Show();
        }

        public void Dispose()
        {
            controller.form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Runs the window thread's messages for a while, as the user waits.</summary>
        static void Wait(int ms)
        {
            // Waits by the clock rather than on a condition, running messages so that timers and
            // the countdown can fire.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RecordALesson_SavedIntoTheLibrary_OrDiscarded(bool save)
        {
            // Taken from the confirm form, so the discard case can later check that the file and
            // its folder are gone.
            string recorded = null;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (f is FrmClassRecordAdd add)
                {
                    f.Controls.Find("tbClassName", true)[0].Text = "第一课";
                    // The save path ends with a backslash.
                    add.Model.SavePath = dir + "\\";
                    Dialogs.Click(f, "PBOK");
                }
                else if (f is FrmClassRecord)
                {
                    // Out of the timer's tick, so the timer can answer the countdown and the dialogs after the window.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        Dialogs.Click(f, "PBBeginRecord");
                        // Records for about 1.5 seconds of running messages before ending.
                        Wait(1500);
                        Dialogs.Click(f, "PBEndRecord");
                    }));
                }
                else if (f is FrmRecordConfirm confirm)
                {
                    recorded = confirm.VideoPath;
                    // The recording must already be on disk when the confirm form opens.
                    Assert.True(File.Exists(recorded), recorded);
                    Dialogs.Click(f, save ? "PBOK" : "PBCancel");
                }
                else if (f is FrmContinueRecordConfirm)
                {
                    // PBPublish in the continue-record question ends the flow after saving.
                    Dialogs.Click(f, "PBPublish");
                }
            }))
            {
                int result = controller.ShowClassRecord();
                // ShowClassRecord returns 1 when the lesson was saved and 0 when it was discarded.
                Assert.Equal(save ? 1 : 0, result);
                // Saving adds the processing form and the continue-record question after the
                // confirm form.
                Assert.Equal(save ? new[] { "FrmClassRecordAdd", "FrmClassRecord", "FrmCountDown", "FrmRecordConfirm", "FrmProcess", "FrmContinueRecordConfirm" }
                    : new[] { "FrmClassRecordAdd", "FrmClassRecord", "FrmCountDown", "FrmRecordConfirm" },
                    dialogs.Seen.Select(s => s.Split(':')[0]));
            }
            // The main window must be shown again once the flow returns.
            Assert.True(controller.form.Visible);
            var videos = new LocalVideo().GetVideoList();
            if (save)
            {
                DataModel.LocalVideo video = videos.Single();
                // A saved recording is stored with type "R" and the name typed into the add form.
                Assert.Equal(new[] { "第一课", "R" }, new[] { video.VideoName, video.VideoType });
                Assert.True(File.Exists(video.VideoPath), video.VideoPath);
                // The video file must lie under the chosen save folder.
                Assert.StartsWith(dir, video.VideoPath);
            }
            else
            {
                // Discarding leaves no row in the library.
                Assert.Empty(videos);
                Assert.False(File.Exists(recorded));
                // Both the file and its folder are removed.
                Assert.False(Directory.Exists(Path.GetDirectoryName(recorded)));
            }
        }
    }
}
