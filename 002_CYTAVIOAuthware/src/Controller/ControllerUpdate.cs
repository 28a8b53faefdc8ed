/*
 * Compares a downloaded version manifest with the local version.xml and then installs the files
 * that changed. CheckUpdate fetches the manifest into the update subfolder and compares the root
 * versions. It then fills a private file list, plus the message and the need-update flag on the
 * ViewUpdate model. UpdateForThis must run afterwards because it works from that list: it
 * downloads every file into the update folder, then copies each one over the live file, scheduling
 * a move at the next reboot when a file cannot be replaced.
 */
namespace CYTAVIO.Authware.Controller
{
    using CYTAVIO.Authware;
    using CYTAVIO.Authware.NetworkProxy;
    using CYTAVIO.Authware.Utility;
    using CYTAVIO.Authware.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;

    public class ControllerUpdate
    {
        public ControllerUpdate(FrmUpdate form)
        {
            this.Form = form;
            form.Controller = this;
            this.Model = new ViewUpdate();
        }

        public void CheckUpdate()
        {
            if (!Directory.Exists(Application.StartupPath + @"\update"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\update");
            }
            if (Common.DownLoadFile(@"http://update-host.example/update/getVersionInfo.xml", Application.StartupPath + @"\update\version.xml", null))
            {
                XmlDocument document = new XmlDocument();
                XmlDocument document2 = new XmlDocument();
                string xml = null;
                try
                {
                    xml = File.ReadAllText(Application.StartupPath + @"\update\version.xml");
                    document.LoadXml(xml);
                }
                catch
                {
                    // A downloaded manifest that cannot be read or parsed ends the check with a
                    // failure message.
                    this.Model.NotifyInfo = "获取新版本失败";
                    return;
                }
                string str2 = null;
                try
                {
                    str2 = File.ReadAllText(Application.StartupPath + @"\version.xml");
                    document2.LoadXml(str2);
                }
                catch
                {
                    document2.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><root><ver>0.0.0.0</ver></root>");
                }
                XmlNode node = document.SelectSingleNode("root/ver");
                XmlNode node2 = document2.SelectSingleNode("root/ver");
                string s = node.InnerText;
                Version version = new Version(s);
                string str3 = node2.InnerText;
                Version version2 = new Version(str3);
                if (version > version2)
                {
                    // FileLists is created only here, so UpdateForThis needs a prior CheckUpdate
                    // call that reached this branch.
                    this.FileLists = new List<ViewUpdate.UpdateFile>();
                    XmlNodeList list = document.SelectNodes("root/files/file");
                    foreach (XmlNode node3 in list)
                    {
                        ViewUpdate.UpdateFile item = new ViewUpdate.UpdateFile();
                        try
                        {
                            // An entry that lacks any of these attributes throws inside the try
                            // block and is skipped.
                            item.FileName = node3.Attributes["filename"].InnerText;
                            item.FilePath = node3.Attributes["localpath"].InnerText;
                            item.FileUrl = node3.Attributes["remoteurl"].InnerText;
                            item.NewVersion = node3.Attributes["ver"].InnerText;
                            // An entry is kept only when its local path resolves inside both the
                            // startup folder and its update subfolder.
                            if (!IsInsideFolder(Application.StartupPath, item.FilePath) || !IsInsideFolder(Application.StartupPath + @"\update", item.FilePath))
                            {
                                continue;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                        try
                        {
                            // The local version is looked up by file name in the local manifest;
                            // when there is no match, the entry counts as version 0.0.0.0.
                            XmlNode node4 = document2.SelectSingleNode("root/files/file[@filename='" + item.FileName + "']");
                            item.LocalVersion = node4.Attributes["ver"].InnerText;
                        }
                        catch
                        {
                            item.LocalVersion = "0.0.0.0";
                        }
                        if (item.NeedUpdate)
                        {
                            this.FileLists.Add(item);
                        }
                    }
                    this.Model.IsNeedUpdate = this.FileLists.Count > 0;
                    if (this.FileLists.Count > 0)
                    {
                        this.Model.NotifyInfo = "发现了新的版本 " + version.ToString() + "，请点击下面的按钮进行更新";
                    }
                    else
                    {
                        this.Model.NotifyInfo = "您当前使用的版本是最新版本";
                    }
                }
                else
                {
                    this.Model.NotifyInfo = "您当前使用的版本是最新版本";
                }
            }
            else
            {
                this.Model.NotifyInfo = "无法获取新版本";
            }
        }

        /// <summary>
        /// Resolves baseFolder plus the relative path and checks the result's prefix, ignoring
        /// case, against the base path with a trailing separator, so "C:\App" does not match
        /// "C:\AppData\x.dll". relativePath is appended without a separator, so it is expected to
        /// start with one. For example, "C:\App" with "\..\x.dll" resolves to "C:\x.dll" and
        /// returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(baseFolder + relativePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This Win32 move is the fallback when a file cannot be overwritten. With
        /// DelayUntilReboot, the move is recorded and carried out when Windows next starts.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);
        /// <summary>
        /// Downloads every queued file before replacing any, so a failed download aborts with
        /// nothing replaced. If a file cannot even be scheduled for replacement, the method stops,
        /// leaving earlier files replaced and the local manifest unchanged.
        /// </summary>
        public void UpdateForThis(ProgressBar bar)
        {
            foreach (ViewUpdate.UpdateFile file in this.FileLists)
            {
                this.Model.NotifyInfo = "正在下载" + file.FileName + "请稍候...";
                if (Common.DownLoadFile(file.FileUrl, Application.StartupPath + @"\update" + file.FilePath, bar))
                {
                    // The shared progress bar is reset after each file so the next download starts
                    // from zero.
                    bar.Value = 0;
                }
                else
                {
                    this.Model.NotifyInfo = file.FileName + "下载失败";
                    return;
                }
            }
            bool flag = false;
            foreach (ViewUpdate.UpdateFile file2 in this.FileLists)
            {
                bool flag2;
                this.Model.NotifyInfo = "正在替换文件" + file2.FileName + "请稍候...";
                try
                {
                    File.Copy(Application.StartupPath + @"\update" + file2.FilePath, Application.StartupPath + file2.FilePath, true);
                    File.Delete(Application.StartupPath + @"\update" + file2.FilePath);
                }
                catch
                {
                    // Any copy or delete failure, such as a file in use, sets the flag that later
                    // brings up the reboot prompt.
                    flag = true;
                    flag2 = MoveFileEx(Application.StartupPath + @"\update" + file2.FilePath, Application.StartupPath + file2.FilePath, MoveFileFlags.ReplaceExisting | MoveFileFlags.DelayUntilReboot);
                    flag2.ToString();
                    if (!flag2)
                    {
                        this.Model.NotifyInfo = "替换文件" + file2.FileName + "失败";
                        return;
                    }
                }
            }
            // The downloaded manifest becomes the local one only after every file was replaced or
            // scheduled, so later checks compare against the new versions.
            File.Copy(Application.StartupPath + @"\update\version.xml", Application.StartupPath + @"\version.xml", true);
            File.Delete(Application.StartupPath + @"\update\version.xml");
            if (flag)
            {
                if (FrmConfirm.Show("有文件当前正在使用中，是否重启计算机") == DialogResult.OK)
                {
                    CYTAVIO.Authware.Utility.Windows.Reboot();
                }
                else
                {
                    this.Model.NotifyInfo = "更新将在计算机重启后生效";
                }
            }
            else
            {
                this.Model.NotifyInfo = "更新成功";
            }
        }

        public FrmUpdate Form { get; set; }

        private List<ViewUpdate.UpdateFile> FileLists { get; set; }

        public ViewUpdate Model { get; set; }

        [Flags]
        public enum MoveFileFlags
        {
            None = 0,
            ReplaceExisting = 1,
            CopyAllowed = 2,
            DelayUntilReboot = 4,
            WriteThrough = 8,
            CreateHardlink = 16,
            FailIfNotTrackable = 32
        }
    }
}
