/*
 * Turns a small BASIC-like program typed into the text box into a flat list of reverse-Polish
 * instructions, then interprets that list. Parsing starts in button1_Click: 文取り出し cuts out one
 * statement at a time, LA0 and LA1 split it into tokens and merge two-character operators, SA lays
 * out control flow with placeholder jump targets that it patches later, and SA0 converts each
 * expression using an operator stack. The stages pass data through shared fields: str and ptr for
 * the lexer, tokenX and token for tokens, Polish and Stack for one expression, and AllStatement
 * for the whole program. They must therefore run in that order. Eval, started by button3_Click,
 * walks AllStatement with a program counter, an operand stack, a name table that doubles as a
 * scope stack, and a program stack for calls. Parsing must come before evaluation, and variables
 * stay in place between runs until Eval_Initialize clears them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Text;
using Microsoft.Win32;
namespace 構文解析
{
	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		//コンポーネント設計者のサポートに必要な記述です。
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		// 語彙解析のためのデータ
		public struct WordData{
			/// <summary>
			/// type is Name, Number, String, Delimiter, or End (which LA0 returns once the
			/// statement is used up); str holds the token text, with the quotes already removed for
			/// String.
			/// </summary>
			public string type;
			public string str;
			public  WordData( string tp, string st ){
				type = tp;
				str = st;            
			}
		}
		public WordData Word = new WordData();
		// 逆ポーランド記法のためのデータ
		public struct TokenData{
			/// <summary>
			/// operation is the opcode Eval switches on: an operator, a mark such as ArgEnd, Func
			/// or StNo, or a literal kind such as Number. priority matters only while SA0 orders
			/// operators. str keeps the source text, the literal value or a jump target index.
			/// </summary>
			public string operation;
			public int priority;
			public string str;
			public  TokenData( string ope, int pr, string st ){
				operation = ope;
				priority  = pr;
				str       = st;
			}
		
		}
		/// <summary>
		/// Output of SA0 for the current expression only; it is refilled per expression and then
		/// copied into AllStatement.
		/// </summary>
		public TokenData[] Polish = new TokenData[200];
		/// <summary>
		/// Operator stack for SA0, indexed by ptrStack; besides operators it holds the (, Func and
		/// Block marks.
		/// </summary>
		public TokenData[] Stack  = new TokenData[200];
		/// <summary>
		/// The whole compiled program, indexed by numStatement. Eval treats each index as an
		/// instruction address, so every jump target stored in a str is an index into this array.
		/// </summary>
		public TokenData[] AllStatement = new TokenData[5000];
		public TokenData[] TempStatement = new TokenData[200];

		// 評価部のためのデータ
		public struct NameData{
			/// <summary>
			/// Type is Number, String, Name (an unresolved variable reference), Refer (Val holds a
			/// NameTable index to follow), DIMSTART or ARGEND (stack marks). A value read from a
			/// variable keeps its Name, while literals and operator results have an empty Name;
			/// Eval_Param uses that difference to choose passing by reference.
			/// </summary>
			public string Name;
			public string Text;
			public double Val;
			public string Type;
			//"Number" Name="abc" Text="123" Val=123.0
			//"String" Name     Text="" ""
			//"Name" Name= ""   Text=""
			public NameData(string name, double val){
				Name = name;
				Val  = val;
				// Text keeps the number as double.ToString formats it, so displays and string
				// joins can use it directly.
				Text = val.ToString();
				Type = "Number";
			}
			/// <summary>
			/// A String entry has Val 0, so numeric operators reject it by checking Type, not Val.
			/// </summary>
			public NameData(string name, string val){
				Name = name;
				Val  = 0;
				Text = val;
				Type = "String";
			}
			/// <summary>
			/// An unresolved reference: Eval looks the name up in NameTable when a value is needed,
			/// while assignment operators use the Name itself as the target.
			/// </summary>
			public NameData(string name){
				Name = name;
				Val  = 0;
				Text = "";
				Type = "Name";
			}
		}

		// 処理系に移すデータ
		public WordData[] token  = new WordData[500];
		/// <summary>
		/// Tokens of the current statement as LA1 produced them; numTokenX counts them and SA reads
		/// from index 0.
		/// </summary>
		public WordData[] tokenX = new WordData[500];
		/// <summary>
		/// Functions defined by function statements, filled while parsing, so a call may come
		/// before the definition. ptr is the AllStatement index of the function's *PStart*
		/// instruction.
		/// </summary>
		public FunctionName[] FunctionNameTable = new FunctionName[200];
        public int numberOfFunction = 0;
        /// <summary>
        /// Arguments of the latest call in reverse order: Eval_func pops them off the operand
        /// stack, so argData[0] is the last argument and argData[numArg-1] the first.
        /// </summary>
        public NameData[] argData = new NameData[200];
		public int numArg = 0;
		/// <summary>
		/// Arguments not yet bound. Eval_PStart sets this to numArg and each *Parm* takes
		/// argData[--ptrArg], so the first parameter gets the first argument.
		/// </summary>
		public int ptrArg = 0;
		/// <summary>
		/// Variables, array elements and parameters, searched from the top down so the newest entry
		/// with a name wins. A call pushes a *function* marker with the parameters above it, and
		/// Eval_return cuts the table back below that marker, so the table also works as the scope
		/// stack.
		/// </summary>
		public NameData[] NameTable  = new NameData[200];
		public int ptrNameTable = 0;
		/// <summary>
		/// Operand stack for Eval; every StNo instruction empties it.
		/// </summary>
		public NameData[] EvalStack = new NameData[200];
		public int ptrEvalStack = 0;
		/// <summary>
		/// Caller state saved during a call: a *progStart entry holding the return address,
		/// followed by the caller's operand stack.
		/// </summary>
		public NameData[] ProgStack = new NameData[2000];
		public int ptrProgStack = 0;
		/// <summary>
		/// Open if blocks while parsing. IfPush increments IfStackP before writing, so entries
		/// start at index 1 and IfStackP equals the number of open ifs.
		/// </summary>
		public BlockData[] IfStack = new BlockData[200];
		public int IfStackP = 0;
		/// <summary>
		/// Open loops while parsing, 1-based like IfStack; Type holds while, repeat or for.
		/// </summary>
		public BlockData[] DoStack = new BlockData[200];
		public int DoStackP = 0;
		/// <summary>
		/// numBreak[d] counts the break statements in the loop at depth d, and BreakP[d,k] holds
		/// the AllStatement index of each break's jump placeholder, patched when that loop closes.
		/// </summary>
		public int[] numBreak = new int[200];
		public int[,] BreakP = new  int[200,200];

		public int numPolish = 0;
		public int numToken  = 0;
		public int numTokenX = 0;
		public int ptrStack = 0;
		public int numStatement = 0;
		public int numStatementNo = 0;
		public int Pcounter = 0;
		public int StatementNo = 0;
		/// <summary>
		/// Address of the next instruction Eval runs. It is set to i+1 before each instruction, and
		/// goto, then, a call or a return may overwrite it.
		/// </summary>
		public int nextIP;
		public string oldFileName;
		/// <summary>
		/// The statement text being lexed, read by LA0 and its helpers at position ptr.
		/// </summary>
		public string str;
		public int ptr;
		/// <summary>
		/// Read position in AllText for 文取り出し; 全文取出し resets it to 0.
		/// </summary>
		public int ptrText;
		public string AllText;
		/// <summary>
		/// Characters counted as digits; 該当文字 returns a character's index here, or -1.
		/// </summary>
		public string 数字   = "0123456789";
		/// <summary>
		/// Single characters that each form their own Delimiter token; LA1 later merges some
		/// adjacent pairs, such as &lt; and =, into one operator.
		/// </summary>
		public string 区切記号 = ";,.+-/*^=:<>[]()|&%!{}";

		/// <summary>
		/// Open-block record used while parsing. BP is the AllStatement index a loop jumps back to.
		/// IfP is the index of the Number placeholder whose str is patched with the exit or
		/// false-branch target.
		/// </summary>
		public struct BlockData{
			public string Type;
			public int BP;
			public int IfP;
			public int ThenP;
		}
		public struct FunctionName{
			public string name;
			public int ptr;
		}

		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox listBox4;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuSaveAs;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ListBox listBox5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ListBox listBox1;

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.listBox4 = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.listBox5 = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 16);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(408, 120);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(632, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "文の解析";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(16, 160);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(160, 292);
			this.listBox1.TabIndex = 4;
			// 
			// listBox2
			// 
			this.listBox2.ItemHeight = 12;
			this.listBox2.Location = new System.Drawing.Point(184, 160);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(160, 292);
			this.listBox2.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "元の文";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(24, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "語彙解析結果";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(184, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "逆ポーランド記法";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(632, 72);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(80, 24);
			this.button3.TabIndex = 9;
			this.button3.Text = "評価";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listBox3
			// 
			this.listBox3.ItemHeight = 12;
			this.listBox3.Location = new System.Drawing.Point(584, 160);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(264, 292);
			this.listBox3.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(584, 144);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 24);
			this.label4.TabIndex = 11;
			this.label4.Text = "変数値";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(632, 16);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(88, 16);
			this.checkBox1.TabIndex = 14;
			this.checkBox1.Text = "Debug Mode";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(352, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 16);
			this.label7.TabIndex = 15;
			this.label7.Text = "全体";
			// 
			// listBox4
			// 
			this.listBox4.ItemHeight = 12;
			this.listBox4.Location = new System.Drawing.Point(352, 160);
			this.listBox4.Name = "listBox4";
			this.listBox4.Size = new System.Drawing.Size(224, 280);
			this.listBox4.TabIndex = 16;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.menuItem1});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuOpen,
																					this.mnuSave,
																					this.mnuSaveAs,
																					this.menuItem5,
																					this.mnuExit});
			this.mnuFile.Text = "ファイル(&F)";
			// 
			// mnuOpen
			// 
			this.mnuOpen.Index = 0;
			this.mnuOpen.Text = "開く(&O)";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 1;
			this.mnuSave.Text = "上書き保存(&S)";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Index = 2;
			this.mnuSaveAs.Text = "名前をつけて保存(&A)";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 4;
			this.mnuExit.Text = "終了(&X)";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2});
			this.menuItem1.Text = "ヘルプ(&H)";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "文法(&S)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// listBox5
			// 
			this.listBox5.ItemHeight = 12;
			this.listBox5.Items.AddRange(new object[] {
														  "for文",
														  "while文",
														  "repeat文",
														  "function",
														  "参照設定1",
														  "参照設定2",
														  "再帰呼出"});
			this.listBox5.Location = new System.Drawing.Point(488, 24);
			this.listBox5.Name = "listBox5";
			this.listBox5.Size = new System.Drawing.Size(104, 88);
			this.listBox5.TabIndex = 18;
			this.listBox5.SelectedIndexChanged += new System.EventHandler(this.listBox5_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(488, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 19;
			this.label5.Text = "例題";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(632, 104);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 20;
			this.button2.Text = "評価初期化";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(850, 457);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.listBox5);
			this.Controls.Add(this.listBox4);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.listBox3);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "構文解析・逆ポーランド記法・実行";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
        static void Main()
        {
 			Application.Run(new Form1());          
        }
		// 文の取出し：（文と文の間は：で区切る）
		private string 文取り出し()
		{
			// Returns the next statement from AllText, starting at ptrText, and leaves ptrText
			// just after it. A line break or a colon ends a statement and is consumed, but a colon
			// inside double quotes does not end it. An underscore drops the rest of its line and
			// consumes the line break, so the statement continues on the next line. With \r\n line
			// ends, the \r ends a statement and the next call returns an empty statement at the
			// \n, which button1_Click skips.
			string WordValue = "";
			while( ptrText < AllText.Length ){
				if(AllText[ptrText]=='\n'||AllText[ptrText]=='\r'){
					ptrText++;
					return WordValue;
				}
				else if(AllText[ptrText]==':'){
					ptrText++;
					return WordValue;
				}
				else if(AllText[ptrText]=='_'){
					// Line continuation. With \r\n text this steps over the \r, and the append
					// below keeps the \n, which LA0 later skips as whitespace.
					ptrText++;
					while(ptrText < AllText.Length){
						if (AllText[ptrText]=='\n' || AllText[ptrText]=='\r'){
							break;
						}
						ptrText++;
					}
					ptrText++;
				}
				else if(AllText[ptrText]=='"')//文字列を探す
				{
					// The quotes stay in the statement so that LA0 still sees a string, and a
					// colon inside them cannot split the statement.
					WordValue += AllText[ptrText]; // ""を付加する
					ptrText++;
					while( ptrText < AllText.Length){
						// A line break inside a string reports the missing quote and returns
						// without consuming the break, so the next call returns an empty
						// statement.
						if(AllText[ptrText]=='\n'||AllText[ptrText] =='\r'){
							MessageBox.Show("ダブルクォーテーション(\")が足りません");
							return WordValue;
						}
						else if(AllText[ptrText]=='"'){
							WordValue += AllText[ptrText]; // ""を付加する
							ptrText++;
							// A doubled quote is an escaped quote. Both quotes are copied here,
							// and 文字列設定 later turns the pair into one.
							if(ptrText>=AllText.Length||AllText[ptrText]!='"'){
								break;
							}
						}
						WordValue += AllText[ptrText];
						ptrText++;
					}
					continue; // 文字列の次の文字も通常どおり調べる
				}
				// Guards the append below, because a continuation may have used up the rest of the
				// text.
				if(ptrText >= AllText.Length) break;
 				WordValue += AllText[ptrText];
				ptrText++;
			}
			return WordValue;
		}
		/// <summary>
		/// Takes the whole program text from the editor and restarts reading at its start; this
		/// must run before 文取り出し is used.
		/// </summary>
		private void 全文取出し(){// 入力された文
			AllText = textBox1.Text;
			ptrText=0;
		}			   

		private void 構文解析結果表示()
		{
			// Lists each compiled instruction with its index, the address that jump targets refer
			// to. The str column appears only when it differs from the operation, as for a Number
			// jump target or a Name x.
			listBox4.Items.Clear();
			for(int i=0;i<numStatement;i++){
				string S = i.ToString() + "\t" + AllStatement[i].operation;
				if(AllStatement[i].operation!=AllStatement[i].str)	S = S + "\t" + AllStatement[i].str;
				listBox4.Items.Add(S);
			}
		}

		// 以下が構文解析プログラムの始まり
		// 処理 ：　設定した入力を分解する。
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Parsing entry point. Each non-empty statement goes through LA1 and then SA, which
			// append to AllStatement. With Debug Mode checked, each stage stops in a dialog, and
			// choosing Cancel unchecks the box so the rest runs without stopping.
			全文取出し(); // 画面から文を取り出す

			numberOfFunction = 0;
			IfStackP = 0;
			DoStackP = 0;
			numPolish = 0;
			numStatement    = 0;
			numStatementNo  = 0;
			//************************************************
			// 入力された文の取り出し
			while(ptrText < AllText.Length){
				//
				// 語彙解析１文毎
				//
				str = 文取り出し();
				// Empty statements, such as the one between \r and \n or after a trailing colon,
				// produce nothing, not even a StNo.
				if( str!="" ){
					// 画面解析確認
					if( checkBox1.Checked ){
						DialogResult result = MessageBox.Show( "解析する文["+str+"]","語彙解析",	MessageBoxButtons.OKCancel);
						if(result==DialogResult.Cancel) checkBox1.Checked = false;
					}
					// LA0 reads the new str from position 0.
					ptr = 0;
					LA1();
					if(checkBox1.Checked){
						listBox1.Items.Clear();
						for(int i=0;i<numTokenX;i++)
							listBox1.Items.Add(tokenX[i].type + "\t" + tokenX[i].str);
						DialogResult result = MessageBox.Show( "語彙解析1文終了","語彙解析",	MessageBoxButtons.OKCancel);
						if(result==DialogResult.Cancel) checkBox1.Checked = false;
					}
					SA();
					if(checkBox1.Checked){
						構文解析結果表示();
						DialogResult result = MessageBox.Show( "構文解析1文終","構文解析",	MessageBoxButtons.OKCancel);
						if(result==DialogResult.Cancel) checkBox1.Checked = false;
					}
				}
			}

			構文解析結果表示();
			// IfStackP counts open ifs: above 0 means an if with no endif, and below 0 means an
			// endif with no if.
			if(IfStackP > 0){ // IFのチェック
				MessageBox.Show("endifが足りません。");
			}
			else if(IfStackP <0 ){
				MessageBox.Show("endifに対応するifがありません。");
			}
			// DOのチェック
			if(DoStackP > 0){ 
				// DoStackP points at the innermost open loop, so its Type tells which closing word
				// is missing.
				if(DoStack[DoStackP].Type=="while") MessageBox.Show("wendが足りません。");
				else if(DoStack[DoStackP].Type=="repeat") MessageBox.Show("untilが足りません。");
				else if(DoStack[DoStackP].Type=="for") MessageBox.Show("nextが足りません。");
				else MessageBox.Show("ループの対応がとれません。");
			}
			else if(DoStackP <0 ){
				MessageBox.Show("ループの対応がとれません");
			}
			// Clears variables left from an earlier run, so the next evaluation starts with an
			// empty name table.
			Eval_Initialize();
		}

		/// <summary>
		/// Reads a quoted string whose opening quote is at ptr and returns its contents without the
		/// quotes. A doubled quote becomes one, so "a""b" gives a"b. A missing closing quote shows
		/// a message and returns what was read.
		/// </summary>
		private WordData 文字列設定(){
			string WordValue="";
			ptr++; // "を読み捨てる
			while(ptr < str.Length){
				if(str[ptr]=='\n' || str[ptr]=='\r'){// 「文字列中には改行はない」ことにする
					MessageBox.Show("\"がありません");
					return (new WordData("String",WordValue));
				}
				else if(str[ptr]=='"')
				{
					ptr++;
					// After a quote, the end of the text or any other character closes the string;
					// a second quote falls through and is appended once.
					if(ptr == str.Length || str[ptr] !='"')	return (new WordData("String",WordValue));
				}
				WordValue += str[ptr];
				ptr++;
			}
			MessageBox.Show("\"がありません");	//文字列終了の'"'がない
			return (new WordData("String",WordValue));
		}
		/// <summary>
		/// Reads digits, then an optional dot followed by more digits, so 12, 12.5 and .5 all
		/// become Number tokens. A lone dot is returned as a Delimiter. Exponents are not read
		/// here; LA1 joins them afterwards.
		/// </summary>
		private WordData 数字列設定(){
			string WordValue ="";
			while(ptr<str.Length && 該当文字(数字,str[ptr])>=0){
				WordValue += str[ptr];
				ptr++;
			}
			if(ptr<str.Length && str[ptr]=='.'){
				WordValue += ".";
				ptr++;
				while(ptr<str.Length && 該当文字(数字,str[ptr])>=0){
					WordValue += str[ptr];
					ptr++;
				}
			}
			if(WordValue==".")	return new WordData("Delimiter",WordValue);// .だけのときは区切記号
			return new WordData("Number",WordValue);
		}
		/// <summary>
		/// Returns the index of CH in str, or -1. The parameter str hides the field of the same
		/// name.
		/// </summary>
		private int 該当文字(string str,char CH){
			for(int i=0;i<str.Length;i++) if(str[i]==CH) return i;
			return -1;
		}

		/// <summary>
		/// Reads a name up to a quote, a space, a full-width space, a line break or any character
		/// in 区切記号. Digits may follow the first character, so x1 is one name. LA0 calls this only
		/// on a character none of these stop on, so the name is never empty.
		/// </summary>
		private WordData 名前設定(){
			string WordValue = "";
			while(ptr<str.Length){
				if(str[ptr]=='"'||str[ptr]==' '||str[ptr]==0x3000||str[ptr]=='\n'||str[ptr]=='\r'){// 全角の空白
					break;
				}
				else{
					int i = 該当文字(区切記号,str[ptr]);
					if(i>=0){
						break;
					}
				}
				WordValue += str[ptr];
				ptr++;
			}
			return new WordData("Name",WordValue);
		}
		private WordData 区切記号設定(){
			WordData rt = new WordData("Delimiter",str[ptr].ToString());
			ptr++;
			return rt;
		}

		/// <summary>
		/// Returns the next token of str from ptr, skipping spaces, full-width spaces, tabs and
		/// line breaks, or an End token once the text is used up. The first character alone decides
		/// which reader runs; a leading dot is read as a number so that .5 works.
		/// </summary>
		private WordData LA0(){
			while(ptr<str.Length){
				if(str[ptr] == ' ' || str[ptr] == 0x3000 || str[ptr] == '\t'){ //0x3000は全角空白
					ptr++;
				}
				else if(str[ptr]=='\n'){// 改行
					ptr++;
				}
				else if(str[ptr]=='\r'){// 改行
					ptr++;
				}
				else if(str[ptr]=='"'){
					return 文字列設定();
				}
				else if(str[ptr]=='.'){
					return 数字列設定();
				}
				else if(該当文字(数字,str[ptr])>=0){
					return 数字列設定();
				}
				else if(該当文字(区切記号,str[ptr])>=0){
					return 区切記号設定();
				}
				else{
					return 名前設定();
				}
			}
			return new WordData("End","");
		}
		// 2E+10 や　2E-10を数値にする:先頭はE,それ以外は数字かどうか
		private bool E_exp(string str){
			if(str.Length < 2) return false;
			else if(str[0] !='E' && str[0] !='e') return false;
			else{
				for(int i=1;i<str.Length;i++)
					if(該当文字(数字,str[i])<0) return false;
			}
			return true;
		}
		/// <summary>
		/// Shows the four-token window LA1 is looking at; Cancel turns Debug Mode off.
		/// </summary>
		private void debugLA(WordData token1, WordData token2, WordData token3,  WordData token4)
		{
			string mes = " 1:"+ token1.type + "      \t [" + token1.str + "]\n" +
				" 2:"+ token2.type + "      \t [" + token2.str + "]\n" +
				" 3:"+ token3.type + "      \t [" + token3.str + "]\n" +
				" 4:"+ token4.type + "      \t [" + token4.str + "]";

			DialogResult result = MessageBox.Show(mes,"語彙解析途中",	MessageBoxButtons.OKCancel);
			if(result==DialogResult.Cancel) checkBox1.Checked = false;

		}
		/// <summary>
		/// Appends one token to tokenX and advances numTokenX.
		/// </summary>
		private void set_TokenX(string type,string str){
			tokenX[numTokenX].type = type;
			tokenX[numTokenX].str = str;
			numTokenX++;
		}

		/// <summary>
		/// Emits a two-character operator as one Delimiter token; for example, + followed by =
		/// becomes +=.
		/// </summary>
		private void combineDelimiter(string str1,string str2){ 
			set_TokenX("Delimiter",str1+str2);
		}

		/// <summary>
		/// Turns str into tokenX using a window of four tokens from LA0. Each step either joins
		/// tokens at the front of the window into one and refills the freed slots, or emits token1
		/// unchanged and shifts the window by one. Because LA0 skips blanks, a pair can be written
		/// apart: a &gt; = b still yields &gt;=.
		/// </summary>
		private void LA1()
		{
			numTokenX = 0;
			WordData token1 = LA0();
			WordData token2 = LA0();
			WordData token3 = LA0();
			WordData token4 = LA0();

			while( token1.type != "End" ){
				if(checkBox1.Checked){
					debugLA(token1,token2,token3,token4);
				}
				// Signed exponent: 2E+10 lexes as 2, E, +, 10 and is joined into the single Number
				// 2E+10. Only an uppercase E is accepted in this form, and if token4 is not a
				// number the tests below run instead.
				if(token1.type=="Number" && token2.type =="Name" && token2.str =="E"
					&& token3.type=="Delimiter" && (token3.str=="+" || token3.str=="-")){
					if(token4.type=="Number" ){
						set_TokenX("Number",token1.str + token2.str + token3.str + token4.str);
						token1 = LA0();
						token2 = LA0();
						token3 = LA0();
						token4 = LA0();
						continue;
					}
				}
				// Unsigned exponent such as 1.5e3, where the lexer gave Number 1.5 and Name e3.
				if(token1.type=="Number" && token2.type=="Name" && E_exp(token2.str)){ 
					set_TokenX("Number",token1.str + token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				//Comparing
				else if(token1.type == "Delimiter" && token1.str == ">" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "=" && token2.type == "Delimiter" && token2.str == ">"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "=" && token2.type == "Delimiter" && token2.str == "<"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "<" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				//And,Or
				else if(token1.type == "Delimiter" && token1.str == "|" && token2.type == "Delimiter" && token2.str == "|"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "&" && token2.type == "Delimiter" && token2.str == "&"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "%" && token2.type == "Delimiter" && token2.str == "%"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "!" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "=" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}

				//IncrementとDecrement
				else if(token1.type == "Delimiter" && token1.str == "+" && token2.type == "Delimiter" && token2.str == "+"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "-" && token2.type == "Delimiter" && token2.str == "-"){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}

				//+=,-=,*=,/=
				else if(token1.type == "Delimiter" && token1.str == "+" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "-" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "*" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else if(token1.type == "Delimiter" && token1.str == "/" && token2.type == "Delimiter" && token2.str == "="){
					combineDelimiter(token1.str,token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}

				//End If
				else if(token1.type == "Name" && token1.str == "end" && token2.type=="Name" && token2.str == "if"){
					set_TokenX(token1.type,token1.str+token2.str);
					token1 = token3;
					token2 = token4;
					token3 = LA0();
					token4 = LA0();
				}
				else{
					// No pattern matched, so token1 is emitted and the window slides by one token.
					set_TokenX(token1.type,token1.str);
					token1 = token2;	
					token2 = token3;
					token3 = token4;
					token4 = LA0();
				}
			}
		}
		public void push(TokenData TK) {
			Stack[ptrStack++] = TK;
		}
		/// <summary>
		/// Popping an empty stack returns an Empty token instead of failing; popProcS, popProcF and
		/// popProcE stop on it.
		/// </summary>
		public TokenData pop() {
			if(ptrStack==0) return new TokenData("Empty",0,"");
			else            return Stack[--ptrStack];
		}

		public void postFix(TokenData TK) {
			Polish[numPolish] = TK;
			numPolish++;
		}
		/// <summary>
		/// Shunting-yard step. Stacked operators whose priority is greater than or equal to TK's
		/// move to the output first, so equal priorities group left to right: 1 - 2 + 3 gives 1 2 -
		/// 3 +, and 2 ^ 3 ^ 2 gives 2 3 ^ 2 ^. The (, Func and Block marks have priority 0, so they
		/// stop the popping for every operator.
		/// </summary>
		public void pushProc(TokenData TK) {
			if(ptrStack>0){
				while(ptrStack > 0 && TK.priority <= Stack[ptrStack-1].priority && TK.operation != "(") {
					postFix(pop());
				}
			}
			push(TK);
		}
		/// <summary>
		/// Handles ')'. Operators are moved to the output down to the matching '(' or Func mark.
		/// The '(' is dropped, but a Func mark is written out, so the call comes after its
		/// arguments. A ')' with nothing open stops when the stack is empty.
		/// </summary>
		public void popProcS(){
			TokenData TK = pop();
			while(TK.operation != "Empty"){
				if(TK.operation == "("){
					return;
				}else if(TK.operation == "Func"){
					postFix(TK);
					break;
				}
				postFix(TK);
				TK = pop();
			}
		}
		/// <summary>
		/// Handles ',' between arguments. The argument's operators are moved to the output, and the
		/// Func mark is pushed back so that the call stays open. Outside a call it stops when the
		/// stack is empty.
		/// </summary>
		public void popProcF() {
			TokenData TK = pop();
			while(TK.operation != "Empty"){
				if(TK.operation== "Func"){
					push(TK);
					break;
				}
				postFix(TK);
				TK = pop();
			}
		}
		/// <summary>
		/// Moves operators to the output until it reaches a Block mark, which is dropped. A Block
		/// mark must be on the stack; if, then and else push one within the same expression.
		/// </summary>
		public void popProcBlock() {
			TokenData TK = pop();
			while(ptrStack >=0){
				if(TK.operation== "Block"){
					break;
				}
				postFix(TK);
				TK = pop();
			}
		}
		/// <summary>
		/// Flushes what remains on the stack to the output at the end of an expression. An empty
		/// stack adds nothing, because the Empty token is skipped.
		/// </summary>
		public void popProcE() {
			TokenData TK = pop();
			while(ptrStack > 0) {
				postFix(TK);
				TK = pop();
			}
			if(TK.operation!="Empty")  
				postFix(TK);
		}
		// tokenの構文解析（与えられた式から逆ポーランド記法の式へ）
		private void debugSA0(int i, bool Mode) {
			string s = "*Lexical\n";
			for(int j = i; j<numToken;j++)s = s + " " + token[j].str;
			s = s + "\n*Mode = " + (Mode?"Value":"Operation") + "\n*Polish\n";
			for(int j=0;j<numPolish;j++) if(Polish[j].operation=="-$" || Polish[j].operation=="+$") s = s + " " + Polish[j].operation;
			else s = s + " " + Polish[j].str;
			s = s + "\n*Stack\n";
			for(int j=ptrStack-1;j>=0;j--){
				if(Stack[j].operation=="-$" || Stack[j].operation=="+$") s = s + " " + Stack[j].operation;
				else s = s + " " + Stack[j].str;
				s = s + "\n";
			}
			DialogResult result = MessageBox.Show(s,"構文解析途中経過1",	MessageBoxButtons.OKCancel);
			if(result==DialogResult.Cancel) checkBox1.Checked = false;
		}
		/// <summary>
		/// Lists the finished Polish output in listBox2 and in a dialog.
		/// </summary>
		private void debugSA(int i) {
			listBox2.Items.Clear();
			string s = "";
			for(int j=0;j<numPolish;j++) {
				string S = Polish[j].operation+"\t"+Polish[j].str; 
				s = s + "\n"+S;
				listBox2.Items.Add(S);
			}
			DialogResult result = MessageBox.Show(s,"構文解析途中経過2",	MessageBoxButtons.OKCancel);
			if(result==DialogResult.Cancel) checkBox1.Checked = false;
		}
		/// <summary>
		/// Copies an if statement's condition into token. It skips the leading if and stops at
		/// then, which is consumed; without then, the condition runs to the end of the statement.
		/// </summary>
		private void if論理式 (ref int i) {

			numToken = 0;
			i++; // if を読み捨てる
			if( i< numTokenX){
				while(i<numTokenX){
					if(tokenX[i].type=="Name" && tokenX[i].str == "then"){// thenだけ読み捨てる
						i++;
						break;
					}
					else{
					token[numToken++] =tokenX[i++];
					}
				}
			}
		}

		/// <summary>
		/// Copies the rest of tokenX, from i onward, into token and leaves i at numTokenX.
		/// </summary>
		private void token複写(ref int i) {
			numToken = 0;
			for( ;i<numTokenX; numToken++ ) token[numToken] = tokenX[i++];
		}

		// 配列の添数のための関数（仕様に入っていないが）
		private void token複写Comma(ref int i) {
			numToken = 0;
			int n = 0;
			while(i < numTokenX){
				if(tokenX[i].type=="Delimiter" && tokenX[i].str=="(") {
					n++;
				}
				else if(tokenX[i].type=="Delimiter" && tokenX[i].str==")") {
					n--;
				}
				else if( n==0 && tokenX[i].type=="Delimiter" && tokenX[i].str==",") return;
				token[numToken++] =tokenX[i++];
			}
		}

		/// <summary>
		/// Copies the part of a for header up to the next ; and consumes the semicolon. for判定 and
		/// for増分 do the same; the three names only mark which part SA is reading.
		/// </summary>
		private void for初期化(ref int i) {
			numToken = 0;
			if( i< numTokenX){
				while(i<numTokenX){
					if(tokenX[i].type=="Delimiter" && tokenX[i].str==";"){
						i++;
						break;
					}
					else{
					token[numToken++] =tokenX[i++];
					}
				}
			}
		}
		private void for判定(ref int i) {
			numToken = 0;
			if( i< numTokenX){
				while(i<numTokenX){
					if(tokenX[i].type=="Delimiter" && tokenX[i].str==";"){
						i++;
						break;
					}
					else{
					token[numToken++] =tokenX[i++];
					}
				}
			}
		}
		private void for増分(ref int i) {
			numToken = 0;
			if( i< numTokenX){
				while(i<numTokenX){
					if(tokenX[i].type=="Delimiter" && tokenX[i].str==";"){
						i++;
						break;
					}
					else{
					token[numToken++] =tokenX[i++];
					}
				}
			}
		}

		/// <summary>
		/// Appends one instruction to AllStatement. The value numStatement had before the call is
		/// the new instruction's index, which SA uses as a jump target or as a placeholder to
		/// patch.
		/// </summary>
		private void SA設定(string op, int pr, string str){
			AllStatement[numStatement].operation = op;
			AllStatement[numStatement].priority  = pr;
			AllStatement[numStatement].str       = str;
			numStatement++;
		}

		/// <summary>
		/// IfStackP is raised first, so the innermost if sits at IfStack[IfStackP]. BP is the
		/// statement's first instruction and IfP the placeholder to patch.
		/// </summary>
		private void IfPush(int BP, int IfP, int ThenP ){
				IfStackP++;
			IfStack[IfStackP].BP = BP;
			IfStack[IfStackP].IfP   = IfP;
			IfStack[IfStackP].ThenP = ThenP;
			IfStack[IfStackP].Type  = "if";
		}

		/// <summary>
		/// Same layout as IfPush, but for loops. numBreak for the new depth is reset, so an earlier
		/// loop at the same depth leaves no break to patch.
		/// </summary>
		private void DoPush(int BP, int IfP, int ThenP, string Type ){
			DoStackP++;
			DoStack[DoStackP].BP = BP;
			DoStack[DoStackP].IfP   = IfP;
			DoStack[DoStackP].ThenP = ThenP;
			DoStack[DoStackP].Type  = Type;
			numBreak[DoStackP] = 0;
		}

		/// <summary>
		/// Appends the finished expression in Polish to the program.
		/// </summary>
		private void 現Polishのオブジェクト設定() {
			for(int i=0;i<numPolish;i++){
				AllStatement[numStatement++] = Polish[i];
			}
		}
		/// <summary>
		/// Converts token[0..numToken) to postfix in Polish. Mode is true while an operand is
		/// expected and false after one; this is how unary + and - (+$, -$) and prefix ++ and --
		/// (++$, --$) are told apart from the binary and postfix forms. A token that fits neither
		/// position shows a message and stops the loop, and what was converted so far is still
		/// flushed.
		/// </summary>
		private  void SA0()
		{
			numPolish = 0;
			ptrStack = 0;
			bool Mode = true; 

			int i;
			for(i=0;i<numToken;i++){
				if(checkBox1.Checked){
					debugSA0(i, Mode);
				}
				if(Mode){
					// Unary signs and prefix increments get priority 300, above * and / (200) but
					// below ^ (400). So -2^2 gives 2 2 ^ -$, which is -4.
					if(token[i].type=="Delimiter" && (token[i].str=="+" || token[i].str=="-")){
						pushProc(new TokenData(token[i].str+"$",300,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="++" || token[i].str=="--")){
						pushProc(new TokenData(token[i].str+"$",300,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="!")){ 
						// ! has priority 40, between the logical operators (30) and the
						// comparisons (50), so !a == b negates the comparison.
						pushProc(new TokenData(token[i].str,40,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="(")) {
						pushProc(new TokenData(token[i].str,0,token[i].str));
					}
					else if(token[i].type=="Name" && token[i].str=="if"){
						// An if inside an expression is written out as an if instruction and opens
						// a Block mark that then, else or endif later closes.
						postFix(new TokenData("if", 0,token[i].str));
						push(new TokenData("Block",0,token[i].str));
					}
					else if((token[i].type=="Name") && i<numToken-1 && token[i+1].type=="Delimiter" && token[i+1].str=="("){
						postFix(new TokenData("ArgEnd",0,token[i].str));//　ArgEnd:引数の始まり
						push(new TokenData("Func",0,token[i].str));
						i++;
					}
					else if(token[i].type!="Delimiter"){ // Number,String,Name
						// Operands go straight to the output with their lexer type as the
						// operation, and an operator is expected next.
						postFix(new TokenData(token[i].type,0,token[i].str));
						Mode = false;
					}
					else{
						MessageBox.Show("001 区切記号の位置の誤り");
						break;
					}
				}
				else{ 
					// After any operator an operand is expected again; the ) branch below
					// overrides this, because a closed group is itself an operand.
					Mode = true;
					if(token[i].type=="Delimiter" && (token[i].str=="+" || token[i].str=="-")){
						pushProc(new TokenData(token[i].str,100,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="++" || token[i].str=="--")){
						// Postfix ++ and -- and all assignment forms share priority 10, the lowest
						// binary rank. For x = 1 + 2, the + (100) is still stacked above = when
						// the expression ends, so the output is x 1 2 + =.
						pushProc(new TokenData(token[i].str,10,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="+=" || token[i].str=="-=")){
						pushProc(new TokenData(token[i].str,10,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="*=" || token[i].str=="/=")){
						pushProc(new TokenData(token[i].str,10,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="=")) { // 代入は単体でも使える
						pushProc(new TokenData(token[i].str,10,token[i].str));
					}

					else if(token[i].type=="Delimiter" && (token[i].str=="||" || token[i].str=="&&" || token[i].str=="%%")){
						// The logical operators share priority 30, below the comparisons, so a < b
						// && c < d compares first.
						pushProc(new TokenData(token[i].str,30,token[i].str));
					}
					else if(token[i].type=="Delimiter" && (token[i].str=="==" || token[i].str=="!=" || token[i].str==">" || token[i].str==">=" || token[i].str=="=>" || token[i].str=="<" || token[i].str=="<=" || token[i].str=="=<")){
						// The token is rewritten in place, so the output holds only the >= and <=
						// spellings that Eval handles.
						if(token[i].str=="=>")  token[i].str=">="; // どっちにしてもOKに
						else if(token[i].str=="=<")  token[i].str="<=";
						pushProc(new TokenData(token[i].str,50,token[i].str));

					}
					else if(token[i].type=="Delimiter" && (token[i].str=="*" || token[i].str=="/" || token[i].str=="%")){
						pushProc(new TokenData(token[i].str,200,token[i].str));
					}
					else if(token[i].type=="Name" && token[i].str=="mod"){
						pushProc(new TokenData(token[i].str,200,token[i].str));
					}
					else if(token[i].type=="Delimiter" && token[i].str=="^"){
						pushProc(new TokenData(token[i].str,400,token[i].str));
					}
					else if(token[i].type=="Delimiter" && token[i].str==")"){
						// ) pops back to the matching ( or Func. A closed group counts as an
						// operand, so an operator is expected next.
						popProcS();
						Mode = false;
					}
					else if(token[i].type=="Delimiter" && token[i].str==","){
						// A comma ends one argument; the Func mark stays on the stack for the next
						// argument.
						popProcF();
					}
					else if((token[i].type=="Name") && (token[i].str =="then"||token[i].str=="else")){
						// then and else close the previous part of an inline if, write themselves
						// out and open a new Block mark.
						popProcBlock();
						postFix(new TokenData(token[i].str,0,token[i].str));
						push(new TokenData("Block",0,token[i].str));
						Mode = true;
					}
					else if((token[i].type=="Name") && (token[i].str =="endif")){
						popProcBlock();
						postFix(new TokenData(token[i].str,0,token[i].str));
						Mode = true;
					}
					else{
						MessageBox.Show("002 名前の位置または演算子の誤り");
						break;
					}
				}
			}
			if(checkBox1.Checked){
				debugSA0(i, Mode);
			}
			// Whatever is left on the stack is written out, even after an error stop.
			popProcE();
		}
		// 式を逆ポーランド記法にして全体に加える
		private void 式設定() {
			SA0();
			if(checkBox1.Checked) debugSA(numStatement);
			現Polishのオブジェクト設定();
		}
		/// <summary>
		/// Appends the code of one statement, tokenX[0..numTokenX), to AllStatement. Every
		/// statement starts with "StNo". A forward jump is a "Number" whose str is patched once the
		/// target is known.
		/// </summary>
		private void SA()
		{
			if(numTokenX==0) return; // 空白だけの文
			int 文頭 = numStatement;
			// The StNo instruction carries the statement's running number, and Eval clears its
			// operand stack when it reaches one.
			SA設定("StNo",0,(numStatementNo++).ToString());
			int i = 0, p;
			string 文 = "";
			// Only a leading Name can select a statement kind; anything else, including a name not
			// listed below, is compiled as an expression.
			if(tokenX[0].type=="Name") 文 = tokenX[0].str;
			switch(文){
				// Layout: the condition, a Number placeholder, then then. At run time, then pops
				// the placeholder as the target and jumps there when the condition is 0. The
				// placeholder's index is kept as IfP so that else or endif can patch it.
				case "if":
					if論理式(ref i);
					式設定();
					IfPush(文頭,numStatement,0);
					SA設定("Number",0,"0"); // 偽のときの飛び先
					SA設定("then",0,"then");
					break;
				case "else":
					// else emits a jump from the end of the then branch to endif. It points the
					// if's false target at the instruction after that jump, which starts the else
					// branch, and keeps the new jump as the one endif patches.
					p = numStatement;
					SA設定("Number",0,"0"); // end ifへ
					SA設定("goto",0,"goto");
					if(IfStackP>0){
						AllStatement[IfStack[IfStackP].IfP].str = numStatement.ToString();
						IfStack[IfStackP].IfP = p;
					}
					break;
				case "endif":
					// The pending placeholder (the if's, or the else's jump) is patched to the
					// next instruction, where the following statement will start. IfStackP is
					// lowered even when no if is open, which is how button1_Click detects a stray
					// endif.
					if(IfStackP>0) AllStatement[IfStack[IfStackP].IfP].str = numStatement.ToString();
					IfStackP--;
					break;
				case "while":
					// Layout: the condition, an exit placeholder, then then. BP is the while
					// statement's own StNo, so wend jumps back to test the condition again.
					i++;
					token複写(ref i);
					式設定();
					DoPush(文頭,numStatement,0,"while");
					SA設定("Number",0,"0"); // ループの出口
					SA設定("then",0,"then");
					break;
				case "repeat":
					// repeat emits no code besides its StNo. The loop jumps back to that StNo, and
					// IfP 0 marks that there is no exit placeholder.
					DoPush(文頭,0,0,"repeat");
					break;
				case "for": // 初期化, goto 判定, 増分, 判定, then
					// for i = 1; i < 6; i++ compiles to: i = 1, a jump over the increment, i++, i
					// < 6, an exit placeholder and then. next jumps back to the increment (BP),
					// which falls through into the condition. The condition tokens are read twice:
					// once to step past them to the increment, and again after the increment code
					// has been emitted.
					i++;
					for初期化(ref i);
					式設定();
					p = numStatement;
					SA設定("Number",0,"0");
					SA設定("goto",0,"goto");
					int 判定 = i;
					for判定(ref i);
					for増分(ref i);
					int 増分 = numStatement;
					式設定();
					// Patches the initial jump, so the first pass skips the increment and goes
					// straight to the condition.
					AllStatement[p].str = numStatement.ToString();
					i = 判定;
					for判定(ref i);
					式設定();
					DoPush(増分,numStatement,0,"for");
					SA設定("Number",0,"0"); // ループの出口
					SA設定("then",0,"then");
					break;
				case "wend":
				case "next":
				case "until":
					string 戻り = "goto";
					// until places its condition before the jump, and then jumps back only while
					// the condition is 0, so the loop repeats until the condition becomes true.
					if(文=="until"){
						戻り = "then"; // 条件が0のとき先頭へ
						i++;
						token複写(ref i);
						式設定();
					}
					// Closing a loop: emit the jump back to BP, then patch the exit placeholder
					// (repeat has none) and each break of this loop to the instruction after that
					// jump. DoStackP is lowered even when no loop is open, which button1_Click
					// reports.
					if(DoStackP>0){
						SA設定("Number",0,DoStack[DoStackP].BP.ToString());
						SA設定(戻り,0,戻り);
						if(DoStack[DoStackP].Type!="repeat") AllStatement[DoStack[DoStackP].IfP].str = numStatement.ToString();
						for(int j=0;j<numBreak[DoStackP];j++) AllStatement[BreakP[DoStackP,j]].str = numStatement.ToString();
					}
					DoStackP--;
					break;
				case "break":
					// The break's placeholder index is recorded at the current depth and patched
					// when the loop closes.
					if(DoStackP>0) BreakP[DoStackP,numBreak[DoStackP]++] = numStatement;
					SA設定("Number",0,"0"); // ループの出口
					SA設定("goto",0,"goto");
					break;
				case "end":
					// end stops Eval, so code after it runs only when reached by a call.
					SA設定("end",0,"end");
					break;
				case "function": // function 関数名(引数1, 引数2, …)
					// Registers the function with the index of its *PStart* instruction, then
					// emits one *Parm* for each Name after the function name, in order, skipping
					// commas and parentheses. function fn(A, B) gives *PStart*, *Parm* A, *Parm*
					// B. No jump skips the body, so the examples put end before it.
					FunctionNameTable[numberOfFunction].name = tokenX[1].str;
					FunctionNameTable[numberOfFunction++].ptr = numStatement;
					SA設定("*PStart*",0,"*PStart*");
					for(i=2;i<numTokenX;i++)
						if(tokenX[i].type=="Name") SA設定("*Parm*",0,tokenX[i].str);
					break;
				case "return":
					// The returned expression's value stays on the operand stack for the return
					// instruction.
					i++;
					token複写(ref i);
					式設定();
					SA設定("return",0,"return");
					break;
				case "dim": // dim 名前(添字,…), …
					// Each comma-separated item becomes *dimStart name, then its bound
					// expressions, then dim. SA0 turns a(2,3) into ArgEnd 2 3 Func(a), and the
					// loop below drops the first and last entries, leaving 2 3. A plain name such
					// as b converts to a single token and leaves no bounds, which declares one
					// variable.
					i++;
					while(i<numTokenX){
						token複写Comma(ref i);
						// Skips the comma after the item; after the last item this only moves i
						// past numTokenX, which ends the loop.
						i++; // , を読み捨てる
						SA0();
						if(checkBox1.Checked) debugSA(numStatement);
						SA設定("*dimStart",0,token[0].str);
						// 添字の式だけを移す（最初のArgEndと最後のFuncは除く）
						for(int j=1;j<numPolish-1;j++) AllStatement[numStatement++] = Polish[j];
						SA設定("dim",0,"dim");
					}
					break;
				default: // 式の文
					token複写(ref i);
					式設定();
					break;
			}
		}
		// *********************  Eval　関連の関数　**************************

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Fills the editor with the first example when the form opens.
			例題1設定();
			oldFileName = "";
			全文取出し();

		}
		private void pushEvalStack(NameData NM ){
			EvalStack[ptrEvalStack] = NM;
			ptrEvalStack++;
		}
		private NameData popEvalStack(){
			// Popping an empty stack yields a Name entry $$Undefined$$, which Eval turns into the
			// number 0.
			NameData NM = new NameData("$$Undefined$$");
			if(ptrEvalStack>0){
				ptrEvalStack--;
				NM = EvalStack[ptrEvalStack];
			}
			return NM;
		}

		/// <summary>
		/// Resolves a stack entry to a value. Numbers and strings come back unchanged, and a Refer
		/// follows its table index. A Name is looked up from the newest entry down; an unknown name
		/// is added to the table as a Name entry and read as 0. A found entry is returned itself
		/// after any Refer chain, so a variable read keeps its Name.
		/// </summary>
		private NameData  Eval(NameData NM ){	
			switch(NM.Type){
				case "String":
					return NM;
				case "Number":
					return NM;
				case "Refer":
					return Eval(NameTable[(int)NM.Val]);
			}
			//Nameの場合の処理
			if(NM.Name=="$$Undefined$$")  return new NameData("",0);
			// Writes NM into the free slot above the top; ptrNameTable is not raised here, so that
			// slot stays outside the searched range.
			NameTable[ptrNameTable] = NM;
			int i,j;
			i = -1;
			for(j=ptrNameTable-1;j>=0;j--){
				if(NameTable[j].Name==NM.Name) {
					i=j;
					break;
				}
			}
			if(i<0){
				NameTable[ptrNameTable] = NM;
				ptrNameTable++;
				return new NameData(NM.Name,0);					
			}
			while(NameTable[i].Type=="Refer") i=(int)NameTable[i].Val;
			return NameTable[i];
			
		}

		private void Eval_add(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());

			// Number + Number adds. If either side is a String, the two are joined, with the
			// number converted to text, so "最小値 = " + 3 gives the String 最小値 = 3. Any other pair
			// of types gives 0.
			if(left.Type=="Number" && right.Type=="Number") 
				pushEvalStack(new NameData("",left.Val+right.Val));
			else if(left.Type=="String" && right.Type=="String") 
				pushEvalStack(new NameData("",left.Text+right.Text));
			else if(left.Type=="String" && right.Type=="Number") 
				pushEvalStack(new NameData("",left.Text+right.Val));
			else if(left.Type=="Number" && right.Type=="String") 
				pushEvalStack(new NameData("",left.Val+right.Text));
			else pushEvalStack(new NameData("",0));
		}

		private void Eval_sub(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// Subtraction, multiplication, division and power need two numbers. Otherwise the
			// result is the String 計算できません, which later numeric operators reject in turn.
			if(left.Type=="Number" && right.Type=="Number" ) 
				pushEvalStack(new NameData("",left.Val-right.Val));
			else 	
				pushEvalStack(new NameData("","計算できません" ));
		}
		private void Eval_mult(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				pushEvalStack(new NameData("", left.Val*right.Val));
			else 	
				pushEvalStack( new NameData("","計算できません" ));
		}
		private void Eval_dev(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// Division follows double arithmetic: dividing by 0 gives infinity or NaN, not the
			// error string.
			if(left.Type=="Number" && right.Type=="Number" ) 
				pushEvalStack(new NameData("" , left.Val/right.Val));
			else 	
				pushEvalStack(new NameData("","計算できません" ));
		}
		private void Eval_exp(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				pushEvalStack(new NameData("" , Math.Pow(left.Val,right.Val)));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));
		}
		/// <summary>
		/// Both operands are cut to whole numbers first. Example: 7.9 % 3 gives 1. A right side
		/// that cuts to 0 gives 計算できません.
		/// </summary>
		private void Eval_mod(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" && (long)(right.Val)!=0) 
				pushEvalStack(new NameData("",(long)(left.Val)%(long)(right.Val)));
			else 	
				pushEvalStack(new NameData("","計算できません" ));
		}
		/// <summary>
		/// Unary operators pop a single operand; ++ and -- are handled separately because they also
		/// write back to the variable.
		/// </summary>
		private void Eval_minus(){
			NameData right = Eval(popEvalStack());
			if(right.Type=="Number" ) 
				pushEvalStack(new NameData("",-right.Val));
			else 	
				pushEvalStack(new NameData("","計算できません" ));
		}
		private void Eval_plus(){
			NameData right = Eval(popEvalStack());
			if(right.Type=="Number" ) 
				pushEvalStack(new NameData("",right.Val));
			else 	
				pushEvalStack(new NameData("","計算できません" ));
		}
		/// <summary>
		/// True is pushed as -1 and false as 0. then treats only 0 as false, so any nonzero number
		/// counts as true.
		/// </summary>
		private void Eval_Boolean(bool R){
			if(R)  pushEvalStack(new NameData("",-1));
			else   pushEvalStack(new NameData("",0));
		}
		private void Eval_equal(){ //==
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// Values of different types are simply unequal: == gives 0 and != gives -1. Strings
			// are compared with String.Compare, which uses the current culture.
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean(left.Val==right.Val);
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean((String.Compare(left.Text,right.Text)==0));
			else 	
				Eval_Boolean(false);					
		}
		private void Eval_not_equal(){ //!=
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean(!(left.Val==right.Val));
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean(!(String.Compare(left.Text,right.Text)==0));
			else 	
				Eval_Boolean(true);					
		}
		private void Eval_greater_than(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// Ordering comparisons between different types give the error string instead of a
			// truth value.
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean((left.Val>right.Val));
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean((String.Compare(left.Text,right.Text)>0));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_greater_than_equal(){ // >=
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean((left.Val>=right.Val));
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean((String.Compare(left.Text,right.Text)>=0));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_less_than(){
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean((left.Val<right.Val));
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean((String.Compare(left.Text,right.Text)<0));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_less_than_equal(){ // <=
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean((left.Val<=right.Val));
			else if(left.Type=="String" && right.Type=="String" ) 
				Eval_Boolean((String.Compare(left.Text,right.Text)<=0));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_or(){ // ||
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// Both operands are computed before the operator runs, so || and && do not
			// short-circuit; any nonzero value counts as true.
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean( left.Val!=0 || right.Val!=0);
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_and(){ // &&
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean( left.Val!=0 && right.Val!=0);
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_exclusive_or(){ // %%
			NameData right = Eval(popEvalStack());
			NameData left  = Eval(popEvalStack());
			// %% is the exclusive or of the two truth values: -1 when exactly one side is nonzero.
			if(left.Type=="Number" && right.Type=="Number" ) 
				Eval_Boolean((left.Val!=0) ^ (right.Val!=0));
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}
		private void Eval_not(){ // !
			NameData right = Eval(popEvalStack());
			// ! gives -1 for 0 and 0 for any other number.
			if(right.Type=="Number" ) 
				Eval_Boolean( right.Val==0);
			else 	
				pushEvalStack(new NameData("" , "計算できません" ));					
		}

		private void Eval_Display_Result(int ProgramCounter){

			// Shows the program counter, the current statement number, each name table entry, the
			// known functions and the program stack from the top.
			listBox3.Items.Clear();
			string s = "**PC = " + ProgramCounter.ToString() + "    StNo = " + StatementNo.ToString();
			listBox3.Items.Add( s );

			listBox3.Items.Add( "" );
			for(int i=0; i< ptrNameTable; i++ ){
				s = NameTable[i].Name + "\t" + NameTable[i].Type + " :\t";
				if(NameTable[i].Type=="String") s+= "\"" + NameTable[i].Text+"\"";
				else s+=NameTable[i].Val;
				listBox3.Items.Add( s );
			}
			listBox3.Items.Add( "" );
			listBox3.Items.Add("関数名" );
			for (int i=0;i<numberOfFunction;i++){
				s = FunctionNameTable[i].name + "\t" + FunctionNameTable[i].ptr;
				listBox3.Items.Add( s );
			}
			listBox3.Items.Add( "" );
			listBox3.Items.Add( "プログラムスタック (" + ptrProgStack + ")" );
			for(int i=ptrProgStack-1;i>=0;i--){
				s = "Name =" + ProgStack[i].Name + " Type=" + ProgStack[i].Type + " Text=" + ProgStack[i].Text + " Val=" + ProgStack[i].Val;
				listBox3.Items.Add( s );
			}
		}

		// NameTableの探索
		private int Eval_set_search(NameData P){
			// Returns the newest table index with P's name, or -1; no Refer link is followed here.
			for(int i=ptrNameTable-1;i>=0;i--)
				if(NameTable[i].Name==P.Name) return i;
			return -1;
		}

		// NameTableの探索
		private int Eval_set_pointer(NameData P){
			// Finds the storage slot for an assignment target: the newest entry with the name,
			// followed through Refer links to the variable a by-reference parameter points at. An
			// unknown name is appended as given and its new index returned.
			int ptr = Eval_set_search(P);
			if(ptr>=0){
				while(NameTable[ptr].Type=="Refer"){
					if(checkBox1.Checked)
						MessageBox.Show(NameTable[ptr].Name +" Type=" + NameTable[ptr].Type + " Val=" + NameTable[ptr].Val);
					ptr= (int)NameTable[ptr].Val;
				}
				if(checkBox1.Checked)
					MessageBox.Show(NameTable[ptr].Name +" Type=" + NameTable[ptr].Type + " Val=" + NameTable[ptr].Val);
			}
			else{
				NameTable[ptrNameTable]=P;
				ptr = ptrNameTable++;
			}
			return ptr;
		}

		private void Eval_set() { //(= x 5)
			// x = 5 runs as x 5 =. The value is popped and resolved first; the target is popped
			// unresolved, so its Name still identifies the variable. For a(1) = 26 the target is
			// the entry Func(a) pushed, named a(1). Only Text, Type and Val are copied, so the
			// slot keeps its own name, and the value is pushed back as the result.
			NameData Value = Eval(popEvalStack());
			NameData P     = popEvalStack();
			int i = Eval_set_pointer(P);
			if(checkBox1.Checked){
				MessageBox.Show("Set (" + i + ") Name=" + NameTable[i].Name + " Type=" + NameTable[i].Type + " Val=" + NameTable[i].Val + 
					"\n Assign  Type" + Value.Type + " Val=" + Value.Val +" Text=\"" + Value.Text + "\"");
			}
			NameTable[i].Text = Value.Text;
			NameTable[i].Type = Value.Type;
			NameTable[i].Val  = Value.Val;
			pushEvalStack(Value);
		}

		// ++postfix 
		private void Eval_PPset() {
			// Postfix ++ pushes the current value first, then raises the stored Val by 1 without
			// checking Type.
			NameData P    = popEvalStack();
			NameData Name = Eval(P);
			pushEvalStack(Name);
			int i = Eval_set_pointer(P);
			NameTable[i].Val++;
		}
		/// <summary>
		/// Postfix -- works the same way, but lowers the stored Val.
		/// </summary>
		private void Eval_MMset() {
			NameData P    = popEvalStack();
			NameData Name = Eval(P);
			pushEvalStack(Name);
			int i = Eval_set_pointer(P);
			NameTable[i].Val--;
		}
		//	i += 2
		private void Eval_AsignPset() {
			// += follows Eval_add's typing. Numbers add; if either side is a String, the slot
			// becomes a String with the other side appended, so s = "n" followed by s += 3 gives
			// "n3". The value is then read back and pushed.
			NameData Value = Eval(popEvalStack());
			NameData P     = popEvalStack();
			int i = Eval_set_pointer(P);
			if(NameTable[i].Type=="Number" && Value.Type=="Number"){
				NameTable[i].Val +=  Value.Val;
			}
			else if(NameTable[i].Type=="Number" && Value.Type=="String"){
				NameTable[i].Type="String";
				NameTable[i].Text=NameTable[i].Val + Value.Text;
			}
			else if(NameTable[i].Type=="String" && Value.Type=="Number"){
				NameTable[i].Type="String";
				NameTable[i].Text += Value.Val;
			}
			else{
				NameTable[i].Type="String";
				NameTable[i].Text += Value.Text;
			}
			pushEvalStack(Eval(P));
		}
		private void Eval_AsignMset() {
			NameData Value = Eval(popEvalStack());
			NameData P     = popEvalStack();
			int i = Eval_set_pointer(P);
			// -=, *= and /= need a number on both sides; otherwise a message is shown and the slot
			// keeps its value. The value read back afterwards is pushed.
			if(NameTable[i].Type=="Number" && Value.Type=="Number"){
				NameTable[i].Val -=  Value.Val;
			}
			else MessageBox.Show("演算の型が異なります");
			pushEvalStack(Eval(P));
		}
		private void Eval_AsignMultset() {
			NameData Value = Eval(popEvalStack());
			NameData P     = popEvalStack();
			int i = Eval_set_pointer(P);
			if(NameTable[i].Type=="Number" && Value.Type=="Number"){
				NameTable[i].Val *=  Value.Val;
			}
			else MessageBox.Show("演算の型が異なります");
			pushEvalStack(Eval(P));
		}
		private void Eval_AsignDivset() {
			NameData Value = Eval(popEvalStack());
			NameData P     = popEvalStack();

			int i = Eval_set_pointer(P);
			if(NameTable[i].Type=="Number" && Value.Type=="Number"){
				NameTable[i].Val /=  Value.Val;
			}
			else MessageBox.Show("演算の型が異なります");
			pushEvalStack(Eval(P));
		}
		// ++prefix  
		private void Eval_BeforPPset() {
			// Prefix ++ raises the stored value first and then pushes the new value, the reverse
			// order of Eval_PPset.
			NameData P    = popEvalStack();
			NameTable[ptrNameTable] = P;
			int i = Eval_set_pointer(P);
			NameTable[i].Val++;
			pushEvalStack(Eval(P));
		}

		/// <summary>
		/// Prefix -- works the same way, but lowers the value.
		/// </summary>
		private void Eval_BeforMMset() {
			NameData P    = popEvalStack();
			NameTable[ptrNameTable] = P;
			int i = Eval_set_pointer(P);
			NameTable[i].Val--;
			pushEvalStack(Eval(P));
		}

		/// <summary>
		/// Wraps a built-in's result as a nameless entry of type T, so it is never taken for a
		/// variable.
		/// </summary>
		private NameData Eval_func(string S, double V, string T){ //　function return
			NameData NM = new NameData("");
			NM.Type = T;
			NM.Val  = V;
			NM.Text = S;
			return NM;
		}
		
		// 関数からの戻り：引数をプログラムスタックから戻し，戻り先を設定する
		private void Eval_return(){
			// The result is resolved and the callee's operand stack dropped. ProgStack entries
			// above *progStart are pushed back in reverse, which rebuilds the caller's operand
			// stack in its old order, and *progStart gives the return address. The result goes on
			// top. NameTable is then cut back below the *function* marker, which drops parameters
			// and locals and restores StatementNo.
			NameData NM = Eval(popEvalStack());
			ptrEvalStack = 0;

			NameData Rn,Rt;
			while(ptrProgStack>0){
				Rt = ProgStack[--ptrProgStack];//プログラムスタックからポップする
				if(Rt.Name=="*progStart"){ //
					nextIP=(int)Rt.Val; // 戻り先のアドレス
					if(checkBox1.Checked) MessageBox.Show("Return Address="+nextIP);
					break;
				}
				pushEvalStack(Rt);
				if(checkBox1.Checked) MessageBox.Show("ProgStack Value="+Rt.Name);
			}
			pushEvalStack(NM);
			if(checkBox1.Checked) MessageBox.Show("return Value="+NM.Val);
			while(ptrNameTable>0){
				Rn = NameTable[--ptrNameTable];
				if(Rn.Name =="*function*"){
					StatementNo = (int)Rn.Val;
					if(checkBox1.Checked) MessageBox.Show("Return Statement="+StatementNo);
					break;
				}
			}
		}
		
		private void Eval_PStart(){//*PStart* : 最初の引数のポインタを得る（argDataの数を記録）
			ptrArg = numArg;
			if(checkBox1.Checked) MessageBox.Show(" Arg番号 " + ptrArg);
		}

		// 関数の呼出し：戻り先と式スタックをプログラムスタックに積み、関数の先頭へ飛ぶ
		private void Eval_funCall(FunctionName F){
			// Saves the return address (already i+1) and then the caller's operand stack, top
			// first, so that Eval_return can rebuild it. The *function* marker opens the callee's
			// scope and keeps the statement number, and the jump goes to the function's *PStart*.
			ProgStack[ptrProgStack++] = new NameData("*progStart",nextIP);
			while(ptrEvalStack>0) ProgStack[ptrProgStack++] = popEvalStack();
			NameTable[ptrNameTable++] = new NameData("*function*",StatementNo);
			nextIP = F.ptr;
		}

		//*Parm* : 次の引数を仮引数にする（変数は参照渡し、それ以外は値渡し）
		private void Eval_Param(string name){
			// Example: fn(x, 2) with function fn(A, B). argData[1] is x and argData[0] is 2. A
			// takes x, which has a Name, so A becomes a Refer to x's slot and assigning to A
			// changes x. B takes 2, which has no Name, so B becomes a Number copy named B.
			NameData NM = argData[--ptrArg];
			if(NM.Name!=""){
				int ptr = Eval_set_pointer(NM);
				NM = new NameData(name);
				NM.Type = "Refer";
				NM.Val  = ptr;
			}
			NM.Name = name;
			NameTable[ptrNameTable++] = NM;
		}

		// *dimStart : 宣言する名前を目印として式スタックに積む
		private void Eval_dimStart(string name){
			NameData NM = new NameData(name);
			NM.Type = "DIMSTART";
			pushEvalStack(NM);
		}

		// dim : 添字を目印まで取り出し、変数または配列の要素をすべて作る
		private void Eval_dim(){
			// Bounds come off the stack last first, so 上限[0] is the last subscript's bound. 添字
			// counts like an odometer with 添字[0] moving fastest, and bounds are inclusive: dim
			// a(1,2) creates a(0,0), a(0,1), a(0,2), a(1,0), a(1,1) and a(1,2), each the number 0.
			// The names use the same format Eval_func builds from argument values, which is how
			// a(1,2) later finds its element.
			int[] 上限 = new int[200];
			int n = 0;
			NameData NM = popEvalStack();
			while(ptrEvalStack>0 && NM.Type != "DIMSTART"){ // 最後の添字から
				上限[n++] = (int)Eval(NM).Val;
				NM = popEvalStack();
			}
			int[] 添字 = new int[n];
			while(true){
				string name = NM.Name;
				if(n>0){
					name += "(" + 添字[n-1];
					for(int j=n-2;j>=0;j--) name += "," + 添字[j];
					name += ")";
				}
				NameTable[ptrNameTable++] = new NameData(name,0);
				int k = 0;
				while(k<n && ++添字[k] > 上限[k]) 添字[k++] = 0;
				if(k==n) break;
			}
		}

		// ArgEnd : 引数の始まりの目印を式スタックに積む
		private void Eval_Arg(){
			NameData NM = new NameData("ArgEnd");
			NM.Type = "ARGEND";
			pushEvalStack(NM);
		}

		//引き数を式スタックから順に取り出し、argDataに積む
		private void Eval_func(string Fname){ // function call
			// Pops the arguments down to the ArgEnd mark into argData, last argument first; numArg
			// counts them.
			NameData NM = popEvalStack();
			numArg=0;
			while(ptrEvalStack>0 &&  NM.Type != "ARGEND" ){
				argData[numArg]=NM;
				numArg++;
				NM = popEvalStack();
			}
			string S = "";
			double V = 0;
			string T = "Number";
			// Writes the name into the free slot after the defined functions as a sentinel, so the
			// search below always stops; stopping at that slot means the name is not a user
			// function.
			FunctionNameTable[numberOfFunction].name=Fname;

			int i;
			for(i=0;FunctionNameTable[i].name!=Fname;i++);
			if(i!=numberOfFunction){
				Eval_funCall(FunctionNameTable[i]);
			}
			else{ // pointerが見つかるかどうか
				// With a single argument, argData[0] is that argument. sin, cos and tan use
				// radians, as Math does.
				switch(Fname){
					case "sin":
						NM = Eval_func(S,Math.Sin(Eval(argData[0]).Val),T);
						break;
					case "cos":
						NM = Eval_func(S,Math.Cos(Eval(argData[0]).Val),T);
						break;
					case "tan":
						NM = Eval_func(S,Math.Tan(Eval(argData[0]).Val),T);
						break;
					case "abs":
						NM = Eval_func(S,Math.Abs(Eval(argData[0]).Val),T);
						break;
					case "ToString":
						NameData N =Eval(argData[0]);
						double d = N.Val;
						// Returns the argument's number formatted as a String.
						NM = Eval_func(d.ToString(),V,"String");
						break;
					case "MsgBox":
						NM = Eval(argData[0]);
						// MsgBox shows a number or the text and returns the shown text as a
						// String.
						if(NM.Type=="Number") S=NM.Val.ToString();
						else  S=NM.Text;
						MessageBox.Show(S);
						NM = Eval_func(S,0,"String");
						break;
					default:
						// Any other name reads an array element. The argument values, first
						// argument first, form a name such as a(1) or a(1,2), and that entry is
						// found or created. The entry is pushed with its name, which lets = assign
						// to it.
						var name = Fname + "(" + Eval(argData[numArg-1]).Val.ToString();
						for(int j = numArg - 2; j >= 0; j--){
							NameData eval = Eval(argData[j]);
							name = name + "," + eval.Val.ToString();
						}
						name += ")";
						int loc = Eval_set_pointer(new NameData(name)); 
						NameData NM2 = NameTable[loc];
						NM = Eval(NM2);
						break;

				}
				// Only built-ins and array reads push a result here; a user function's result is
				// pushed by Eval_return.
				pushEvalStack(NM);
			}
		}

		/// <summary>
		/// Debug view before each instruction: the instruction, the counter, the name table and the
		/// operand stack from the top.
		/// </summary>
		private void debugEval(int i)
		{
			string s = AllStatement[i].operation;
			string t = AllStatement[i].str;
			if(s!=t) {
				if(s=="String") s = s + "\"" + t + "\"";
				else s = s + "(" + t + ")";
			}
			s = "*Operation " + s + "\n\n" + "*PC=" + i + "   StNo=" + StatementNo.ToString();
			s = s + "\n\n*Name Table\n";
			for(int j=0;j<ptrNameTable;j++)
			{
				s = s + NameTable[j].Name + "\t";
				if(NameTable[j].Type=="Number") s = s + "Number[" + NameTable[j].Val + "]\n";
				else s = s + NameTable[j].Type + "[" + NameTable[j].Text+ "]\n";
			}
			s = s + "\n*Eval Stack\n";
			for(int j=ptrEvalStack-1;j>=0;j--)
			{
				s = s + EvalStack[j].Name + "\t";
				if(EvalStack[j].Type=="Name") s = s + "Name\n";
				else if(EvalStack[j].Type=="Number") s = s + "Number[" + EvalStack[j].Val + "]\n";
				else s = s + EvalStack[j].Type + "\"" + EvalStack[j].Text+ "\"\n";
			}
			DialogResult result = MessageBox.Show(s,"評価",	MessageBoxButtons.OKCancel);
			if(result==DialogResult.Cancel) checkBox1.Checked = false;

		}

		/// <summary>
		/// Runs the compiled program from address 0 until it passes the last instruction or meets
		/// end. Each instruction first sets nextIP to the following address, and goto, then, a call
		/// or a return may change it before the counter moves on. The display is refreshed after
		/// each instruction.
		/// </summary>
		private void Eval() // Statement ごとに分解されているものを評価処理していく
		{
			int i=0;
			//プログラムの処理ここから
			//スタックがあるプログラムの識別子 
			pushEvalStack(new NameData("*Function*")); 

			while(i<numStatement){ 
				// 現在見ている命令を見えるように
				if(checkBox1.Checked) debugEval(i);
				nextIP = i+1; //nextIPは普通は今処理している文＋１
				if(AllStatement[i].operation=="end"){
					MessageBox.Show("プログラムの終了です。カウンタ=" + i);
					break;
				}

				switch(AllStatement[i].operation){ // 文の種類ごとに処理
					case "+":
						Eval_add();
						break;
					case "-":
						Eval_sub();
						break;
					case "%":
						Eval_mod();
						break;
					case "*":
						Eval_mult();
						break;
					case "mod":
						Eval_mod();
						break;
					case "/":
						Eval_dev();
						break;
					case "^":
						Eval_exp();
						break;
					case "=":
						Eval_set();
						break;
					case "++":// postfix
						Eval_PPset();
						break;
					case "--":// postfix
						Eval_MMset();
						break;
					case "++$":// prefix
						Eval_BeforPPset();
						break;
					case "--$":// prefix
						Eval_BeforMMset();
						break;
					case "-$":// unary -
						Eval_minus();
						break;
					case "+$":// unary +
						Eval_plus();
						break;
					case "+=":
						Eval_AsignPset();
						break;
					case "-=":
						Eval_AsignMset();
						break;
					case "*=":
						Eval_AsignMultset();
						break;
					case "/=":
						Eval_AsignDivset();
						break;
					case "==":
						Eval_equal();
						break;
					case "!=":
						Eval_not_equal();
						break;
					case ">":
						Eval_greater_than();
						break;
					case ">=":
						Eval_greater_than_equal();
						break;
					case "<":
						Eval_less_than();
						break;
					case "<=":
						Eval_less_than_equal();
						break;
					case "||":
						Eval_or();
						break;
					case "&&":
						Eval_and();
						break;
					case "%%":
						Eval_exclusive_or();
						break;
					case "!":
						Eval_not();
						break;
					case "ArgEnd":
						Eval_Arg();
						break;
					case "Func":
						Eval_func(AllStatement[i].str);
						break;
					case "*dimStart":
						Eval_dimStart(AllStatement[i].str);
						break;
					case "dim":
						Eval_dim();
						break;
					case "*PStart*":
						Eval_PStart();
						break;
					case "*Parm*":
						Eval_Param(AllStatement[i].str);
						break;
					case "return":
						Eval_return();

						break;
					case "StNo":
						// Each statement starts with an empty operand stack, so values left by the
						// previous statement, such as an assignment's result, are dropped here.
						StatementNo = int.Parse(AllStatement[i].str);
						if(checkBox1.Checked) MessageBox.Show("Statement No = " + AllStatement[i].str);
						ptrEvalStack = 0;
						break;
					case "goto":
						// goto pops its target address, which was pushed as a Number just before
						// it.
						NameData PC = Eval(popEvalStack());
						nextIP = (int)PC.Val;
						break;
					case "then":
						// then pops the target first and then the condition, and jumps only when
						// the condition is 0. A non-numeric operand shows an error, and execution
						// falls through.
						NameData Block = Eval(popEvalStack());
						NameData Cond = Eval(popEvalStack());
						if(Cond.Type=="Number" && Block.Type=="Number"){
							if(Cond.Val == 0){
								nextIP = (int)Block.Val;
							}
						}
						else{
							MessageBox.Show("評価エラーです");				
						}
						break;
						
					default:
						// Number and String literals push their value with an empty name. Any
						// other unmatched operation is pushed as an unresolved name taken from
						// str, which is how variables reach assignments with their name intact.
						if(AllStatement[i].operation=="Number")
							pushEvalStack(new NameData("",double.Parse(AllStatement[i].str)));
						else if(AllStatement[i].operation=="String")
							pushEvalStack(new NameData("",AllStatement[i].str));
						else
							pushEvalStack(new NameData(AllStatement[i].str));
						break;
				}
				i=nextIP;
				// Shows the state together with the address that runs next.
				Eval_Display_Result(i);
			} // ループの終了
		}



		private void Polish文取出()
		{// statementsからPolish配列へ文集合を移す
			int i=0;
			numPolish = 0;
			while(i<numStatement){
				Polish[numPolish++] = AllStatement[i++];
			}
		}
		private void button3_Click(object sender, System.EventArgs e)
		{
			// Only the program stack is reset here; variables from an earlier run remain until
			// button2 or a new parse clears them. Parsing with button1 must come first, because
			// Eval reads AllStatement.
			ptrProgStack = 0;
			Eval();
			Eval_Display_Result(numStatement+1);
		}

		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			// Starts the dialog at the last file used; the file itself is loaded in
			// openFileDialog1_FileOk.
			openFileDialog1.FileName = oldFileName;
			openFileDialog1.ShowDialog();				
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{
				string Path = openFileDialog1.FileName;
				// Reads the file with the platform's default encoding, the same one 保存処理 writes
				// with, and remembers the path for Save.
				StreamReader SR=new StreamReader(Path,Encoding.Default);
				textBox1.Text=SR.ReadToEnd();
				SR.Close();
				oldFileName = Path;
			}catch(Exception err){ 
				MessageBox.Show(err.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}				
		}

		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.FileName = oldFileName;
			saveFileDialog1.ShowDialog();				
		}
		private void 保存処理(string Fname){
			try
			{
				// false means the file is overwritten rather than appended to.
				StreamWriter SW=new StreamWriter(Fname,false,Encoding.Default);
				SW.Write(textBox1.Text);  
				SW.Close();
				oldFileName = Fname;
			}catch(Exception err){ 
				MessageBox.Show(err.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}				

		}
		
		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			try
			{
				string Fname = saveFileDialog1.FileName;
				保存処理(Fname);
			}catch(Exception err){ 
				MessageBox.Show(err.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}				
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// With no file chosen yet, Save behaves like Save As.
			if(oldFileName==""){
				saveFileDialog1.FileName = oldFileName;
				saveFileDialog1.ShowDialog();
			}
			else{
				保存処理(oldFileName);

			}		
		}

		/// <summary>
		/// Example 1: finds the minimum of six array elements with for and if; LA1 merges end if
		/// into endif.
		/// </summary>
		private void 例題1設定(){
			string kaigyou = "\r\n";
			textBox1.Text =	"  a(0) = 10 : a(1) = 26 : a(2) = 3" + kaigyou +
				"  a(3) = 36 : a(4) = 28 : a(5) = 6" + kaigyou +
				"  m=a(0)                    " + kaigyou +
				"  for i = 1; i < 6; i++     " + kaigyou +
				"     if a(i) < m then       " + kaigyou +
				"          m = a(i)          " + kaigyou +
				"     end if                 " + kaigyou +
				"  next                      " + kaigyou + 
				"  MsgBox(\"最小値 = \" + m) " + kaigyou;
		}
		/// <summary>
		/// Example 2: a factorial with while and *=.
		/// </summary>
		private void 例題2設定(){
			string kaigyou = "\r\n";
			textBox1.Text =	"  i = 1: Fact = 1            " + kaigyou +
				"  while i<5                  " + kaigyou +
				"    Fact *= i                " + kaigyou +
				"    i++                      " + kaigyou +
				"  wend                       " + kaigyou +
				"  MsgBox(\"階乗 = \" + Fact) " + kaigyou;
		}
		/// <summary>
		/// Example 3: a sum with repeat and until.
		/// </summary>
		private void 例題3設定(){
			string kaigyou = "\r\n";
			textBox1.Text =	"  i = 0: Sum = 0            " + kaigyou +
				"  repeat                    " + kaigyou +
				"    i++                     " + kaigyou +
				"    Sum += i                " + kaigyou +
				"  until i == 5              " + kaigyou +
				"  MsgBox(\"合計 = \" + Sum) " + kaigyou;
		}
		/// <summary>
		/// Example 4: a user function with two value parameters; end stops the main program before
		/// the function body.
		/// </summary>
		private void 例題4設定(){ 
			string kaigyou = "\r\n";
			textBox1.Text =	"    x = fn(5, 2)               " + kaigyou +
				"    end                    " + kaigyou +
				"    function fn(A, B)        " + kaigyou +
				"    return A - B            " + kaigyou;
		}
		/// <summary>
		/// Example 5: a variable argument is passed by reference, copied into a local and returned
		/// negated.
		/// </summary>
		private void 例題5設定(){
			string kaigyou = "\r\n";
			textBox1.Text =	"    x = 10               " + kaigyou +
				"    y = fn(x)               " + kaigyou +
				"    end                    " + kaigyou +
				"    function fn(A)        " + kaigyou +
				"    B = A            " + kaigyou +
				"    return -B            " + kaigyou;
		}
		/// <summary>
		/// Example 6: swaps two variables through by-reference parameters, so the second MsgBox
		/// shows x and y exchanged.
		/// </summary>
		private void 例題6設定(){
			string kaigyou = "\r\n";
			textBox1.Text =	"    x = 10 : y = 20      " + kaigyou +
				"    MsgBox(\"実行前 x=\" + x +\" y=\" +y)" + kaigyou +
				"    z = fn(x, y)         " + kaigyou +
				"    MsgBox(\"実行後 x=\" + x +\" y=\" +y)" + kaigyou +
				"    end                  " + kaigyou +
				"    function fn(A, B)    " + kaigyou +
				"    AA = A: A = B: B = AA" + kaigyou +
				"    return AA            " + kaigyou;
		}
		/// <summary>
		/// Example 7: a recursive factorial. N-1 is an expression, so each call gets its own copy
		/// of N, and after each return the caller's N is found again.
		/// </summary>
		private void 例題7設定(){ 
			string kaigyou = "\r\n";
			textBox1.Text =	"    x = fn(4)            " + kaigyou +
				"    MsgBox(\"階乗 x=\" + x)" + kaigyou +
				"    end                    " + kaigyou +
				"    function fn(N)        " + kaigyou +
				"    if N < 2 then" + kaigyou +
				"       return 1" + kaigyou +
				"    end if" + kaigyou +
				"    return fn(N-1)*N            " + kaigyou;
		}

		private void listBox5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// List positions 0 to 6 load the examples in order.
			switch(listBox5.SelectedIndex) {
				case 0:
					例題1設定();
					break;
				case 1:
					例題2設定();
					break;
				case 2:
					例題3設定();
					break;
				case 3:
					例題4設定();
					break;
				case 4:
					例題5設定();
					break;
				case 5:
					例題6設定();
					break;
				case 6:
					例題7設定();
					break;
			}
			
		}
		// はじめから、データを捨てて評価する
		private void Eval_Initialize(){
			// Clears the operand stack, the variables and the call state but keeps the compiled
			// program, so it can run again from a clean state.
			ptrEvalStack   = 0;
			ptrNameTable   = 0;
			ptrProgStack   = 0;
			Eval_Display_Result(0);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Eval_Initialize();
		}

		
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Opens a Form2 window without blocking this one.
			Form2 form2 = new Form2();
			form2.Show();
		}
	}
}
