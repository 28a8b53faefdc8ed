/*
 * Keeps settings as plain key=value lines. Reading returns the text after the first line that
 * begins with the key plus "=", or an empty string. Writing drops every such line and appends the
 * new pair at the end.
 */
using System.Collections.Generic;
using System.IO;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 读写设置文件，每行一项 "键=值"
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// 读取设置项，文件或设置项不存在时返回空字符串
        /// </summary>
        public static string IniReadValue(string file, string key)
        {
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.StartsWith(key + "="))
                    {
                        return line.Substring(key.Length + 1);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 写入设置项，已有的同名设置项被替换
        /// </summary>
        public static void IniWriteValue(string file, string key, string value)
        {
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string>();
            // Removing all matching lines first leaves at most one line per key, so a later read
            // finds the new value.
            lines.RemoveAll(line => line.StartsWith(key + "="));
            lines.Add(key + "=" + value);
            File.WriteAllLines(file, lines);
        }
    }
}
