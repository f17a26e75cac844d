/*
 * Hosts SVGService at the URI in the first argument, else a local default.
 */
using System;
using System.ServiceModel.Web;

namespace CrossSectionService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            new WebServiceHost(typeof(SVGService), new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/")).Open();
            // Waits forever so the open host keeps serving.
            System.Threading.Thread.Sleep(-1);
        }
    }
}
