/*
 * Records the desktop and a microphone with ffmpeg as a series of avi segments, then joins them.
 * BeginRecord starts an ffmpeg writing partN.avi and sets Record. EndRecord asks it to quit with
 * "q", keeps the segment only on a zero exit code, and sets Pause. ConcatFile lists the kept
 * segments and copies them into video.avi, setting FileName and Stop on success. If ffmpeg exits
 * nonzero on its own, the state returns to Pause and RecordError gets the last log line.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 用 ffmpeg.exe 录制桌面和麦克风。每次开始录制写一个新片段，暂停即结束该片段，
    /// ConcatFile 把各片段按顺序合成一个视频。
    /// </summary>
    public class VideoRecordFFMPEG
    {
        /// <summary>
        /// 录制状态：Ready 录制前，Record 录制中，Pause 暂停，Stop 录制结束。
        /// </summary>
        public enum RecordStates
        {
            Ready,
            Record,
            Pause,
            Stop
        }

        /// <summary>
        /// 录制状态改变。
        /// </summary>
        public event RecordStateChangedHandler RecordStateChanged;
        /// <summary>
        /// ffmpeg 出错，参数为错误信息。
        /// </summary>
        public event RecordErrorHandler RecordError;

        /// <summary>
        /// 片段和视频的保存目录。
        /// </summary>
        public string SavePath { get; set; }
        /// <summary>
        /// 麦克风名称。
        /// </summary>
        public string AudioDevice { get; set; }
        /// <summary>
        /// 合成后的视频文件，ConcatFile 之后才有。
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// 当前录制状态。
        /// </summary>
        public RecordStates RecordState { get; private set; }

        /// <summary>
        /// A failed part does not grow the count, so the next BeginRecord reuses its file name and
        /// -y overwrites it.
        /// </summary>
        private List<string> segments = new List<string>();   //已录完的片段，按录制顺序
        private string segment;   //正在录制的片段
        private Process process;   //正在录制的 ffmpeg

        /// <summary>
        /// 开始（或继续）录制：启动 ffmpeg 把桌面和麦克风录进一个新片段。
        /// </summary>
        public void BeginRecord()
        {
            // With two kept segments, the new one is part3.avi.
            segment = Path.Combine(FFMPEG.LocalPath(SavePath), "part" + (segments.Count + 1) + ".avi");
            StringBuilder log = new StringBuilder();
            // gdigrab captures the whole desktop and dshow the named audio device; -y replaces any
            // existing file.
            process = FFMPEG.Start("-f gdigrab -i desktop -f dshow -i \"audio=" + AudioDevice + "\" -y \"" + segment + "\"",
                (o, e) => { if (!string.IsNullOrEmpty(e.Data)) log.AppendLine(e.Data); },
                (o, e) =>
                {
                    // 非“q”结束（退出码非 0）即录制失败：片段作废，回到暂停。
                    Process exited = (Process)o;
                    // EndRecord may wait for the same process: the waits take turns (Mono's wait for the log's end is not thread-safe).
                    lock (exited) exited.WaitForExit();
                    // A zero exit means the "q" from EndRecord ended the process, and EndRecord
                    // handles that case itself.
                    if (exited.ExitCode == 0) return;
                    // If EndRecord or a newer BeginRecord has already replaced the field, the
                    // state is left alone and only the error is reported.
                    if (exited == process)
                    {
                        process = null;
                        ChangeState(RecordStates.Pause);
                    }
                    OnRecordError(log);
                });
            ChangeState(RecordStates.Record);
        }

        /// <summary>
        /// 结束当前片段（向 ffmpeg 发送“q”），进入暂停。
        /// </summary>
        public void EndRecord()
        {
            Process recording = process;
            if (recording == null) return;
            // Clearing the field before sending "q" lets the exit handler see that this process is
            // no longer current.
            process = null;
            recording.StandardInput.Write("q");
            recording.StandardInput.Flush();
            lock (recording) recording.WaitForExit();
            if (recording.ExitCode == 0) segments.Add(segment);
            ChangeState(RecordStates.Pause);
        }

        /// <summary>
        /// 把各片段按顺序合成一个视频（FileName），录制结束。
        /// </summary>
        public void ConcatFile()
        {
            string folder = FFMPEG.LocalPath(SavePath);
            string list = Path.Combine(folder, "parts.txt");
            StringBuilder lines = new StringBuilder();
            foreach (string file in segments)
            {
                // Each path is quoted for the concat list, with any single quote written as '\'';
                // it's.avi becomes file 'it'\''s.avi'.
                lines.AppendLine("file '" + file.Replace("'", @"'\''") + "'");
            }
            File.WriteAllText(list, lines.ToString());
            string video = Path.Combine(folder, "video.avi");
            StringBuilder log = new StringBuilder();
            // -safe 0 permits absolute paths in the list, and -c copy joins the segments without
            // re-encoding.
            Process concat = FFMPEG.Start("-f concat -safe 0 -i \"" + list + "\" -c copy -y \"" + video + "\"",
                (o, e) => { if (!string.IsNullOrEmpty(e.Data)) log.AppendLine(e.Data); }, null);
            concat.WaitForExit();
            if (concat.ExitCode != 0)
            {
                OnRecordError(log);
                return;
            }
            FileName = video;
            ChangeState(RecordStates.Stop);
        }

        private void ChangeState(RecordStates state)
        {
            RecordState = state;
            if (RecordStateChanged != null) RecordStateChanged(state);
        }

        /// <summary>
        /// 以 ffmpeg 日志的最后一行报告错误。
        /// </summary>
        private void OnRecordError(StringBuilder log)
        {
            // Trim drops trailing line breaks so the last element is the final log line; with an
            // empty log it is an empty string.
            string[] lines = log.ToString().Trim().Split('\n');
            if (RecordError != null) RecordError("录制失败：" + lines[lines.Length - 1].Trim());
        }
    }
}
