using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 構文解析.Tests
{
	public class JobTests
	{
		[Fact]
		public void Start_ShowsExample1() => Window.Run(w => {
			Assert.Equal("構文解析・逆ポーランド記法・実行", w.Form.Text);
			Assert.StartsWith("  a(0) = 10 : a(1) = 26 : a(2) = 3", w.Text);
		});

		[Fact]
		public void Evaluate_Example1() => Window.Run(w => {
			Assert.Equal(new[] { "最小値 = 3" }, w.Run(w.Text));
		});
	}
}
