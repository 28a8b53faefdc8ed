/*
 * Holds the upload-course window's bindable state: course identity, uploader, chosen category,
 * descriptive text, selected videos and pricing. Every setter stores the new value and then raises
 * PropertyChanged with the property's name, even when the value is unchanged. Controls bound to
 * these properties therefore redraw on each assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace CYTAVIO.Authware.ViewModel
{
    /// <summary>
    /// 上传课程窗口的数据
    /// </summary>
    [DebuggerStepThrough]
    public class ViewUpload : INotifyPropertyChanged
    {
        private Guid _WareID;
        private string _UserName;
        /// <summary>
        /// Assigning a new list raises PropertyChanged, but adding items to the same list does not,
        /// because List&lt;T&gt; gives no change notice; assign a fresh list to refresh bindings.
        /// </summary>
        private List<DataModel.VideoSort> _RootList;
        private int _ClassID;
        private string _ClassName;
        private string _ClassIntro;
        private string _Name;
        /// <summary>
        /// The same rule as RootList applies: only assigning a new list notifies bound views.
        /// </summary>
        private List<DataModel.UploadWare.UploadWareDetail> _SelectedVideoList;
        private bool _IsFee;
        /// <summary>
        /// The IsFee setter does not touch this value; the two are stored independently.
        /// </summary>
        private decimal _Price;
        /// <summary>
        /// Zero is also the default for a new instance, so a fresh view model reads as not yet
        /// published.
        /// </summary>
        private int _RemoteWareID;

        /// <summary>
        /// 本地课程ID
        /// </summary>
        public Guid WareID
        {
            get { return _WareID; }
            // The notification uses the literal name "WareID". If the property is renamed without
            // changing this string, bound views stop updating; the same holds for every setter
            // here.
            set { _WareID = value; NotifyPropertyChanged("WareID"); }
        }

        /// <summary>
        /// 上传的用户名
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; NotifyPropertyChanged("UserName"); }
        }

        /// <summary>
        /// 顶级分类
        /// </summary>
        public List<DataModel.VideoSort> RootList
        {
            get { return _RootList; }
            set { _RootList = value; NotifyPropertyChanged("RootList"); }
        }

        /// <summary>
        /// 所选分类ID
        /// </summary>
        public int ClassID
        {
            get { return _ClassID; }
            set { _ClassID = value; NotifyPropertyChanged("ClassID"); }
        }

        /// <summary>
        /// 所选分类名称
        /// </summary>
        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; NotifyPropertyChanged("ClassName"); }
        }

        /// <summary>
        /// 课程简介
        /// </summary>
        public string ClassIntro
        {
            get { return _ClassIntro; }
            set { _ClassIntro = value; NotifyPropertyChanged("ClassIntro"); }
        }

        /// <summary>
        /// 课程名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; NotifyPropertyChanged("Name"); }
        }

        /// <summary>
        /// 所选的视频
        /// </summary>
        public List<DataModel.UploadWare.UploadWareDetail> SelectedVideoList
        {
            get { return _SelectedVideoList; }
            set { _SelectedVideoList = value; NotifyPropertyChanged("SelectedVideoList"); }
        }

        /// <summary>
        /// 是否免费（true 为免费课程）
        /// </summary>
        public bool IsFee
        {
            get { return _IsFee; }
            set { _IsFee = value; NotifyPropertyChanged("IsFee"); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; NotifyPropertyChanged("Price"); }
        }

        /// <summary>
        /// 网站上的课程ID，0 表示尚未发布
        /// </summary>
        public int RemoteWareID
        {
            get { return _RemoteWareID; }
            set { _RemoteWareID = value; NotifyPropertyChanged("RemoteWareID"); }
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
            // Reading the event into a local before testing it avoids invoking a delegate that
            // another thread unsubscribed after the check.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
