/*
 * Holds one collection's identifier, name, book count, parent identifier and system flag, with a
 * success flag and message.
 */
namespace ZalbeVex
{
    public class RequestCollection
    {
        public bool Success { get; set; }
        public string CollectionID { get; set; }
        public string CollectionName { get; set; }
        public int TotalBooks { get; set; }
        public string ParentID { get; set; }
        public bool IsSystem { get; set; }
        public string Message { get; set; }

        public RequestCollection()
        { }
    }
}
