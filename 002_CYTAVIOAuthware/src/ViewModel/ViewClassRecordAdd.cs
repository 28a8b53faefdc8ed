/*
 * Holds the inputs for adding a class recording so that controls can bind to them. The ClassName,
 * HandoutFileName and SavePath setters store the value and raise PropertyChanged with the property
 * name. They raise it even when the value is unchanged. RecordVideoFilePath is an auto-property
 * and raises no notification, so bound controls do not see later changes to it.
 */
using CYTAVIO.Authware.DataModel;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYTAVIO.Authware.ViewModel
{
    /// <summary>
    /// The debugger steps over this type's members instead of entering them.
    /// </summary>
    [DebuggerStepThrough]
    public class ViewClassRecordAdd:INotifyPropertyChanged
    {
        private string _ClassName;
        private string _HandoutFileName;
        private string _SavePath;
        /// <summary>
        /// 课程名称
        /// </summary>
        public string ClassName 
        {
            get
            {
                return _ClassName;
            }
            set
            {
                _ClassName = value;
                // The name string must match the property name for bindings to refresh.
                NotifyPropertyChanged("ClassName");
            }
        
        }

        /// <summary>
        /// 讲义文件名
        /// </summary>
        public string HandoutFileName
        {
            get
            {
                return _HandoutFileName;
            }
            set
            {
                _HandoutFileName = value;
                NotifyPropertyChanged("HandoutFileName");
            }
        
        }

        /// <summary>
        /// 保存路径
        /// </summary>
        public string SavePath
        {
            get
            {
                return _SavePath;
            }
            set
            {
                _SavePath = value;
                NotifyPropertyChanged("SavePath");
            }
            
        }

        /// <summary>
        /// 录制的视频课程存放的路径
        /// </summary>
        public string RecordVideoFilePath{get;set;}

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
            // Copying the handler to a local means an unsubscription between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}
