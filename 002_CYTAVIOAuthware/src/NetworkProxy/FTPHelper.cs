/*
 * Uploads a file over FTP on a background thread and reports progress, completion or failure
 * through events raised on that thread, so handlers must marshal to the UI thread before touching
 * controls. UploadFile starts the thread and returns at once. Send can first create each parent
 * folder of the remote path, then copies the file in 32 KB chunks, raising FileUploading after
 * each chunk. Dispose only sets a flag that Send checks between chunks and before its closing
 * events. Request builds every FTP call with credentials taken from the address's user info.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace CYTAVIO.Authware.NetworkProxy
{
    /// <summary>
    /// 上传进度
    /// </summary>
    public class FTPSendEventArgs : EventArgs
    {
        /// <summary>
        /// 文件总字节数
        /// </summary>
        public long TotalBytes { get; set; }

        /// <summary>
        /// 已发送字节数
        /// </summary>
        public long BytesTransfered { get; set; }
    }

    /// <summary>
    /// 在后台线程里用 FTP 上传文件，用户名和密码取自地址
    /// </summary>
    public class FTPHelper : IDisposable
    {
        /// <summary>
        /// volatile makes the worker thread see a flag set from another thread without a cached
        /// read.
        /// </summary>
        private volatile bool disposed;

        /// <summary>
        /// 上传中
        /// </summary>
        public event EventHandler<FTPSendEventArgs> FileUploading;

        /// <summary>
        /// 上传完成
        /// </summary>
        public event EventHandler FileUploadCompleted;

        /// <summary>
        /// 上传失败
        /// </summary>
        public event EventHandler FtpError;

        /// <summary>
        /// 在后台上传文件，createFolders 为 true 时先建立远程缺少的目录
        /// </summary>
        /// <returns>远程地址</returns>
        public string UploadFile(string localFile, string remoteUrl, bool createFolders)
        {
            Thread thread = new Thread(() => Send(localFile, new Uri(remoteUrl), createFolders));
            thread.IsBackground = true;
            thread.Start();
            // The returned address is the input unchanged; the upload may still be running.
            return remoteUrl;
        }

        /// <summary>
        /// 停止上传，不再发出事件
        /// </summary>
        public void Dispose()
        {
            disposed = true;
        }

        private void Send(string localFile, Uri remote, bool createFolders)
        {
            try
            {
                if (createFolders)
                {
                    // Each folder of the path in turn; MKD of a folder that exists fails and is ignored.
                    string folder = remote.GetLeftPart(UriPartial.Authority) + "/";
                    for (int i = 1; i < remote.Segments.Length - 1; i++)
                    {
                        folder += remote.Segments[i];
                        try
                        {
                            // The response is closed so each MKD frees its connection before the
                            // next one.
                            Request(new Uri(folder), WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
                        }
                        catch (WebException)
                        {
                        }
                    }
                }
                FtpWebRequest request = Request(remote, WebRequestMethods.Ftp.UploadFile);
                using (FileStream input = File.OpenRead(localFile))
                {
                    request.ContentLength = input.Length;
                    using (Stream output = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[32768];
                        int count;
                        while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (disposed)
                            {
                                // Abort cancels the open transfer, and returning skips both
                                // closing events.
                                request.Abort();
                                return;
                            }
                            output.Write(buffer, 0, count);
                            // input.Position is the number of bytes read so far, which equals the
                            // bytes written once this chunk is sent.
                            FileUploading?.Invoke(this, new FTPSendEventArgs { TotalBytes = input.Length, BytesTransfered = input.Position });
                        }
                    }
                }
                // The server's reply is awaited after the data stream closes, so completion is
                // reported only once the server has answered.
                request.GetResponse().Close();
                if (!disposed)
                {
                    FileUploadCompleted?.Invoke(this, EventArgs.Empty);
                }
            }
            catch
            {
                if (!disposed)
                {
                    FtpError?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private static FtpWebRequest Request(Uri uri, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            // UserInfo is still percent-escaped, so it is unescaped before splitting. Splitting at
            // the first colon only lets the password contain colons: "u:p%3Aq" gives user "u" and
            // password "p:q", and with no colon the password is empty.
            string[] user = Uri.UnescapeDataString(uri.UserInfo).Split(new[] { ':' }, 2);
            request.Credentials = new NetworkCredential(user[0], user.Length > 1 ? user[1] : string.Empty);
            return request;
        }
    }
}
