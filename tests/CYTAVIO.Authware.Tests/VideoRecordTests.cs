/*
 * Runs the recording, conversion, device, handout and registry helpers end to end, with real child
 * processes such as ffmpeg, ffprobe, mkfifo and timeout launched by the tests. xUnit creates a new
 * instance for each test, so each test gets a fresh temp directory from the constructor, and
 * Dispose deletes it recursively. Conversion results arrive through events, so tests block on a
 * ManualResetEventSlim with a timeout and assert that the wait succeeded instead of hanging. Run
 * and Duration wrap process launches so that assertions can compare exit codes and media lengths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYTAVIO.Authware.VideoRecord;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 录制与转换（005）：ffmpeg.exe、pdf2swf.exe 和 DirectShowLib 的替身在测试输出目录里，桌面是 Xvfb。
    /// 每个测试在自己的临时目录里用 ffmpeg 生成输入。
    /// </summary>
    public class VideoRecordTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so parallel test instances get
        /// distinct directory names.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "videorecord-" + Guid.NewGuid().ToString("N"));

        public VideoRecordTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Run starts the program without the shell and drains stderr before WaitForExit. Reading
        /// first keeps a child that fills the redirected pipe from blocking forever. It returns the
        /// exit code, where 0 means success.
        /// </summary>
        static int Run(string program, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static double Duration(string file)
        {
            // With these options, ffprobe prints only the container duration in seconds as a bare
            // number, like "3.000000". InvariantCulture parsing keeps the dot as the decimal
            // separator whatever the machine locale.
            ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
                return double.Parse(p.StandardOutput.ReadToEnd().Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>3 秒的测试视频（画面加音调）。</summary>
        string Clip()
        {
            string clip = Path.Combine(dir, "第一课.avi");
            // Two lavfi sources, a 320x240 test pattern at 25 fps and a sine tone, each 3 s long,
            // are muxed into one AVI. The -y flag overwrites, so a second call in the same test
            // reuses the path. The stem "第一课" becomes the base name of the conversion outputs
            // checked later.
            Assert.Equal(0, Run("ffmpeg", "-f lavfi -i testsrc=duration=3:size=320x240:rate=25 -f lavfi -i sine=duration=3 -y \"" + clip + "\""));
            return clip;
        }

        [Fact]
        public void ExecuteConvert_WritesFlvWithWaterMarkAuditionAndEightPictures()
        {
            string waterMark = Path.Combine(dir, "tmp.png");
            // A blank 40x20 bitmap saved as PNG serves as the watermark input.
            using (Bitmap logo = new Bitmap(40, 20)) logo.Save(waterMark);
            VideoConvertProvider convert = new VideoConvertProvider
                { SourceFile = Clip(), TargetPath = Path.Combine(dir, "out", "课程"), WaterMarkFilePath = waterMark };
            ManualResetEventSlim completed = new ManualResetEventSlim();
            int progress = 0;
            // Every Converting event must report a total of 100, so CureentProgress is effectively
            // a percentage. Progress starts at 0, so the later InRange(1, 100) check also proves
            // at least one progress event fired with a nonzero value.
            convert.Converting += (o, e) => { Assert.Equal(100, e.TotalProgress); progress = e.CureentProgress; };
            convert.ConvertCompleted += (o, e) => completed.Set();
            convert.ExecuteConvert();

            Assert.True(completed.Wait(60000));
            // Outputs land under TargetPath named after the source stem: "第一课.flv",
            // "第一课_audition.flv", and "第一课_1.jpeg" through "第一课_8.jpeg".
            string name = Path.Combine(dir, "out", "课程", "第一课");
            Assert.Equal(name + ".flv", convert.TargetFile);
            Assert.True(File.Exists(name + ".flv") && File.Exists(name + "_audition.flv"));
            Assert.All(Enumerable.Range(1, 8), i => Assert.True(File.Exists(name + "_" + i + ".jpeg")));
            // VideoTimeLenth is passed through Convert.ToInt32 and must come to 3 for the 3-second
            // clip.
            Assert.Equal(3, System.Convert.ToInt32(convert.VideoTimeLenth));
            Assert.InRange(progress, 1, 100);
        }

        [Fact]
        public void ExecuteConvert_MissingSource_RaisesConvertError()
        {
            // A nonexistent source must not throw from ExecuteConvert. The failure is instead
            // delivered as a FileNotFoundException on the ConvertError event.
            VideoConvertProvider convert = new VideoConvertProvider { SourceFile = Path.Combine(dir, "无.avi"), TargetPath = dir };
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            convert.ConvertError += (o, e) => { error = e.ErrorException; done.Set(); };
            convert.ExecuteConvert();

            Assert.True(done.Wait(10000));
            Assert.IsType<FileNotFoundException>(error);
        }

        [Fact]
        public void StopConvert_EndsRunningConversion()
        {
            // ffmpeg waits on a pipe nobody writes to; once stopped, no reader is left on it.
            string pipe = Path.Combine(dir, "pipe.avi");
            Assert.Equal(0, Run("mkfifo", "\"" + pipe + "\""));
            VideoConvertProvider convert = new VideoConvertProvider { SourceFile = pipe, TargetPath = dir };
            bool raised = false;
            convert.ConvertCompleted += (o, e) => raised = true;
            convert.ConvertError += (o, e) => raised = true;
            convert.ExecuteConvert();
            // The pause gives the conversion time to start and open the pipe for reading before it
            // is stopped.
            Thread.Sleep(1500);
            convert.StopConvert();

            // timeout returns 124 when it has to kill its command. cat blocks opening the pipe for
            // writing whenever no reader holds it, so 124 shows the stop released the pipe.
            Assert.Equal(124, Run("timeout", "2 sh -c \"cat '" + Clip() + "' > '" + pipe + "'\""));
            // Stopping must raise neither ConvertCompleted nor ConvertError.
            Assert.False(raised);
        }

        [Fact]
        public void Record_TwoSegmentsJoinedInOrder_UnknownMicrophoneRaisesRecordError()
        {
            // The first listed input device name is used so that recording can succeed in this
            // environment.
            VideoRecordFFMPEG recorder = new VideoRecordFFMPEG { SavePath = dir + "\\", AudioDevice = EquipmentManager.GetAudioInputDevice()[0].Name };
            List<VideoRecordFFMPEG.RecordStates> states = new List<VideoRecordFFMPEG.RecordStates>();
            // The expected state sequence is Record on each BeginRecord, Pause on each EndRecord,
            // and a single Stop from ConcatFile.
            recorder.RecordStateChanged += states.Add;
            for (int i = 0; i < 2; i++)
            {
                recorder.BeginRecord();
                Thread.Sleep(1500);
                recorder.EndRecord();
            }
            recorder.ConcatFile();

            Assert.Equal(new[] { VideoRecordFFMPEG.RecordStates.Record, VideoRecordFFMPEG.RecordStates.Pause,
                VideoRecordFFMPEG.RecordStates.Record, VideoRecordFFMPEG.RecordStates.Pause, VideoRecordFFMPEG.RecordStates.Stop }, states.ToArray());
            // Segments are every .avi in the directory except the joined FileName, and there must
            // be exactly two. The joined length must match their sum within 0.3 s; for example,
            // 1.4 + 1.5 = 2.9 accepts 2.6 to 3.2.
            string[] segments = Directory.GetFiles(dir, "*.avi").Where(f => f != recorder.FileName).ToArray();
            Assert.Equal(2, segments.Length);
            Assert.InRange(Duration(recorder.FileName), segments.Sum(Duration) - 0.3, segments.Sum(Duration) + 0.3);

            string message = null;
            ManualResetEventSlim failed = new ManualResetEventSlim();
            recorder.RecordError += m => { message = m; failed.Set(); };
            // A name that matches no device makes the next BeginRecord fail through RecordError.
            // The state must then fall back to Pause rather than stay at Record.
            recorder.AudioDevice = "USB 麦克风";
            recorder.BeginRecord();
            Assert.True(failed.Wait(10000));
            Assert.StartsWith("录制失败：", message);
            Assert.Equal(VideoRecordFFMPEG.RecordStates.Pause, recorder.RecordState);
        }

        [Fact]
        public void Devices_MicrophoneAndCameraListed_PreviewShowsAndCloses()
        {
            // Single throws unless exactly one microphone and one camera are listed, under the
            // names "Microphone" and "Camera".
            Assert.Equal("Microphone", EquipmentManager.GetAudioInputDevice().Single().Name);
            Capture capture = new Capture();
            Assert.Equal("Camera", capture.GetVideoList().Single().Name);
            using (Control owner = new Control { Width = 320, Height = 240 })
            {
                capture.SetupCapture(320, 240, owner, IntPtr.Zero);
                capture.ShowCapture(0, false);
                capture.CloseCapture();
                // Assert.Throws requires the exact type, so ShowCapture with index 5 must throw a
                // plain Exception, not a subclass.
                Assert.Throws<Exception>(() => capture.ShowCapture(5, false));
            }
        }

        [Fact]
        public void Handout_PdfCopiedAndConvertedToSwf_PptWithoutOfficeGivesEmpty()
        {
            string pdf = Path.Combine(dir, "讲义.pdf");
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
            // CopyTo must put the copy in a tmpFile folder under the application base directory,
            // with identical contents.
            string copy = FileConvert.CopyTo(pdf);
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmpFile"), Path.GetDirectoryName(copy));
            Assert.Equal(File.ReadAllText(pdf), File.ReadAllText(copy));

            string swf = FileConvert.PDF2SWF(copy);
            Assert.Equal(Path.ChangeExtension(copy, ".swf"), swf);
            // "FWS" is the signature of an uncompressed SWF file. A missing PDF yields an empty
            // string instead of an exception.
            Assert.Equal("FWS", File.ReadAllText(swf).Substring(0, 3));
            Assert.Equal(string.Empty, FileConvert.PDF2SWF(Path.Combine(dir, "无.pdf")));

            string ppt = Path.Combine(dir, "讲义.ppt");
            File.WriteAllText(ppt, "ppt");
            // The .ppt file is copied first, and converting it must yield an empty string.
            Assert.Equal(string.Empty, FileConvert.PPT2PDF(FileConvert.CopyTo(ppt)));
        }

        [Fact]
        public void RegistryHelper_SavedSettingLoadsBack_AbsentNameGivesEmpty()
        {
            // A new GUID subkey under Software\CYTAVIO\Tests keeps each run from reading values
            // saved by another run.
            string key = @"Software\CYTAVIO\Tests\" + Guid.NewGuid().ToString("N");
            Assert.True(RegistryHelper.SaveSetting("Camera", "1", key));
            Assert.Equal("1", RegistryHelper.LoadSetting("Camera", key));
            // Loading a value name that was never saved returns an empty string, not null.
            Assert.Equal(string.Empty, RegistryHelper.LoadSetting("Audio", key));
        }
    }
}
