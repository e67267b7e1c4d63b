using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SIP.Tests
{
	/// <summary>
	/// Reaches the forms' private controls and handlers, and answers the modal windows they open.
	/// </summary>
	internal static class Ui
	{
		private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Members).GetValue(owner);
		}

		public static void Click(object owner, string handler)
		{
			owner.GetType().GetMethod(handler, Members).Invoke(owner, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs answer on the next visible form that match accepts, from inside its modal loop.
		/// </summary>
		public static void WhenShown(Func<Form, bool> match, Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if (form != null)
				{
					timer.Stop();
					answer(form);
				}
			};
			timer.Start();
		}

		public static void WhenShown<T>(Action<T> answer) where T : Form
		{
			WhenShown(f => f is T, f => answer((T)f));
		}

		/// <summary>
		/// Closes the next message box and returns a function that gives its text once it closed.
		/// </summary>
		public static Func<string> DismissMessageBox()
		{
			string text = null;
			WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				text = (string)f.GetType().GetField("msgbox_text", Members).GetValue(f);
				f.Close();
			});
			return () => text;
		}
	}
}
