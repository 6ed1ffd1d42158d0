/*
 * Names the background jobs frmDataProgress.CallMethod can start, one per member.
 */
namespace ZalbeVex
{
    public enum FormMethods
    {
        // uctDownloadBook
        uctDownloadBook_GetPackets,
        uctDownloadBook_GetOlogies,
        uctDownloadBook_SearchBook
    }
}
