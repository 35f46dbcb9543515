/*
 * Checks each job of the main window as a user would do it. Window.Run gives every test a fresh
 * Form1, which the test drives through control names, menu positions and the example list. The
 * test then checks the text box, the list boxes and the message-box texts that Window records.
 * Message boxes are answered OK unless Answer is replaced. File dialogs are answered only after
 * ChooseFile has set FileDialog, so that call must come before the menu click that opens the
 * dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace 構文解析.Tests
{
	/// <summary>One test for each job of shared/JOBS.md, through the window.</summary>
	public class JobTests
	{
		[Fact]
		public void Start_ShowsTheWindowWithExample1() => Window.Run(w => {
			Assert.Equal("構文解析・逆ポーランド記法・実行", w.Form.Text);
			Assert.StartsWith("  a(0) = 10 : a(1) = 26 : a(2) = 3", w.Text);
		});

		[Fact]
		public void Examples_PutTheirProgramInTheTextBox() => Window.Run(w => {
			var examples = w.Get<ListBox>("listBox5");
			// Indexes 0 to 6 of this list are the examples that Evaluate_RunsEachExample runs, one
			// per InlineData row.
			Assert.Equal(7, examples.Items.Count);
			examples.SelectedIndex = 6;
			Assert.Contains("function fn(N)", w.Text);
			examples.SelectedIndex = 1;
			Assert.Contains("while i<5", w.Text);
		});

		[Fact]
		public void Parse_ListsTheWholeCode() => Window.Run(w => {
			w.Press("button1");
			var code = w.Lines("listBox4");
			// Each code line is its index, a tab, its kind and, where there is one, a tab and a
			// value.
			Assert.Equal("0\tStNo\t0", code[0]);
			Assert.Contains(code, l => l.EndsWith("\tthen"));
			Assert.Contains(code, l => l.EndsWith("\tgoto"));
			Assert.Empty(w.Messages);
		});

		[Theory]
		[InlineData(0, "最小値 = 3", "m", "3")]
		[InlineData(1, "階乗 = 24", "Fact", "24")]
		[InlineData(2, "合計 = 15", "Sum", "15")]
		[InlineData(3, "end", "x", "3")]
		[InlineData(4, "end", "y", "-10")]
		[InlineData(5, "実行前 x=10 y=20|実行後 x=20 y=10|end", "y", "10")]
		[InlineData(6, "階乗 x=24|end", "x", "24")]
		public void Evaluate_RunsEachExample(int example, string dialogs, string variable, string value) => Window.Run(w => {
			w.Get<ListBox>("listBox5").SelectedIndex = example;
			// The closing dialog also shows a counter, so it becomes "end" before the dialogs are
			// joined with '|' in the order shown; example 5 gives three parts.
			var shown = w.Run(w.Text).Select(m => m.StartsWith("プログラムの終了です。カウンタ=") ? "end" : m);
			Assert.Equal(dialogs, string.Join("|", shown));
			Assert.Equal(value, w.Var(variable));
			// An empty program stack at the end shows that every function call has returned.
			Assert.Equal("プログラムスタック (0)", w.Lines("listBox3").Last());
		});

		[Fact]
		public void Reset_ClearsVariablesAndStacks() => Window.Run(w => {
			w.Run(w.Text);
			Assert.Equal("3", w.Var("m"));
			w.Press("button2");
			// After reset only the header line, blank separators, the function heading and an
			// empty program stack remain, so m is gone.
			Assert.Equal(new[] { "**PC = 0    StNo = 12", "", "", "関数名", "", "プログラムスタック (0)" }, w.Lines("listBox3"));
		});

		[Fact]
		public void DebugMode_ShowsEachStepUntilCancel() => Window.Run(w => {
			var debug = w.Get<CheckBox>("checkBox1");
			debug.Checked = true;
			w.Text = "x = 1";
			w.Press("button1");
			Assert.Equal("解析する文[x = 1]", w.Messages[0]);
			Assert.Equal(new[] { "Name\tx", "Delimiter\t=", "Number\t1" }, w.Lines("listBox1"));
			// listBox1 holds the tokens and listBox2 the reverse Polish order, here x, 1, then =.
			Assert.Equal(new[] { "Name\tx", "Number\t1", "=\t=" }, w.Lines("listBox2"));
			Assert.True(debug.Checked);

			w.Messages.Clear();
			// Cancel on the first step dialog turns debug mode off, yet the run still completes
			// and sets x.
			w.Answer = text => DialogResult.Cancel;
			w.Press("button3");
			Assert.Single(w.Messages);
			Assert.False(debug.Checked);
			Assert.Equal("1", w.Var("x"));
		});

		[Fact]
		public void Open_ReadsTheChosenFile() => Window.Run(w => {
			var path = Path.GetTempFileName();
			// Encoding.Default is used on both sides so the non-ASCII text survives the program's
			// read.
			File.WriteAllText(path, "MsgBox(\"開いた\")", Encoding.Default);
			w.ChooseFile(path);
			w.Menu(0, 0);
			Assert.Equal("MsgBox(\"開いた\")", w.Text);
			File.Delete(path);
		});

		[Fact]
		public void Save_WritesTheTextBox() => Window.Run(w => {
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			w.ChooseFile(path);
			w.Text = "x = 1";
			w.Menu(0, 1); // 上書き保存 with no file yet asks for a name
			Assert.Equal("x = 1", File.ReadAllText(path, Encoding.Default));

			// Once a name is known, overwrite must save without asking; any dialog that opens is
			// flagged and closed.
			var asked = false;
			w.FileDialog = dialog => { asked = true; dialog.Close(); };
			w.Text = "x = 2";
			w.Menu(0, 1);
			Assert.False(asked);
			Assert.Equal("x = 2", File.ReadAllText(path, Encoding.Default));

			// FileDialog still closes dialogs, so ChooseFile is needed again before Save As.
			var other = path + ".txt";
			w.ChooseFile(other);
			w.Menu(0, 2); // 名前をつけて保存
			Assert.Equal("x = 2", File.ReadAllText(other, Encoding.Default));
			File.Delete(path);
			File.Delete(other);
		});

		[Fact]
		public void Exit_ClosesTheWindow() => Window.Run(w => {
			w.Menu(0, 4);
			Assert.True(w.Form.IsDisposed);
		});

		[Fact]
		public void GrammarHelp_ShowsEachTopic() => Window.Run(w => {
			w.Menu(1, 0);
			var help = Application.OpenForms.OfType<Form2>().Single();
			var topics = (ListBox)help.Controls["listBox1"];
			var text = (TextBox)help.Controls["textBox1"];
			Assert.Equal(4, topics.Items.Count);
			for (int i = 0; i < 4; i++) {
				topics.SelectedIndex = i;
				// Topic i starts with CRLF, a space and i+1, e.g. index 2 starts "\r\n 3.".
				Assert.StartsWith("\r\n " + (i + 1) + ".", text.Text);
			}
		});
	}
}
