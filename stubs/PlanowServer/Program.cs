// Stand-in for the Planow+ web service: the console start of PlanowService.
using System;
using System.Linq;
using System.Threading;

namespace PlanowServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PlanowServer <port> <data folder> [<user>:<password>[:admin]]...");
                return 2;
            }
            PlanowService service = new PlanowService(int.Parse(args[0]), args[1], args.Skip(2));
            service.Start();
            Console.WriteLine("Planow+ stand-in listening on http://127.0.0.1:{0}/ (data: {1})", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
