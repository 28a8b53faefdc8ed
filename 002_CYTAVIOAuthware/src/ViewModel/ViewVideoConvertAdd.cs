/*
 * Holds the import-video window's two inputs, the source video and the output folder. Each setter
 * stores the value and raises PropertyChanged with the property name, so bound controls refresh.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace CYTAVIO.Authware.ViewModel
{
    /// <summary>
    /// 导入视频窗口的数据
    /// </summary>
    [DebuggerStepThrough]
    public class ViewVideoConvertAdd : INotifyPropertyChanged
    {
        private string _SourceFile;
        private string _TargetPath;

        /// <summary>
        /// 要导入的视频文件
        /// </summary>
        public string SourceFile
        {
            get { return _SourceFile; }
            // The string must match the property name exactly, or bindings to SourceFile will not
            // see the change.
            set { _SourceFile = value; NotifyPropertyChanged("SourceFile"); }
        }

        /// <summary>
        /// 转换后的保存目录
        /// </summary>
        public string TargetPath
        {
            get { return _TargetPath; }
            set { _TargetPath = value; NotifyPropertyChanged("TargetPath"); }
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
            // The local copy keeps the check and the call on the same delegate.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
