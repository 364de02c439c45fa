using System;
using System.Reflection;
using System.Windows.Forms;
using ApplicationFramework;
using Rennodex.Application;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>
	/// The program as it starts: one MainFrame for the whole run (the service registry is static
	/// and lives as long as the frame), built and shown so that its Load runs DoStartup.
	/// </summary>
	public class App : IDisposable
	{
		public readonly MainFrame Frame;

		public App()
		{
			System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
			Frame = new MainFrame();
			Frame.Show();
			System.Windows.Forms.Application.DoEvents();
		}

		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public void Dispose()
		{
			Frame.Hide();
		}
	}

	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<App>
	{
	}
}
