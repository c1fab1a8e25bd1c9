// Stand-in for the courier's REST service, which can't be reached from here: it books, looks up
// zones, tracks and cancels shipments in memory, answering in the service's JSON shapes.
using System;
using System.Threading;

namespace Dalrabex.Stub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var servidor = new ServidorDalrabex(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
            servidor.Iniciar();
            Console.WriteLine("Dalrabex stub a escutar em " + servidor.Prefixo);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
