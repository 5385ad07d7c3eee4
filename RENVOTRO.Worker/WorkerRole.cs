/*
 * Runs a photo thumbnail handler on its own thread as an Azure worker role and keeps the role
 * alive until that handler returns. OnStart first points storage account configuration at role
 * settings, and OnStop asks each handler in the list to stop.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.ServiceRuntime;
using Microsoft.WindowsAzure.StorageClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using RENVOTRO.Handlers;

namespace RENVOTRO.Worker
{
	public class WorkerRole : RoleEntryPoint
	{
		/// <summary>
		/// Stores all the request handlers
		/// </summary>
		private IList<BaseHandler> handlers;

		/// <summary>
		/// Applies the current value now, then again whenever that setting changes; if the setter
		/// rejects the new value, the role instance asks to be recycled.
		/// </summary>
		private static void SetConfigurationOption(string configName, Func<string, bool> configSetter)
		{
			configSetter(RoleEnvironment.GetConfigurationSettingValue(configName));

			RoleEnvironment.Changed += (sender, arg) =>
			{
				if (arg.Changes.OfType<RoleEnvironmentConfigurationSettingChange>()
					 .Any(change => (change.ConfigurationSettingName == configName)))
				{
					if (!configSetter(RoleEnvironment.GetConfigurationSettingValue(configName)))
					{
						RoleEnvironment.RequestRecycle();
					}
				}
			};
		}

		public override bool OnStart()
		{
			// CloudStorageAccount now reads its settings through SetConfigurationOption.
			CloudStorageAccount.SetConfigurationSettingPublisher(SetConfigurationOption);

			return base.OnStart();
		}

		public override void Run()
		{
			Trace.Write("Worker Process entry point called", "Information");

			handlers = new List<BaseHandler>();

			PhotoThumbnailHandler thumbnailHandler = new PhotoThumbnailHandler(5000);

			Thread t = new Thread(new ThreadStart(thumbnailHandler.Run));
			t.Start();

			foreach (BaseHandler h in handlers)
			{
				Thread thread = new Thread(new ThreadStart(h.Run));
				thread.Start();
			}
			// Added after the threads start, so OnStop stops it without a second thread running it.
			handlers.Add(thumbnailHandler);

			// Returning from Run ends the role instance, so Run blocks here until the thumbnail
			// handler finishes.
			t.Join();

			Trace.Write("Shutdown Naturally", "Information");
		}

		public override void OnStop()
		{
			// tell each handler in turn that you're stopping.
			foreach (BaseHandler h in handlers)
			{
				// Nothing here waits for a handler's thread to exit.
				h.Stop();
			}

			base.OnStop();
		}
	}
}
