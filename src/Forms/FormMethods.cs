/*
 * Numbers three download-view operations: GetPackets, GetOlogies and SearchBook, from zero.
 */
namespace ZalbeVex.Forms
{
    public enum FormMethods
    {
        uctDownloadBook_GetPackets = 0,
        uctDownloadBook_GetOlogies = 1,
        uctDownloadBook_SearchBook = 2,
    }
}
