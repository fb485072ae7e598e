using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Creates the extensions named in the configuration's PlugIn table: the plug-in class
	/// itself or, for the Manager, its editor class. LoadPlugIn creates a new instance on each
	/// call; GetPlugIn keeps the instance it created for the name and returns it again.
	/// </summary>
	public class PlugInLoader
	{
		private ConfigDataSet config;
		private IObjectProvider objectProvider;
		private Dictionary<string, IPlugIn> loaded = new Dictionary<string, IPlugIn>();

		/// <param name="session">The session of the server link (may be null)</param>
		/// <param name="config">The configuration holding the PlugIn table</param>
		/// <param name="objectProvider">Handed on to each plug-in (may be null)</param>
		public PlugInLoader(ISession session, ConfigDataSet config, IObjectProvider objectProvider)
		{
			this.config = config;
			this.objectProvider = objectProvider;
		}

		/// <summary>
		/// The plug-in (or editor) of the name, created on the first call and kept.
		/// </summary>
		public IPlugIn GetPlugIn(ISession session, string plugInName, bool editor)
		{
			string key = plugInName + (editor ? "/editor" : "");
			IPlugIn plugIn;
			if (!loaded.TryGetValue(key, out plugIn))
			{
				plugIn = (IPlugIn)LoadPlugIn(session, plugInName, editor);
				loaded[key] = plugIn;
			}
			return plugIn;
		}

		/// <summary>
		/// A new instance of the plug-in (or of its editor), initialized with the plug-in's
		/// configuration.
		/// </summary>
		public object LoadPlugIn(ISession session, string plugInName, bool editor)
		{
			ConfigDataSet.PlugInRow row = FindPlugIn(plugInName);
			return Create(row, editor, row.IsConfigurationNull() ? null : row.Configuration);
		}

		/// <summary>
		/// A new instance of the plug-in (or of its editor), initialized with the configuration
		/// the site holds for it (an authenticator also through its own Initialize).
		/// </summary>
		public object LoadPlugIn(ISession session, Guid siteID, string plugInName, bool editor)
		{
			ConfigDataSet.PlugInRow row = FindPlugIn(plugInName);
			string configuration = row.IsConfigurationNull() ? null : row.Configuration;
			foreach (ConfigDataSet.AuthenticatorRow auth in config.Authenticator)
			{
				if (auth.RowState != DataRowState.Deleted && auth.SiteID == siteID && auth.PlugInID == row.PlugInID)
				{
					configuration = auth.IsConfigurationNull() ? null : auth.Configuration;
					break;
				}
			}
			object instance = Create(row, editor, configuration);
			if (instance is IAuthenticatorPlugIn)
				((IAuthenticatorPlugIn)instance).Initialize(new AuthInitInfo(configuration));
			return instance;
		}

		private ConfigDataSet.PlugInRow FindPlugIn(string plugInName)
		{
			foreach (ConfigDataSet.PlugInRow row in config.PlugIn)
			{
				if (row.RowState != DataRowState.Deleted && row.Name == plugInName)
					return row;
			}
			throw new ArgumentException("No extension named " + plugInName);
		}

		private object Create(ConfigDataSet.PlugInRow row, bool editor, string configuration)
		{
			bool hasClass = editor ? !row.IsEditorClassNameNull() : !row.IsClassNameNull();
			if (!hasClass)
				throw new ArgumentException("Extension " + row.Name + " has no " + (editor ? "editor " : "") + "class");
			string className = editor ? row.EditorClassName : row.ClassName;
			Type type = FindType(className, row.IsAssemblyPathNull() ? null : row.AssemblyPath);
			if (type == null)
				throw new ArgumentException("Class " + className + " of extension " + row.Name + " not found");
			object instance = Activator.CreateInstance(type);
			if (instance is IPlugIn)
				((IPlugIn)instance).Initialize(new PlugInInfo(row, configuration, objectProvider));
			return instance;
		}

		private static Type FindType(string className, string assemblyPath)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className, false);
				if (type != null)
					return type;
			}
			if (!string.IsNullOrEmpty(assemblyPath) && File.Exists(assemblyPath))
				return Assembly.LoadFrom(assemblyPath).GetType(className, false);
			return null;
		}

		private class PlugInInfo : IPlugInInfo
		{
			private ConfigDataSet.PlugInRow row;
			private string configuration;
			private IObjectProvider objectProvider;

			internal PlugInInfo(ConfigDataSet.PlugInRow row, string configuration, IObjectProvider objectProvider)
			{
				this.row = row;
				this.configuration = configuration;
				this.objectProvider = objectProvider;
			}

			public IObjectProvider ObjectProvider { get { return objectProvider; } }
			public Guid PlugInIdentifier { get { return row.PlugInID; } }
			public string PlugInName { get { return row.Name; } }
			public string AssemblyPath { get { return row.IsAssemblyPathNull() ? null : row.AssemblyPath; } }
			public bool IsSystemPlugIn { get { return row.System; } }
			public string PlugInConfiguration { get { return configuration; } }
			public string PlugInConfigurationPath { get { return row.IsConfigurationPathNull() ? string.Empty : row.ConfigurationPath; } }
		}
	}
}
