using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 構文解析.Tests
{
	/// <summary>
	/// The main window as a user has it: every test runs on the one UI thread, and a timer answers
	/// each message box (recording its text) and each file dialog while they are open.
	/// </summary>
	public sealed class Window : IDisposable
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static Window()
		{
			var thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action<Window> test)
		{
			Exception error = null;
			var done = new ManualResetEventSlim();
			work.Add(() => {
				try { using (var window = new Window()) test(window); }
				catch (Exception e) { error = e; }
				finally { done.Set(); }
			});
			if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("the window did not answer");
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
		}

		public readonly Form1 Form = new Form1();
		public readonly List<string> Messages = new List<string>();
		public Func<string, DialogResult> Answer = text => DialogResult.OK;
		public Action<Form> FileDialog;
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
		readonly HashSet<Form> answered = new HashSet<Form>();

		Window()
		{
			timer.Tick += (sender, e) => {
				foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) {
					if (form == Form || form is Form2 || !answered.Add(form)) continue;
					if (form.GetType().Name == "MessageBoxForm") {
						var text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
						Messages.Add(text);
						form.DialogResult = Answer(text);
					}
					else if (FileDialog != null) FileDialog(form);
					else answered.Remove(form);
				}
			};
			timer.Start();
			Form.Show();
		}

		public T Get<T>(string name) where T : Control => (T)Form.Controls[name];
		public string Text { get => Get<TextBox>("textBox1").Text; set => Get<TextBox>("textBox1").Text = value; }
		public void Press(string button) => Get<Button>(button).PerformClick();
		public void Menu(int menu, int item)
		{
			answered.Clear(); // a file dialog is the same form each time it is shown
			Form.Menu.MenuItems[menu].MenuItems[item].PerformClick();
		}
		/// <summary>Answers the next file dialogs with this file name.</summary>
		public void ChooseFile(string path) => FileDialog = dialog => {
			dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			((Button)dialog.AcceptButton).PerformClick();
		};
		public string[] Lines(string listBox) => Get<ListBox>(listBox).Items.Cast<object>().Select(o => o.ToString()).ToArray();

		/// <summary>文の解析, then 評価; returns the dialogs the run showed.</summary>
		public List<string> Run(string program)
		{
			Text = program;
			Press("button1");
			Press("button3");
			return Messages;
		}

		/// <summary>The value of a variable as 変数値 shows it ("" for none).</summary>
		public string Var(string name) =>
			Lines("listBox3").Where(l => l.StartsWith(name + "\t")).Select(l => l.Substring(l.LastIndexOf('\t') + 1)).LastOrDefault() ?? "";

		public void Dispose()
		{
			timer.Stop();
			foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
			Form.Dispose();
			timer.Dispose();
		}
	}
}
