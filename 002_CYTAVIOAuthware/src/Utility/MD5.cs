/*
 * Hashes a file's contents with the framework MD5 implementation, reading the stream to its end
 * and disposing both the hasher and the file before returning the 16-byte hash.
 */
using System.IO;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 文件校验码
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// 计算文件的 MD5
        /// </summary>
        public static byte[] ComputeFile(string path)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return md5.ComputeHash(stream);
            }
        }
    }
}
