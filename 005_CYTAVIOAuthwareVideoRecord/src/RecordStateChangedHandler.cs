/*
 * Callback signature that reports a new VideoRecordFFMPEG.RecordStates value.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void RecordStateChangedHandler(VideoRecordFFMPEG.RecordStates status);
}
