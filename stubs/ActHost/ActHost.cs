// Stand-in for Sage ACT! itself (a host program that can't be had): loads the ACT! plug-ins of
// an assembly, logs on to a database by PAD file (raising AfterLogon), serves until "quit" or
// the end of its input, then logs off (raising BeforeLogoff).
using System;
using System.Collections.Generic;
using System.Reflection;
using Act.UI;

namespace ActHost
{
	public class ActHost
	{
		public static void Main(string[] args)
		{
			if (args.Length != 4)
			{
				Console.WriteLine("Usage: ActHost.exe PLUGIN.dll PADFILE USER PASSWORD");
				return;
			}
			ActApplication application = new ActApplication();
			List<IPlugin> plugins = new List<IPlugin>();
			foreach (Type type in Assembly.LoadFrom(args[0]).GetTypes())
			{
				if (typeof(IPlugin).IsAssignableFrom(type) && !type.IsAbstract)
				{
					IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
					plugin.OnLoad(application);
					plugins.Add(plugin);
				}
			}
			application.LogOn(args[1], args[2], args[3]);
			Console.WriteLine("ACT! is running with " + plugins.Count + " plug-in(s); type quit to stop.");
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
			}
			application.LogOff();
			foreach (IPlugin plugin in plugins)
				plugin.OnUnLoad();
			Console.WriteLine("ACT! stopped.");
		}
	}
}
