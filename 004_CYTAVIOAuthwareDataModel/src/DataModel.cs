/// <filename>DataModel.cs</filename>

using System;
using System.Collections.Generic;

namespace CYTAVIO.Authware.DataModel
{
    /// <summary>
    /// 视频表
    /// </summary>
    public class LocalVideo
    {
        /// <summary>视频ID</summary>
        public Guid VideoID { get; set; }

        /// <summary>视频名称</summary>
        public string VideoName { get; set; }

        /// <summary>视频本地路径</summary>
        public string VideoPath { get; set; }

        /// <summary>视频文件名称</summary>
        public string FileName { get; set; }

        /// <summary>原始文件路径</summary>
        public string SourceFile { get; set; }

        /// <summary>视频文件大小</summary>
        public long FileSize { get; set; }

        /// <summary>视频播放长度</summary>
        public int TimeLength { get; set; }

        /// <summary>校验和</summary>
        public byte[] CheckSum { get; set; }

        /// <summary>视频类型</summary>
        public string VideoType { get; set; }

        /// <summary>添加时间</summary>
        public DateTime AddTime { get; set; }
    }

    /// <summary>
    /// 产品表
    /// </summary>
    public class UploadWare
    {
        /// <summary>产品ID</summary>
        public Guid WareID { get; set; }

        /// <summary>产品名称</summary>
        public string WareName { get; set; }

        /// <summary>产品价格</summary>
        public decimal WarePrice { get; set; }

        /// <summary>视频分类ID</summary>
        public int WareSortID { get; set; }

        /// <summary>视频分类名称</summary>
        public string WareSortName { get; set; }

        /// <summary>视频简介</summary>
        public string WareIntroText { get; set; }

        /// <summary>上传状态：-1-视频失败，0-等待中；1-添加中:2-视频上架；3-添加成功</summary>
        public int UploadStatus { get; set; }

        /// <summary>文件数量</summary>
        public int FileCount { get; set; }

        /// <summary>上传成功后产品ID</summary>
        public int RemoteWareID { get; set; }

        /// <summary>操作员</summary>
        public string UserName { get; set; }

        /// <summary>
        /// Held as a long, unlike the int FileCount above it; nothing in this class ties
        /// VideoCount, FileCount or FileList.Count together, so the code that fills an UploadWare
        /// must keep them consistent itself.
        /// </summary>
        public long VideoCount { get; set; }

        /// <summary>上传文件列表</summary>
        public List<UploadWareDetail> FileList { get; set; }

        /// <summary>
        /// Each entry of FileList is one file in the product. It repeats most of the LocalVideo
        /// fields but has no SourceFile, and it adds per-file upload tracking: UploadStep,
        /// RemoteFileName and two int flags. Because the class is nested, code outside refers to it
        /// as UploadWare.UploadWareDetail. Unlike VideoConvertTask, it is not marked Serializable.
        /// </summary>
        public class UploadWareDetail
        {
            /// <summary>视频ID</summary>
            public Guid VideoID { get; set; }

            /// <summary>视频名称</summary>
            public string VideoName { get; set; }

            /// <summary>视频本地路径</summary>
            public string VideoPath { get; set; }

            /// <summary>视频文件名称</summary>
            public string FileName { get; set; }

            /// <summary>视频文件大小</summary>
            public long FileSize { get; set; }

            /// <summary>视频播放长度</summary>
            public int TimeLength { get; set; }

            /// <summary>校验和</summary>
            public byte[] CheckSum { get; set; }

            /// <summary>视频类型</summary>
            public string VideoType { get; set; }

            /// <summary>添加时间</summary>
            public DateTime AddTime { get; set; }

            /// <summary>上传进度：0-表示未上传，1-正在上传，2-上传视频成功，3-收费视频需要加密，4-MOV视频需要开始转码,5-转码完成后开始上传</summary>
            public int UploadStep { get; set; }

            /// <summary>加密后视频名称</summary>
            public string RemoteFileName { get; set; }

            /// <summary>
            /// A per-file int with no documented codes. The class accepts any int, so the meaning
            /// of each value is set only by the code that reads and writes it.
            /// </summary>
            public int IsDownLoading { get; set; }

            /// <summary>
            /// Another per-file int with no documented codes, kept beside IsDownLoading. As with
            /// that field, nothing here limits the values, so callers decide what each number
            /// means.
            /// </summary>
            public int IsWatchOnline { get; set; }
        }
    }

    /// <summary>
    /// 视频转换任务
    /// </summary>
    [Serializable]
    public class VideoConvertTask
    {
        /// <summary>任务ID</summary>
        public Guid TaskID { get; set; }

        /// <summary>原始视频路径</summary>
        public string SourceFile { get; set; }

        /// <summary>目标视频路径</summary>
        public string TargetPath { get; set; }

        /// <summary>
        /// Stored as free text, unlike the numeric codes used by UploadStatus and UploadStep, so
        /// there is no fixed set of values to check against. Since the class is marked
        /// Serializable, this value is included when a task is serialized.
        /// </summary>
        public string State { get; set; }
    }

    /// <summary>
    /// 视频分类
    /// </summary>
    public class VideoSort
    {
        /// <summary>分类ID</summary>
        public int SortID { get; set; }

        /// <summary>分类名称</summary>
        public string SortName { get; set; }

        /// <summary>分类父ID</summary>
        public int SortPID { get; set; }
    }
}
