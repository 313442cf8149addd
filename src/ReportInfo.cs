/*
 * Report metadata strings: title, author, subject, comment and keywords, each null until set.
 */
namespace ReportGenerator
{
    public class ReportInfo
    {
        public string Title { get; set; }

        public string Author { get; set; }

        public string Subject { get; set; }

        public string Comment { get; set; }

        public string Keywords { get; set; }
    }
}
