/*
 * Network helpers for the UI. DownLoadFile copies a URL's response into a local file in 8 KB
 * chunks, moves an optional progress bar and pumps window messages between chunks; any exception
 * becomes false. GotoWebUrl hands the address to Utility.ExecuteCommand and runs the callback if
 * that throws.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace CYTAVIO.Authware.NetworkProxy
{
    /// <summary>
    /// 下载文件和打开网页
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 下载文件，进度条不为空时显示下载进度
        /// </summary>
        /// <returns>下载成功=true</returns>
        public static bool DownLoadFile(string url, string localFile, ProgressBar bar)
        {
            try
            {
                using (WebResponse response = WebRequest.Create(url).GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = File.Create(localFile))
                {
                    if (bar != null)
                    {
                        // ContentLength is -1 when the server sends no length, and Max keeps
                        // Maximum positive: -1 becomes 1, so the bar shows full after the first
                        // chunk.
                        bar.Maximum = (int)Math.Max(response.ContentLength, 1);
                        bar.Value = 0;
                    }
                    byte[] buffer = new byte[8192];
                    int count;
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                        if (bar != null)
                        {
                            // output.Length is the number of bytes written so far, and Min keeps
                            // Value within Maximum when more bytes arrive than were announced.
                            bar.Value = (int)Math.Min(bar.Maximum, output.Length);
                            // DoEvents lets the window repaint the bar during the blocking read
                            // loop.
                            Application.DoEvents();
                        }
                    }
                }
                return true;
            }
            catch
            {
                // If the failure happens part-way through, localFile keeps the bytes written up to
                // that point.
                return false;
            }
        }

        /// <summary>
        /// 用系统浏览器打开网址，打不开时调用 errorCallBack
        /// </summary>
        public static void GotoWebUrl(string url, Action errorCallBack)
        {
            try
            {
                Utility.Utility.ExecuteCommand(url);
            }
            catch
            {
                errorCallBack();
            }
        }
    }
}
