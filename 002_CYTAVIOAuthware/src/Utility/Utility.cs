using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 程序公用的设置、当前用户和常用方法
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 录制保存目录的设置项
        /// </summary>
        public const string SaveFilePathConfigName = "SaveFilePath";

        /// <summary>
        /// 音频输入设备的设置项
        /// </summary>
        public const string AudioConfigName = "AudioDevice";

        /// <summary>
        /// 摄像头设置项（"0" 表示不用摄像头而显示照片）
        /// </summary>
        public const string CameraPhotoSetting = "CameraPhotoSetting";

        /// <summary>
        /// 代替摄像头显示的照片路径的设置项
        /// </summary>
        public const string CameraPhotoPath = "CameraPhotoPath";

        /// <summary>
        /// 程序用过的临时文件，程序退出时删除
        /// </summary>
        public static List<string> UsedFileList = new List<string>();

        /// <summary>
        /// 设置文件，在程序目录下
        /// </summary>
        public static string ConfigFilePath
        {
            get { return Application.StartupPath + "\\config.ini"; }
        }

        /// <summary>
        /// 当前登录的用户名
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 当前登录的用户ID
        /// </summary>
        public static int UserID { get; set; }

        /// <summary>
        /// 获取已安装的 Flash Player ActiveX 的主版本号，未安装时为 0
        /// </summary>
        public static int GetFlashVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Macromedia\FlashPlayerActiveX"))
            {
                // The value looks like "11.2.202.235"; its first part is the major version.
                string version = key == null ? null : key.GetValue("Version") as string;
                int major;
                return version != null && int.TryParse(version.Split('.')[0], out major) ? major : 0;
            }
        }

        /// <summary>
        /// 通过系统外壳打开文件或程序
        /// </summary>
        public static void ExecuteCommand(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono's shell start does not reach the desktop's opener: xdg-open opens the file, folder or address.
                Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
                return;
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// 获取默认的保存目录，以 "\" 结尾
        /// </summary>
        public static string GetDefaultFilePath()
        {
            string path = IniFile.IniReadValue(ConfigFilePath, SaveFilePathConfigName);
            if (path.Length == 0)
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\录课助手\\";
            }
            return path;
        }

        /// <summary>
        /// 文件大小的显示文字，如 "1.50 MB"
        /// </summary>
        public static string GetFileSizeString(long bytes)
        {
            if (bytes >= 1024L * 1024 * 1024) return (bytes / (1024.0 * 1024 * 1024)).ToString("0.00") + " GB";
            if (bytes >= 1024L * 1024) return (bytes / (1024.0 * 1024)).ToString("0.00") + " MB";
            if (bytes >= 1024L) return (bytes / 1024.0).ToString("0.00") + " KB";
            return bytes + " B";
        }

        /// <summary>
        /// 时长的显示文字，如 "01:02:03"
        /// </summary>
        public static string GetTimeLengthString(int seconds)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
        }
    }
}
