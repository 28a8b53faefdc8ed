/*
 * Kinds of source document, numbered from 1 so that the default value 0 matches no member.
 */
namespace CYTAVIO.Authware.VideoRecord
{
    public enum OriginalFileType
    {
        PowerPoint = 1,
        Word = 2,
        Pdf=3
    }
}
