/*
 * Signature for handlers that receive a ConvertCompletedEventArgs and its sender.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void ConvertCompletedEventHandler(object sender, ConvertCompletedEventArgs e);
}
