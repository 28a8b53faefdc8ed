/*
 * Wraps the course site's HTTP API: each public method posts a form through Post and converts the
 * trimmed text reply. Post turns a WebException into null, which callers map to false, an empty
 * string or, through ToInt, 0. SaveWare and UpdateWare build their fields with WareFields, and
 * UpdateWare adds the course id. Login is the only method that changes shared state, recording the
 * user name and ID in Utility when the login succeeds.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace CYTAVIO.Authware.NetworkProxy
{
    /// <summary>
    /// 课程网站的接口：每个调用向 SiteUrl + "api/" + 名称 提交表单，网站以纯文本回答
    /// </summary>
    public static class WebProxy
    {
        /// <summary>
        /// 课程网站地址
        /// </summary>
        public const string SiteUrl = "http://www.lessonrecorder.example/";

        /// <summary>
        /// 网站是否可以访问
        /// </summary>
        public static bool Ping()
        {
            // Any reply, even an empty one, counts as reachable; only a failed request gives null.
            return Post("ping", new NameValueCollection()) != null;
        }

        /// <summary>
        /// 向网站取一个新的远程文件名，失败时为空
        /// </summary>
        public static string GetFileName()
        {
            // Mapping failure to empty makes it look the same as an empty reply.
            return Post("getfilename", new NameValueCollection()) ?? string.Empty;
        }

        /// <summary>
        /// 取上传用的 FTP 根地址（如 ftp://用户:密码@主机/），失败时为空
        /// </summary>
        public static string GetUploadPath()
        {
            return Post("getuploadpath", new NameValueCollection()) ?? string.Empty;
        }

        /// <summary>
        /// 网站上是否还有这个课程
        /// </summary>
        public static bool CheckWareExists(int remoteWareId)
        {
            // The trimmed reply must be exactly "1"; any other text, or a failed request, gives
            // false.
            return Post("checkware", new NameValueCollection { { "id", remoteWareId.ToString() } }) == "1";
        }

        /// <summary>
        /// 在网站上新建课程
        /// </summary>
        /// <returns>网站上的课程ID，失败时不大于 0</returns>
        public static int SaveWare(string name, decimal price, int classId, string intro, int userId, string picture, string audition, string videoFile, string videoRemote, string videoPic, string fileSize, string isDown, string isView, string length)
        {
            // ToInt gives 0 for a failed request or a non-numeric reply, so callers test for a
            // value greater than 0.
            return ToInt(Post("saveware", WareFields(name, price, classId, intro, userId, picture, audition, videoFile, videoRemote, videoPic, fileSize, isDown, isView, length)));
        }

        /// <summary>
        /// 修改网站上的课程
        /// </summary>
        /// <returns>网站上的课程ID，失败时不大于 0</returns>
        public static int UpdateWare(int remoteWareId, string name, decimal price, int classId, string intro, int userId, string picture, string audition, string videoFile, string videoRemote, string videoPic, string fileSize, string isDown, string isView, string length)
        {
            NameValueCollection fields = WareFields(name, price, classId, intro, userId, picture, audition, videoFile, videoRemote, videoPic, fileSize, isDown, isView, length);
            // The course id is sent along with the same fields that SaveWare posts.
            fields.Add("id", remoteWareId.ToString());
            return ToInt(Post("updateware", fields));
        }

        /// <summary>
        /// 登录，成功时记下 Utility.UserName 和 Utility.UserID
        /// </summary>
        /// <returns>用户ID，被拒绝时不大于 0</returns>
        public static int Login(string userName, string password)
        {
            int id = ToInt(Post("login", new NameValueCollection { { "username", userName }, { "password", password } }));
            // A reply of 0 or less leaves any earlier UserName and UserID in Utility unchanged.
            if (id > 0)
            {
                Utility.Utility.UserName = userName;
                Utility.Utility.UserID = id;
            }
            return id;
        }

        static NameValueCollection WareFields(string name, decimal price, int classId, string intro, int userId, string picture, string audition, string videoFile, string videoRemote, string videoPic, string fileSize, string isDown, string isView, string length)
        {
            return new NameValueCollection
            {
                { "name", name }, { "price", price.ToString() }, { "classid", classId.ToString() }, { "intro", intro },
                { "userid", userId.ToString() }, { "picture", picture }, { "audition", audition }, { "videofile", videoFile },
                { "videoremote", videoRemote }, { "videopic", videoPic }, { "filesize", fileSize }, { "isdown", isDown },
                { "isview", isView }, { "length", length }
            };
        }

        /// <summary>
        /// "42" gives 42, while null, "" or "error" gives 0; TryParse also accepts a sign and
        /// surrounding whitespace.
        /// </summary>
        static int ToInt(string answer)
        {
            int value;
            return int.TryParse(answer, out value) ? value : 0;
        }

        /// <summary>
        /// 提交表单，返回网站的回答；请求失败时为 null
        /// </summary>
        static string Post(string action, NameValueCollection fields)
        {
            try
            {
                // Each call uses its own WebClient and disposes it afterwards.
                using (WebClient client = new WebClient())
                {
                    // UploadValues posts the fields URL-encoded. The reply is decoded as UTF-8 and
                    // trimmed, so a trailing newline does not break the "1" comparison or the
                    // integer parsing.
                    return Encoding.UTF8.GetString(client.UploadValues(SiteUrl + "api/" + action, fields)).Trim();
                }
            }
            catch (WebException)
            {
                // Only WebException is turned into null; any other exception reaches the caller.
                return null;
            }
        }
    }
}
