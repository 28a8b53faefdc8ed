/*
 * Holds the update window's bindable state: setting NotifyInfo or IsNeedUpdate stores the value
 * and raises PropertyChanged with that property's name, so bound controls refresh. The nested
 * UpdateFile describes one file in an update list and decides whether that file needs replacing by
 * comparing its two version strings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace CYTAVIO.Authware.ViewModel
{
    /// <summary>
    /// 更新窗口的数据
    /// </summary>
    [DebuggerStepThrough]
    public class ViewUpdate : INotifyPropertyChanged
    {
        private string _NotifyInfo;
        private bool _IsNeedUpdate;

        /// <summary>
        /// 显示给用户的更新状态
        /// </summary>
        public string NotifyInfo
        {
            get { return _NotifyInfo; }
            set { _NotifyInfo = value; NotifyPropertyChanged("NotifyInfo"); }
        }

        /// <summary>
        /// 是否有文件需要更新
        /// </summary>
        public bool IsNeedUpdate
        {
            get { return _IsNeedUpdate; }
            set { _IsNeedUpdate = value; NotifyPropertyChanged("IsNeedUpdate"); }
        }

        /// <summary>
        /// 一个要更新的文件
        /// </summary>
        public class UpdateFile
        {
            /// <summary>
            /// 文件名
            /// </summary>
            public string FileName { get; set; }

            /// <summary>
            /// 相对程序目录的路径，以 "\" 开头
            /// </summary>
            public string FilePath { get; set; }

            /// <summary>
            /// 下载地址
            /// </summary>
            public string FileUrl { get; set; }

            /// <summary>
            /// 新版本号
            /// </summary>
            public string NewVersion { get; set; }

            /// <summary>
            /// 本地版本号
            /// </summary>
            public string LocalVersion { get; set; }

            /// <summary>
            /// 新版本高于本地版本时需要更新
            /// </summary>
            public bool NeedUpdate
            {
                // System.Version compares part by part, so 1.2.10 > 1.2.9 is true, where a string
                // comparison would say false. Both strings must parse as versions of two to four
                // numeric parts; otherwise the constructor throws.
                get { return new Version(NewVersion) > new Version(LocalVersion); }
            }
        }

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// 属性更改后
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// 完成更改时通知
        /// </summary>
        /// <param name="info">已变化的属性的名称</param>
        public void NotifyPropertyChanged(string info)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot leave null to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
