// Stand-in for the Azure role host: loads the role assembly named on the command line, creates its
// RoleEntryPoint, calls OnStart, then Run. The role's settings are this program's appSettings.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace RoleHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: RoleHost.exe <role assembly>");
                return 2;
            }
            var roleType = Assembly.LoadFrom(args[0]).GetTypes().Single(t => typeof(RoleEntryPoint).IsAssignableFrom(t) && !t.IsAbstract);
            var role = (RoleEntryPoint)Activator.CreateInstance(roleType);
            if (!role.OnStart())
                return 1;
            role.Run();
            return 0;
        }
    }
}
