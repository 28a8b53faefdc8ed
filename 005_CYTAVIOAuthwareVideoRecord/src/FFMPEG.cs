/*
 * Starts the ffmpeg.exe next to the application with no window and with stdin and stderr
 * redirected. Stderr lines go to the caller's handler, and an exit handler can optionally be
 * attached. A helper also rewrites backslash paths with the local separator.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 启动程序目录下的 ffmpeg.exe。
    /// </summary>
    internal static class FFMPEG
    {
        /// <summary>
        /// 启动 ffmpeg.exe：标准输入留给“q”（结束），错误输出（ffmpeg 的日志）逐行交给 output。
        /// </summary>
        public static Process Start(string arguments, DataReceivedEventHandler output, EventHandler exited)
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe"), arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardError = true
            };
            process.ErrorDataReceived += output;
            if (exited != null)
            {
                // Exited only fires when EnableRaisingEvents is set, so it is turned on only when
                // a handler is given.
                process.EnableRaisingEvents = true;
                process.Exited += exited;
            }
            process.Start();
            // Asynchronous line reading can only begin after Start. It keeps draining ffmpeg's
            // log, which ffmpeg writes to stderr, so the pipe does not fill.
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>
        /// 交给 ffmpeg 的路径：把“\”换成本机的目录分隔符。
        /// </summary>
        public static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
