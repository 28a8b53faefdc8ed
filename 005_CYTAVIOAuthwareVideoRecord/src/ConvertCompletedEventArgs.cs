/*
 * Event data that carries the FileInfo given to its constructor; NewFileInfo exposes it, and the
 * setter is private.
 */
using System;
using System.IO;

namespace CYTAVIO.Authware.VideoRecord
{
    public class ConvertCompletedEventArgs : EventArgs
    {
        public ConvertCompletedEventArgs(FileInfo info)
        {
            this.newFileInfo = info;
        }

        private FileInfo newFileInfo;

        public FileInfo NewFileInfo
        {
            get { return newFileInfo; }
            private set { newFileInfo = value; }
        }
    }
}
