/*
 * Callback signature that delivers a recording error as a message string.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public delegate void RecordErrorHandler(string errorMessage);
}
