/*
 * Signature for handlers that receive a ConvertErrorEventArgs and its sender.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void ConvertErrorEventHandler(object sender, ConvertErrorEventArgs e);
}
