// Stand-in for the book service, written for this project: serves its data folder at the address
// given on the command line (default http://localhost:5080/) until the process is stopped.
using System;
using System.IO;
using System.Threading;

namespace ReaderServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://localhost:5080/";
            BookService service = new BookService(url, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            service.Start();
            Console.WriteLine("Book service stand-in listening at " + service.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
