using System;
using System.ServiceModel.Web;
using System.Threading;

namespace CrossSectionService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            new WebServiceHost(typeof(SVGService), new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/")).Open();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
