// Stand-in for Microsoft.WindowsAzure.ServiceRuntime (not served by any registry): the role's
// settings are the host process's appSettings, and the stand-in host never changes them.
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Threading;

namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public abstract class RoleEntryPoint
    {
        public virtual bool OnStart()
        {
            return true;
        }

        public virtual void Run()
        {
            Thread.Sleep(Timeout.Infinite);
        }

        public virtual void OnStop()
        {
        }
    }

    public abstract class RoleEnvironmentChange
    {
    }

    public class RoleEnvironmentConfigurationSettingChange : RoleEnvironmentChange
    {
        public string ConfigurationSettingName { get; set; }
    }

    public class RoleEnvironmentChangedEventArgs : EventArgs
    {
        public ReadOnlyCollection<RoleEnvironmentChange> Changes { get; set; }
    }

    public static class RoleEnvironment
    {
        /// <summary>
        /// Never raised: the stand-in host's settings do not change while it runs.
        /// </summary>
        public static event EventHandler<RoleEnvironmentChangedEventArgs> Changed;

        public static string GetConfigurationSettingValue(string configurationSettingName)
        {
            var value = ConfigurationManager.AppSettings[configurationSettingName];
            if (value == null)
                throw new InvalidOperationException("The role has no setting '" + configurationSettingName + "'.");
            return value;
        }

        /// <summary>
        /// The stand-in host has nothing to restart the role, so a recycle ends its process.
        /// </summary>
        public static void RequestRecycle()
        {
            Environment.Exit(0);
        }
    }
}
