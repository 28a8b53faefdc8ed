/*
 * Serves files from the web folder under the application directory over HTTP on a loopback-only
 * address. Start creates the listener, starts it and hands it to a background thread running
 * Serve. Stop closes the shared static listener, which makes the blocking GetContext throw and
 * ends that thread. Each request's decoded path is joined onto the web folder; an existing file is
 * sent whole with a MIME type chosen from its extension, and anything else gets 404.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace CYTAVIO.Authware.NetworkProxy.WebServer
{
    /// <summary>
    /// 本机 http://127.0.0.1:18942/ 上的网页服务，提供程序目录下 web 文件夹里的白板和讲义页面
    /// </summary>
    public class WebServer
    {
        /// <summary>
        /// Shared by Start and Stop; it is null until Start runs and again after Stop.
        /// </summary>
        private static HttpListener listener;

        /// <summary>
        /// 开始服务
        /// </summary>
        public static void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18942/");
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            // The listener is passed as the thread's state, so Serve keeps its own reference even
            // after Stop nulls the field.
            thread.Start(listener);
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public static void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private static void Serve(object state)
        {
            HttpListener server = (HttpListener)state;
            // GetContext throws once Stop closes the listener, which ends the loop.
            try
            {
                while (true)
                {
                    HttpListenerContext context = server.GetContext();
                    // For example, /notes/a%20b.html is unescaped and stripped to notes/a b.html,
                    // then joined under web.
                    string file = Path.Combine(Application.StartupPath, "web", Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                    if (File.Exists(file))
                    {
                        byte[] data = File.ReadAllBytes(file);
                        context.Response.ContentType = MimeMapping.GetMimeMapping(file);
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch
            {
            }
        }
    }
}
