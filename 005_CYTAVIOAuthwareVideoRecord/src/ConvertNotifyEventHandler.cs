/*
 * Signature for handlers that receive a ConvertNotifyEventArgs and its sender.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void ConvertNotifyEventHandler(object sender, ConvertNotifyEventArgs e);
}
