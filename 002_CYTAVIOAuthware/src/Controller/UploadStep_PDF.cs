/*
 * Declares the upload delegates, one with a video ID and one adding the upload step and byte
 * counts, plus the three-step upload enum.
 */
using System;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Controller
{
    public delegate void uploadFinshed(Guid VideoID);
    public delegate void uploadProcess(Guid VideoID, int UploadStep, long total, long current);
}

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 上传课件步骤。
    /// 步骤1：上传所有课件文件、生产XML文件以及课件缩略图。
    /// 步骤2：上传课件相关数据到系统，完成后发布上传成功消息。
    /// 步骤3：检测课件是否可访问，不可访问移动到另一个文件夹。
    /// </summary>
    public enum UploadStep { Step1, Step2, Step3 }

}
