/*
 * Holds a curriculum's identifier and name, with a success flag and message.
 */
namespace ZalbeVex
{
    public class RequestCurriculum
    {
        public bool Success { get; set; }
        public string CurriculumID { get; set; }
        public string CurriculumName { get; set; }
        public string Message { get; set; }

        public RequestCurriculum()
        { }
    }
}
