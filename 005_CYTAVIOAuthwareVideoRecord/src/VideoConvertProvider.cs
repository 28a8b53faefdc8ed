/*
 * Runs a three-step ffmpeg job on a background thread. It converts the source to flv with an
 * optional watermark, cuts a 30-second preview from that flv, then grabs one frame from the middle
 * of the source at eight sizes. Run blocks on each ffmpeg, parses its log for duration and
 * progress, and turns a nonzero exit into an exception. Convert reports that exception as
 * ConvertError and success as ConvertCompleted; after a stop it returns without either event.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 在后台用 ffmpeg.exe 把视频转换为 flv（叠加水印），并生成试看片段和八张图片。
    /// </summary>
    public class VideoConvertProvider
    {
        /// <summary>
        /// 源视频文件。
        /// </summary>
        public string SourceFile { get; set; }
        /// <summary>
        /// 输出目录，不存在时创建。
        /// </summary>
        public string TargetPath { get; set; }
        /// <summary>
        /// 水印图片，文件不存在时不加水印。
        /// </summary>
        public string WaterMarkFilePath { get; set; }
        /// <summary>
        /// 转换后的视频：TargetPath\源文件名.flv。
        /// </summary>
        public string TargetFile
        {
            // For example, TargetPath D:\out and SourceFile C:\v\lesson.mp4 give
            // D:\out\lesson.flv.
            get { return Path.Combine(FFMPEG.LocalPath(TargetPath), Path.GetFileNameWithoutExtension(FFMPEG.LocalPath(SourceFile)) + ".flv"); }
        }
        /// <summary>
        /// 视频时长（秒）。
        /// </summary>
        public double VideoTimeLenth { get; private set; }

        /// <summary>
        /// 转换完成。
        /// </summary>
        public event ConvertCompletedEventHandler ConvertCompleted;
        /// <summary>
        /// 转换出错。
        /// </summary>
        public event ConvertErrorEventHandler ConvertError;
        /// <summary>
        /// 转换进度：TotalProgress 为 100，CureentProgress 为已完成的百分比。
        /// </summary>
        public event ConvertingEventHandler Converting;

        private Process process;   //正在运行的 ffmpeg
        /// <summary>
        /// Set before the kill, so that Run, waking from WaitForExit, returns false instead of
        /// throwing on the nonzero exit code.
        /// </summary>
        private bool stopped;   //已调用 StopConvert

        /// <summary>
        /// 在后台线程开始转换。
        /// </summary>
        public void ExecuteConvert()
        {
            // Reset here so that a provider stopped earlier can run again.
            stopped = false;
            new Thread(Convert) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 结束正在运行的转换，之后不再触发事件。
        /// </summary>
        public void StopConvert()
        {
            stopped = true;
            try
            {
                process.Kill();
            }
            catch
            {
                // 没有正在运行的 ffmpeg。
            }
        }

        private void Convert()
        {
            try
            {
                string source = FFMPEG.LocalPath(SourceFile);
                if (!File.Exists(source)) throw new FileNotFoundException("源文件不存在：" + source, source);
                Directory.CreateDirectory(FFMPEG.LocalPath(TargetPath));
                string target = TargetFile;
                // This is the base path without .flv, from which every other output is named:
                // lesson_audition.flv, and lesson_1.jpeg to lesson_8.jpeg.
                string name = target.Substring(0, target.Length - ".flv".Length);

                //1.转换为 flv，有水印图片时叠加在右上角。
                string waterMark = string.IsNullOrEmpty(WaterMarkFilePath) ? string.Empty : FFMPEG.LocalPath(WaterMarkFilePath);
                // W-w-10:10 places the watermark 10 pixels from the right and top edges. With an
                // empty path, File.Exists is false and only the source is used as input.
                string input = "-i \"" + source + "\"" + (File.Exists(waterMark) ? " -i \"" + waterMark + "\" -filter_complex \"overlay=W-w-10:10\"" : string.Empty);
                // Only this step reports progress, and it is where VideoTimeLenth is first read
                // from ffmpeg's Duration line.
                if (!Run(input + " -ar 44100 -y \"" + target + "\"", true)) return;
                //2.试看片段：前 30 秒。
                if (!Run("-i \"" + target + "\" -t 30 -c copy -y \"" + name + "_audition.flv\"", false)) return;
                //3.图片（取视频中间一帧）：试看图片、1倍、2倍、3倍、4倍、小图、中图、大图。
                string[] sizes = { "320x240", "160x120", "320x240", "480x360", "640x480", "120x90", "240x180", "400x300" };
                // Seeking before -i starts at half the measured duration, so 600 s gives -ss 300.
                // The invariant culture keeps a dot as the decimal separator. If no duration was
                // parsed, the seek is 0 and the first frame is used.
                StringBuilder pictures = new StringBuilder("-ss " + (VideoTimeLenth / 2).ToString(CultureInfo.InvariantCulture) + " -i \"" + source + "\"");
                for (int i = 0; i < sizes.Length; i++)
                {
                    // One input feeds eight outputs, each a single frame at its own size, numbered
                    // 1 to 8 in the order of sizes.
                    pictures.Append(" -frames:v 1 -s " + sizes[i] + " -y \"" + name + "_" + (i + 1) + ".jpeg\"");
                }
                if (!Run(pictures.ToString(), false)) return;
                if (ConvertCompleted != null) ConvertCompleted(this, new ConvertCompletedEventArgs(new FileInfo(target)));
            }
            catch (Exception ex)
            {
                if (ConvertError != null) ConvertError(this, new ConvertErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// 运行 ffmpeg 直到结束：读出视频时长；report 时报告转换进度。StopConvert 后返回 false，ffmpeg 出错时抛出异常。
        /// </summary>
        private bool Run(string arguments, bool report)
        {
            string last = string.Empty;
            process = FFMPEG.Start(arguments, (o, e) =>
            {
                if (string.IsNullOrEmpty(e.Data)) return;
                last = e.Data;
                Match duration = Regex.Match(e.Data, @"Duration: (\d+:\d+:\d+\.\d+)");
                // Only the first Duration seen is kept; later lines, including those from the
                // following steps, leave it unchanged once it is nonzero.
                if (duration.Success && VideoTimeLenth == 0)
                {
                    VideoTimeLenth = TimeSpan.Parse(duration.Groups[1].Value, CultureInfo.InvariantCulture).TotalSeconds;
                }
                Match time = Regex.Match(e.Data, @"time=(\d+:\d+:\d+\.\d+)");
                if (report && time.Success && VideoTimeLenth > 0 && Converting != null)
                {
                    double done = TimeSpan.Parse(time.Groups[1].Value, CultureInfo.InvariantCulture).TotalSeconds;
                    // The percentage is elapsed output time over total time, capped at 100;
                    // time=00:05:00.00 in a 600 s video gives 50.
                    Converting(this, new ConvertingEventArgs(null, (int)Math.Min(100, done * 100 / VideoTimeLenth), 100));
                }
            }, null);
            process.WaitForExit();
            if (stopped) return false;
            // The last nonempty log line becomes the error text that Convert passes to
            // ConvertError.
            if (process.ExitCode != 0) throw new Exception("视频转换失败：" + last);
            return true;
        }
    }
}
