using System;
using System.Linq;
using Xunit;

namespace 構文解析.Tests
{
	/// <summary>The rules that 文の解析 and 評価 rest on, each through the window.</summary>
	public class LanguageTests
	{
		[Theory]
		// if/else inside a for, a while left by break, nested loops
		[InlineData("s = \"\"\nfor i = 0; i < 3; i++\n  j = 0\n  while 1\n    j++\n    if j > i then\n      break\n    end if\n  wend\n  if i == 1 then\n    s = s + \"a\"\n  else\n    s = s + j\n  end if\nnext\nMsgBox(s)", "1a3")]
		// repeat left by break; until 0 alone would never end
		[InlineData("i = 0\nrepeat\n  i++\n  if i == 3 then\n    break\n  end if\nuntil 0\nMsgBox(i)", "3")]
		// a for whose condition fails at once runs no pass
		[InlineData("n = 0\nfor i = 5; i < 3; i++\n  n++\nnext\nMsgBox(n + \" \" + i)", "0 5")]
		// a variable is passed by reference, an expression by value, an array element by reference
		[InlineData("x = 1 : a(1) = 2\nz = f(x + 0, a(1))\nw = f(x, 0)\nMsgBox(x + \" \" + a(1))\nend\nfunction f(A, B)\nA = A + 10 : B = 20\nreturn 0", "11 20")]
		// dim makes locals that hide the caller's variables and go at return
		[InlineData("x = 5\ny = 1 + f(1)\nMsgBox(x + \" \" + y)\nend\nfunction f(A)\ndim x, b(2)\nx = 7\nb(2) = A + x\nreturn b(2)", "5 9")]
		// a string right before ':' or '_' ends there
		[InlineData("s = \"a\": t = 1: MsgBox(s + t)", "a1")]
		[InlineData("MsgBox(\"a\"_\r\n + \"b\")", "ab")]
		// priorities, unary minus, exponents, "" inside a string
		[InlineData("MsgBox(2 + 3 * 4 ^ 2 - (-1) + 1.5E+3 + 2E1 + 7 mod 4)", "1574")]
		[InlineData("MsgBox(\"a\"\"b\")", "a\"b")]
		// a ')' or ',' that closes nothing is passed over; mod by a number that cuts to 0
		[InlineData("x = (1 + 2)) : y = 4, 5 : MsgBox(x + y)", "7")]
		[InlineData("MsgBox(5 mod 0.5)", "計算できません")]
		public void Runs(string program, string shown) => Window.Run(w => {
			Assert.Equal(shown, w.Run(program).First());
		});

		[Fact]
		public void End_StopsTheRun() => Window.Run(w => {
			Assert.Equal(new[] { "a", "プログラムの終了です。カウンタ=5" }, w.Run("MsgBox(\"a\")\nend\nMsgBox(\"b\")"));
		});

		[Fact]
		public void Dim_MakesEveryElementOfAnArray() => Window.Run(w => {
			w.Run("dim a(1,2)");
			var names = w.Lines("listBox3").Where(l => l.StartsWith("a(")).Select(l => l.Split('\t')[0]);
			Assert.Equal(new[] { "a(0,0)", "a(0,1)", "a(0,2)", "a(1,0)", "a(1,1)", "a(1,2)" }, names);
		});

		[Fact]
		public void BlankStatement_WritesNothing() => Window.Run(w => {
			w.Text = "x = 1 :   : y = 2";
			w.Press("button1");
			Assert.Equal(new[] { "0\tStNo\t0", "1\tName\tx", "2\tNumber\t1", "3\t=", "4\tStNo\t1", "5\tName\ty", "6\tNumber\t2", "7\t=" }, w.Lines("listBox4"));
		});

		[Theory]
		[InlineData("if 1 then\nx = 1", "endifが足りません。")]
		[InlineData("end if\nend if", "endifに対応するifがありません。")]
		[InlineData("while 1", "wendが足りません。")]
		[InlineData("repeat", "untilが足りません。")]
		[InlineData("for i = 0; i < 1; i++", "nextが足りません。")]
		[InlineData("next\nwend", "ループの対応がとれません")]
		[InlineData("x = *", "001 区切記号の位置の誤り")]
		[InlineData("x 1", "002 名前の位置または演算子の誤り")]
		public void Parse_ReportsErrors(string program, string message) => Window.Run(w => {
			w.Text = program;
			w.Press("button1");
			Assert.Equal(new[] { message }, w.Messages);
		});

		[Fact]
		public void Parse_StartsEachPassAfresh() => Window.Run(w => {
			w.Text = "while 1";
			w.Press("button1");
			w.Text = "x = 1";
			w.Press("button1");
			Assert.Equal(new[] { "wendが足りません。" }, w.Messages);
		});
	}
}
