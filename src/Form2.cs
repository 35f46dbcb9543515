/*
 * A help dialog that shows the grammar of a small interpreter language in a large multiline text
 * box. The list box on the left offers four topics, and choosing one calls a matching method that
 * replaces the whole text box contents with that topic's help text. The form's Load event shows
 * the first topic, so the short text set in the designer is replaced before the form is seen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 構文解析 {
	/// <summary>
	/// Form2 の概要の説明です。
	/// </summary>
	public class Form2 : System.Windows.Forms.Form {
		/// <summary>
		/// The output area for the help text; each topic method assigns Text outright instead of
		/// appending to it.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// The order of the items added to this list box must match the case numbers in
		/// listBox1_SelectedIndexChanged, because the selection index alone chooses which topic is
		/// shown.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Fixed introductory text set in the designer; no code in this class changes it.
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form2() {
			//
			// 必須の設計機能をサポートするのに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Designer components are released only on explicit disposal, not during finalization,
			// while base.Dispose runs in both cases.
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()  {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new System.Drawing.Point(176, 8);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(632, 464);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "1. 一文の記述";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // listBox1
            // 
            this.listBox1.ItemHeight = 12;
            this.listBox1.Items.AddRange(new object[] {
            "一文の記述",
            "文の種類",
            "演算子の種類",
            "配列についての特記事項"});
            this.listBox1.Location = new System.Drawing.Point(8, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(160, 64);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 56);
            this.label1.TabIndex = 2;
            this.label1.Text = "本インタプリタは，言語処理系の基本的な動作を学ぶためのものです。したがって，なるべく簡便な文法にしています。";
            // 
            // Form2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(850, 478);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form2";
            this.Text = "簡易インタプリタ言語の文法";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void Form2_Load(object sender, System.EventArgs e) {
			// Fills the text box with topic 1, the same text shown when list index 0 is chosen.
			文の記述();
		}

		private void 文の記述() {
			// Lines are joined with "\r\n" because a multiline TextBox breaks lines only on CRLF.
			textBox1.Text = "\r\n 1. 一文の記述\r\n" +
				"    ・指定のない限り1行に1文。\r\n" + 
				"    ・1行に複数の文を記述するときはコロン(:)で区切る。\r\n" +
				"    ・文が次の行にわたるときは，アンダーバー( _ )を最後につける。\r\n" +
				"    ・注釈はなし。";
			}
			private void 制御構造() {
			textBox1.Text = "\r\n 2.文の種類\r\n" + 
				" (1)if構造\r\n" +
				"       if 論理式 then\r\n" +
				"       else\r\n" +
				"       end if\r\n" +
				"     または\r\n" +
				"       if 論理式 then\r\n" +
				"       end if\r\n " +
				"\r\n (2)while構造\r\n" +
				"       while 論理式 \r\n" +
				"       wend\r\n " +
				"\r\n (3)repeat構造\r\n" +
				" \u3000    repeat \r\n"+"   　  until 論理式\r\n " +
				"\r\n (4)for構造\r\n" +
				"       for 初期化式; 判定式; 増分式 \r\n"+
				"   　  next" +
				"\r\n " +
				"\r\n (5)break(ループからの抜け出し)\r\n"+
				"       break" +
				"\r\n " +
				"\r\n (6)end(プログラム終了)\r\n"+
				"       end" +
				"\r\n " +
				"\r\n (7)関数\r\n" +
				"       sin, cos, tan, abs, ToString, MsgBox" +
				"\r\n " +
				"\r\n (8)ユーザ定義関数\r\n"+
				" \u3000\u3000  function <関数名>(引数1,引数2,…,引数n)\r\n" +
				" \u3000\u3000関数から戻るときは\r\n" +
				" \u3000\u3000  return <関数値>\r\n" +
				" \u3000\u3000ただし，制限事項として引数に配列全体を指定する\r\n" +
				"     ことはできない" +
				"\r\n " +
				"\r\n (9)ローカル変数，配列の宣言\r\n"+
				" \u3000\u3000dim <配列名>(引数1,引数2,…,引数n),…\r\n" +
				" \u3000\u3000または\r\n" +
				" \u3000\u3000dim <変数名1>, …";
		}
		private void 演算子() {
			textBox1.Text = "\r\n 3. 演算子\r\n" +
					" (1)算術演算子\r\n" +
					" \t+\t加算(2項演算子)\r\n" +
					" \t-\t減算(2項演算子)\r\n" +
					" \t+\tプラス(前置演算子)   +$に変換\r\n" +
					" \t-\tマイナス(前置演算子) -$に変換\r\n" +
					" \t%\t剰余\r\n" +
					" \t*\t乗算\r\n" +
					" \t/\t除算\r\n" +
					" \t＾\tべき乗\r\n" +
					" \r\n (2)比較演算子\r\n" +
					"     ==\t等値\r\n" +
					" \t!=\t非等値\r\n" +
					" \t>\t大\r\n" +
					" \t<\t小\r\n" +
					" \t>=\t大または等しい\r\n" +
					" \t<=\t小または等しい\r\n" +
					" \r\n (3)論理演算子\r\n \u3000\u3000" +
					"||\tまたは(論理和)\r\n" +
					" \t&&\tかつ(論理積)\r\n" +
					" \t%%\t排他的論理和\r\n" +
					" \t!\t否定(not)\r\n" +
					" \r\n (4)代入演算子\r\n" +
					" \r\n" +
					" \t=\t代入\r\n\u3000\u3000 \u3000 ++  \u3000\u3000インクリメント(後置の場合，現値が式の値，前置の場合，\r\n" +
							"     \u3000  \u3000\u3000\u3000\u3000インクリメントされた値が式の値であり”++$”と変換)\r\n" +
					" \t--\tデクリメント(後置の場合，現値が式の値，前置の場合，\r\n" + 
					"       \u3000\u3000\u3000\u3000\u3000デクリメントされた値が式の値であり”--$”と変換)\r\n" +
					" \t+=\t加算値代入\r\n" +
					" \t-=\t減算値代入\r\n" +
					" \t*=\t乗算値代入\r\n" +
					" \t/=\t除算値代入";
		}
		private void 配列についての特記事項() {
			textBox1.Text = "\r\n 4. 配列についての特記事項\r\n" +
					"    ・配列は内部的には，名前(整数, 整数)の形の変数名として扱う。\r\n" +
					"    ・配列要素を引数に記述ことはできるが，配列全体を指定するのは\r\n" +
					"    \u3000できない（制限事項）。";
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e) {
		
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// With no selection the index is -1, which matches no case and leaves the current text
			// unchanged.
			switch(listBox1.SelectedIndex){
				case 0:{文の記述();break;}
				case 1:{制御構造();break;}
				case 2:{演算子();break;}
				case 3:{配列についての特記事項();break;}
			}
		}
	}
}
