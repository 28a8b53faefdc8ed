/*
 * Lists the form states for the index, class, video-convert, unfinished-upload and published
 * views.
 */
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.ViewModel;
using CYTAVIO.Authware.VideoRecord;
using System;
using System.Windows.Forms;
namespace CYTAVIO.Authware
{
    internal enum FormState { Index, MyClass, VideoConvert, UnFinishedUpload, PublishedClass}
}
