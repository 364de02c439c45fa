using System;
using System.Linq;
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

		/// <summary>
		/// Runs act once on the first open form that matches, as soon as it shows: the way a test
		/// answers a modal dialog that the code under test opens.
		/// </summary>
		public static void When(Func<Form, bool> match, Action<Form> act)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in System.Windows.Forms.Application.OpenForms)
				{
					if (f.Visible && match(f))
					{
						timer.Stop();
						timer.Dispose();
						act(f);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Answers every form that matches with the button of that text until disposed: for the
		/// random encounters that advancing the clock may bring up.
		/// </summary>
		public static IDisposable Always(Func<Form, bool> match, string button)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
					if (f.Visible && match(f)) Click(f, button);
			};
			timer.Start();
			return timer;
		}

		public static void When<T>(Action<T> act) where T : Form
		{
			When(f => f is T, f => act((T)f));
		}

		/// <summary>Answers the next message box with the button of that text.</summary>
		public static void Answer(string button)
		{
			When(f => f.GetType().Name == "MessageBoxForm", f => Click(f, button));
		}

		/// <summary>The file name box of Mono's file dialog: the plain combo box that does not list filters.</summary>
		public static ComboBox FileNameBox(Form dialog)
		{
			return Find<ComboBox>(dialog, c => c.GetType() == typeof(ComboBox) && !c.Items.Cast<object>().Any(o => o.ToString().Contains("*")));
		}

		/// <summary>Answers the next file dialog whose title starts so with the file and its OK button.</summary>
		public static void ChooseFile(string title, string file, string button)
		{
			When(f => f.Text.StartsWith(title), f =>
			{
				FileNameBox(f).Text = file;
				Click(f, button);
			});
		}

		/// <summary>A property of an object, public or not.</summary>
		public static object Prop(object o, string name)
		{
			return o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o, null);
		}

		/// <summary>Clicks a button even where Mono has not created it yet (a side-bar tile not
		/// scrolled into view), as OnClick is what a click raises.</summary>
		public static void Press(Control button)
		{
			Call(button, "OnClick", EventArgs.Empty);
		}

		/// <summary>Clicks the button with that text anywhere on the form.</summary>
		public static void Click(Control parent, string text)
		{
			Button b = Find<Button>(parent, c => c.Text.Replace("&", "") == text);
			if (b == null) throw new InvalidOperationException("no button " + text + " on " + parent.Text);
			b.PerformClick();
		}

		public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T t = c as T;
				if (t != null && match(t)) return t;
				T inner = Find(c, match);
				if (inner != null) return inner;
			}
			return null;
		}

		public static MenuItem Menu(Menu parent, params string[] path)
		{
			foreach (MenuItem mi in parent.MenuItems)
			{
				if (mi.Text.Replace("&", "") != path[0]) continue;
				if (path.Length == 1) return mi;
				return Menu(mi, path.Skip(1).ToArray());
			}
			throw new InvalidOperationException("no menu " + string.Join(" > ", path));
		}

		public MenuItem Menu(params string[] path)
		{
			return Menu(Frame.Menu, path);
		}

		public static T Static<T>(Type type, string name)
		{
			return (T)type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
		}

		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (m != null) return m.Invoke(o, args);
			}
			throw new MissingMethodException(o.GetType().Name, name);
		}

		/// <summary>The control of a touch pane of the frame, by the pane's name.</summary>
		public Control Pane(string name)
		{
			foreach (TouchBar bar in Field<TouchBar[]>(Frame, "m_TouchBars"))
				if (bar != null && bar.FindPane(name) != null) return bar.FindPane(name).Control;
			throw new InvalidOperationException("no pane " + name);
		}

		/// <summary>Campaign > New Campaign with the dialog answered: name and date.</summary>
		public void NewCampaign(string name, Rennodex.Basics.RennodexTime time)
		{
			When<Rennodex.Basics.CampaignDialog>(d =>
			{
				Field<TextBox>(d, "m_TextName").Text = name;
				d.DateTime = time;
				Click(d, "OK");
			});
			Menu("Campaign", "New Campaign").PerformClick();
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
