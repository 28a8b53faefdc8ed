/*
 * Signature for handlers that receive a ConvertingEventArgs and its sender.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void ConvertingEventHandler(object sender, ConvertingEventArgs e);
}
