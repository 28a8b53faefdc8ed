/*
 * A dialog that shows the local videos of one ware in an embedded browser and returns the checked
 * ones as upload details. On Load it fetches the videos for WareID and formats each one into an
 * HTML item from a resource template. It then places the items and a base path into the page
 * template. On OK it reads the checked input elements and matches their values against VideoList
 * to fill SelectedList. It closes with DialogResult.OK only when at least one video was matched.
 */
using System;
using System.Windows.Forms;
using CYTAVIO.Authware.DataModel;
using System.Text;
using CYTAVIO.Authware.BusinessRule;
using System.Collections.Generic;
using static CYTAVIO.Authware.DataModel.UploadWare;

namespace CYTAVIO.Authware
{
    public partial class FrmSelectCourse : FormBase
    {
        public FrmSelectCourse()
        {
            InitializeComponent();
            this.BindEvent();
            // Starts empty, so a caller reads an empty list if the dialog is closed without OK.
            this.SelectedList = new List<UploadWareDetail>(); 
        }

        /// <summary>
        /// Read by the Load handler, so it has to be set before the form is shown.
        /// </summary>
        public Guid WareID
        {
            get;
            set;
        }

        public void BindEvent()
        {
            Paint += new PaintEventHandler(PaintBorder);
            PBClose.Click += (o, e) => Close();
            this.Load += (o, e) =>
            {
                BusinessRule.LocalVideo l = new BusinessRule.LocalVideo();
                VideoList = l.GetVideoList(WareID);
                StringBuilder sb1 = new StringBuilder();
                foreach (DataModel.LocalVideo v in VideoList)
                {
                    sb1.AppendLine(String.Format(Properties.Resources.HTMLSelectCourseItem, v.VideoID, v.VideoName, v.AddTime.ToString("yyyy-MM-dd"), Utility.Utility.GetFileSizeString(v.FileSize), Utility.Utility.GetTimeLengthString(v.TimeLength)));
                }
                string html = Properties.Resources.HTMLSelectCourse;
                html = html.Replace("{0}", sb1.ToString()).Replace("{1}", ("file://"+Application.StartupPath+"\\web\\").Replace("\\","/"));
                this.webBrowser1.DocumentText = html;
            };
            PBOK.Click += (o, e) =>
            {
                // Cleared so that repeated OK clicks after a failed check do not add the same
                // videos twice.
                this.SelectedList.Clear();
                HtmlElementCollection clist = this.webBrowser1.Document.GetElementsByTagName("input");
                foreach (HtmlElement el in clist)
                {
                    // Counts an input as selected only when the attribute reads as the exact
                    // string "True".
                    if (el.GetAttribute("checked") == "True")
                    {
                        string vid = el.GetAttribute("value");
                        // The Guid constructor throws a FormatException if the value is not a GUID
                        // string.
                        Guid v = new Guid(vid);
                        // A value that matches no video adds nothing, and every matching entry in
                        // VideoList adds one detail.
                        foreach (DataModel.LocalVideo lv in VideoList)
                        {
                            if (lv.VideoID == v)
                            {
                                // Every chosen video is marked for both download and online
                                // watching.
                                SelectedList.Add(new DataModel.UploadWare.UploadWareDetail()
                                {
                                    VideoID = lv.VideoID,
                                    AddTime = lv.AddTime,
                                    CheckSum = lv.CheckSum,
                                    FileName = lv.FileName,
                                    FileSize = lv.FileSize,
                                    TimeLength = lv.TimeLength,
                                    VideoName = lv.VideoName,
                                    VideoPath = lv.VideoPath,
                                    VideoType = lv.VideoType,
                                    IsDownLoading = 1,
                                    IsWatchOnline = 1
                                });
                            }
                        }
                    }
                }
                if (this.SelectedList.Count == 0)
                {
                    // The dialog stays open so the user can check a video and press OK again.
                    FrmAlert.Show("请选择视频课程");
                    return;
                }
                this.DialogResult = DialogResult.OK;                
                this.Close();
            };
        }
        public List<DataModel.LocalVideo> VideoList { get; set; }
        public List<UploadWareDetail> SelectedList { get; set; }
    }
}
