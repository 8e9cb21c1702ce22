// The device host's console: Device.exe <app assembly> starts the app on the Android stand-in and
// reads commands from stdin (help lists them).
using System;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono Device.exe <app assembly (.dll)>");
                return 2;
            }
            var phone = Phone.Start(args[0]);
            Console.WriteLine(phone.Screen());
            while (true)
            {
                Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null)
                    break;
                if (line.Trim() == "quit")
                    break;
                try
                {
                    Console.WriteLine(phone.Execute(line));
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            Environment.Exit(0);
            return 0;
        }
    }
}
