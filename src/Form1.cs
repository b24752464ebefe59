/*
 * Takes a grammar file, runs an embedded generator executable on it, and turns the header files it
 * writes into one C# parser source, FrmParser.cs, in the application's startup folder. The
 * open-file button fills txt_BNF, and Run starts StartParsGn on a worker thread. That method
 * copies the grammar into the startup folder, writes and runs ParsGn.exe with the grammar path and
 * Number, then calls GenerateParser and deletes the intermediate files. GenerateParser's helpers
 * reread <name>Sc.h and <name>Cg.h, so they can only run after the generator has exited. The
 * fields filename, Number and Complete are shared between the UI thread and the worker.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CsharpParser.Properties;

namespace CsharpParser
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the chosen grammar path. StartParsGn repoints it to the copy in the startup
        /// folder, and the helpers build header and table names from its base name.
        /// </summary>
        String filename = "";
        /// <summary>
        /// Passed to the generator as its second argument: 1 for SLR, 2 for LALR, 3 for CLR. It
        /// starts at 2 to match the LALR button, which the designer checks.
        /// </summary>
        int Number=2;
        Thread t;
        /// <summary>
        /// Set to true only as the last step of a successful StartParsGn, reset before each run,
        /// and read by btn_Run_Click after the worker ends.
        /// </summary>
        bool Complete = false;
        #region Designer generated memebers
		private System.Windows.Forms.Button btn_OpenFile;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox picProg;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btn_Run;
		private System.Windows.Forms.RadioButton rdo_SLR;
		private System.Windows.Forms.RadioButton rdo_CLR;
		private System.Windows.Forms.RadioButton rdo_LALR;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt_BNF;


        #region Designer Member
        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion

        #region Constructor and Destructor

        public Form1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Events

        #region Designer Event
        /// <summary>
        /// Offers only .bnf files and rejects a base name longer than six characters. For example,
        /// "grammar.bnf" (7) is refused while "expr.bnf" (4) is accepted, which enables Run.
        /// </summary>
        private void btn_OpenFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "BNF Files (*.bnf)|*.bnf";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
				if (Path.GetFileNameWithoutExtension(dlg.FileName).Length>6)
				{
					MessageBox.Show(" طول نام فایل از شش حرف نباید بیشتر باشد ");
					return;
				}
            
            
                txt_BNF.Text = dlg.FileName ;
                btn_Run.Enabled = true;
            }  
        }

        private void btn_Run_Click(object sender, System.EventArgs e)
        {
			// txt_BNF is disabled, so only the dialog can fill it; this check covers pressing Run
			// before any file was chosen.
			if (txt_BNF.Text=="")
			{
				MessageBox.Show(" را وارد نمایید BNF ابتدا فایل ");
                return;
			}
			
			// Repaints the form and shows the progress image before the work begins.
			this.Refresh();
			picProg.Visible=true;
			picProg.Refresh();
			filename = txt_BNF.Text;
			t = new Thread(new ThreadStart( this.StartParsGn));
            // Cleared before starting so that an earlier success is not reported for this run.
            Complete = false;
			t.Start();
			// Both buttons stay disabled while the worker runs, so a second run cannot start over
			// the same files.
			btn_Run.Enabled=btn_OpenFile.Enabled=false;
			// Keeps repainting the progress image until the worker ends; this handler does not
			// return before then.
			while (t.IsAlive)
			{
				picProg.Refresh();
			}

			picProg.Visible=false;
			btn_Run.Enabled=btn_OpenFile.Enabled=true;
            if (Complete) MessageBox.Show(" Complete Successfully ");
        }
        #endregion
        #endregion

        #region Functions

        /// <summary>
        /// دریافت فایل اجرایی و اجرای آن و تولید فایل سی 
        /// </summary>
        private void StartParsGn()
        {
			// Left null until the process is created, so the catch block knows whether there is a
			// process to kill.
			Process pro = null;
			// Opened before the try block, overwriting any earlier FrmParser.cs; GenerateParser
			// closes it on success and the catch closes it on failure.
			TextWriter wr = new StreamWriter(Application.StartupPath+"\\FrmParser.cs",false);
			try
			{
				String currentDir;
				// Removes the file name to get the folder, and the next line drops the trailing
				// separator. For example, "C:\g\expr.bnf" becomes "C:\g\" and then "C:\g", which
				// is compared with the startup folder.
				currentDir= filename.Replace(Path.GetFileName(filename),"");
			    currentDir=currentDir.Substring(0,currentDir.Length-1);
				if (Application.StartupPath!= currentDir)
				{
				    File.Copy(filename , Application.StartupPath+"\\" + Path.GetFileName(filename), true);
				}
                // From here on filename names the copy in the startup folder, where the generator
                // writes its output files.
                filename = Application.StartupPath + "\\" + Path.GetFileName(filename);

			    // Writes the embedded generator bytes out as ParsGn.exe so it can be started as a
			    // separate process.
			    byte[] bytes = Resources.ParsGn;
				FileStream wfileapp = new FileStream(Application.StartupPath + "\\ParsGn.exe",FileMode.Create);
				wfileapp.Write(bytes,0,bytes.Length);
				wfileapp.Close();

				Thread.Sleep(100);

				pro = new Process();
				pro.StartInfo.FileName =Application.StartupPath + "\\ParsGn.exe";
				// The path is quoted so spaces survive, followed by the parser kind. For example:
				// "C:\app\expr.bnf" 2.
				pro.StartInfo.Arguments = "\"" + filename + "\" " + Number.ToString();
				pro.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				pro.Start();
				// Waits at most 60 seconds. A process still running after that is killed, and the
				// thrown exception sends control to the cleanup in the catch block.
				pro.WaitForExit(60000);
				if (!pro.HasExited)
				{
					pro.Kill();
					System.Threading.Thread.Sleep(1000);
					throw new Exception(" آدرس محل قرار گیری برنامه مجاز نمی باشد. برنامه را در محل دیگری اجرا نمایید ");
				}
				
				System.Threading.Thread.Sleep(1000);
				// Must follow the generator's exit, because GetTokens and GetActionType read the
				// Sc.h and Cg.h files it produced.
				GenerateParser(wr);
				// The .tbl file is not deleted, because the generated parser loads it from the
				// startup folder.
				String curPath = Path.GetFileNameWithoutExtension(filename);
				File.Delete(Application.StartupPath+"\\ParsGn.exe");
				File.Delete(Application.StartupPath+"\\"+curPath+".cpp");
				File.Delete(Application.StartupPath+"\\"+curPath+".rep");
				File.Delete(Application.StartupPath+"\\"+curPath+"Cg.h");
				File.Delete(Application.StartupPath+"\\"+curPath+"Er.h");
				File.Delete(Application.StartupPath+"\\"+curPath+"Sc.h");
                File.Delete(Application.StartupPath + "\\" + curPath + "Tb.h");
                Complete = true;
			}
			catch (Exception exc)
			{
				// Each removal is guarded by File.Exists, because the failure may come at any
				// stage, before some of these files exist. A partly written FrmParser.cs and the
				// .log file are removed too.
				if (pro != null && !pro.HasExited)
					pro.Kill();
			
				wr.Close();
				String curPath = Path.GetFileNameWithoutExtension(filename);
				if (File.Exists(Application.StartupPath+"\\ParsGn.exe"))
					File.Delete(Application.StartupPath+"\\ParsGn.exe");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+".cpp"))
					File.Delete(Application.StartupPath+"\\"+curPath+".cpp");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+".rep"))
					File.Delete(Application.StartupPath+"\\"+curPath+".rep");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+"Cg.h"))
					File.Delete(Application.StartupPath+"\\"+curPath+"Cg.h");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+"Er.h"))
					File.Delete(Application.StartupPath+"\\"+curPath+"Er.h");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+"Sc.h"))
					File.Delete(Application.StartupPath+"\\"+curPath+"Sc.h");

                if (File.Exists(Application.StartupPath + "\\" + curPath + "Tb.h"))
                    File.Delete(Application.StartupPath + "\\" + curPath + "Tb.h");
								
				if (File.Exists(Application.StartupPath+"\\FrmParser.cs"))
					File.Delete(Application.StartupPath+"\\FrmParser.cs");
				
				if (File.Exists(Application.StartupPath+"\\"+curPath+".log"))
					File.Delete(Application.StartupPath+"\\"+curPath+".log");
				
				// Complete stays false on this path, so no success message follows.
				MessageBox.Show(exc.Message+"\n\r"+exc.InnerException);
			}
        }

        /// <summary>
        /// نوشتن پارسر و درج فایل های کمکی در آن
        /// </summary>
        private void GenerateParser(TextWriter wr)
        {            
            // Replaces FILENAME in the template with a path expression. For grammar "expr" the
            // generated code reads Application.StartupPath+ "\\expr.tbl".
            String sLine = Properties.Resources.main;
			wr.Write(sLine.Replace("FILENAME","Application.StartupPath+ \"\\\\" + Path.GetFileNameWithoutExtension(filename) + ".tbl\""));
            
            // Sections are written in this fixed order. The lone brace separates the members
            // written so far from the enums and the token-info class that follow.
            Write_PG_TokenInfo(wr);
            Write_CG(wr);
            WriteScanner(wr);
            
            wr.WriteLine("  }");
            
            Write_ActionTypeEnum(wr);
            Write_TokenTypeEnum(wr);
            WriteLast(wr);

            wr.Close();
        }

        /// <summary>
        /// نوشتن فایل سی بسیار ساده و خالی
        /// </summary>
        private void Write_CG(TextWriter wr)
        {
            // Emits one method per action, named without underscores and calling ShowMessage with
            // "@" plus that name. Then it emits a CG switch that maps each ActionType value to its
            // method. For example, "_Add_Op" gets method AddOp() and the case line "case
            // ActionType._Add_Op: AddOp()".
            ArrayList list = GetActionType();
            wr.WriteLine("");
            foreach (String st in list)
            {
                if (st.Contains("PG_ACTERR"))
                    continue;
                else
                {
                    wr.WriteLine("      void " + st.Replace("_", "") + "()");
                    wr.WriteLine("      {");
                    wr.WriteLine("          ShowMessage(\"@" + st.Replace("_", "") + "\",true);");
                    wr.WriteLine("      }");
                    wr.WriteLine("");
                }
            }

            wr.WriteLine("");
            wr.WriteLine("");

            wr.WriteLine("      void CG(ActionType Action)");
            wr.WriteLine("      {");
            wr.WriteLine("          switch (Action)");
            wr.WriteLine("          {");
            wr.WriteLine("              case ActionType.PG_ACTERR: ; break;");
            
            // Starts at 1 because entry 0 is expected to be PG_ACTERR, which already has its own
            // empty case above.
            for (int i=1;i<list.Count;i++)
            {
                wr.WriteLine("              case ActionType."+list[i].ToString()+": "+list[i].ToString().Replace("_", "")+"() ; break;");
            }        
            wr.WriteLine("          }");
            wr.WriteLine("      }");
            wr.WriteLine("");
        }

        /// <summary>
        /// نوشتن آرایه تواکن ها
        /// </summary>
        private void Write_PG_TokenInfo(TextWriter wr)
        {
            ArrayList list = GetTokens();
            wr.WriteLine("");
            // Entry 0 stands for end of input, with weights PG_INFINITY/2; every other token gets
            // 1,1. The list's own _EOF is skipped, so entry i lines up with _TOKENi.
            wr.WriteLine("          PG_STokenInfo[] PG_TokenInfo = { new PG_STokenInfo(\" < EOF > \",PG_INFINITY/2,PG_INFINITY/2)");
            wr.Write("          ");
            int index = 0;
            foreach (String Token in list)
            {
                if (Token.Contains("_EOF"))
                    continue;

                // Breaks the output line after every third token. The counter goes 1, 2 and then
                // resets on the third write.
                if (index == 2)
                {
                    index=0;
                    wr.WriteLine(",new PG_STokenInfo(\"" + Token + "\",1,1) ");
                    wr.Write("          ");
                }
                else
                {
                    index++;
                    wr.Write(",new PG_STokenInfo(\"" + Token + "\",1,1) ");
                }
            }
            
            wr.WriteLine("};");

            wr.Write("      int[] PG_SortedToken =  {");

            String st = "";
            // Writes (i+1) mod n for each index and then a trailing 0. For the list [_EOF, a, b,
            // c] (n=4) this gives {1,2,3,0,0}.
            for (int i=0;i<list.Count;i++)
            {
                wr.Write(st + ((i + 1) % list.Count).ToString());
                st = ",";
            }

            wr.Write(",0");
            wr.WriteLine("};");
        }

        /// <summary>
        /// بر می گرداند string تابع نوشته شده برای تبدیل مقدار دریافتی از فایل به
        /// </summary>
        private String GetStringFromFile(FileStream str)
        {
            String st = "";
            byte[] val = new byte[1];
            str.Read(val, 0, 1);
            while ((Encoding.ASCII.GetString(val) == " " || val[0] == 10 || val[0] == 13))
            {
                str.Read(val, 0, 1);
                if (str.Position == str.Length)
                    return "";
            }

            while ((Encoding.ASCII.GetString(val) != " " && val[0] != 10 && val[0] != 13))
            {
                st += Encoding.ASCII.GetString(val);
                if (str.Position == str.Length)
                    return st;
                str.Read(val, 0, 1);
            }

            return st;
        }

        /// <summary>
        /// بر می گرداند ArrayList تواکن های مشخص شده در فایل بیلد شد و به صورت آرایه
        /// </summary>
        private ArrayList GetTokens()
        {
            ArrayList list = new ArrayList();
            String fName = Application.StartupPath+"\\"+Path.GetFileNameWithoutExtension(filename)+"Sc.h";
            TextReader WReader = new StreamReader(fName);
         
            String st = WReader.ReadLine();
            while (!(st.Contains("enum TokenType")))
                st = WReader.ReadLine();

            String s = "";
            while (!(s.Contains("};")))
            {
                s = WReader.ReadLine();
                st += s;
            }
            WReader.Close();

            int start = st.IndexOf("_EOF = 0");
            int end   = st.IndexOf("};");
            String newst = st.Substring(start,end-start);

            list.Add("_EOF");
            
            int index = 0;
            while (index < newst.Length)
            {                                
               int nt = newst.IndexOf("\"",index);
               if (nt==-1)
                break;
               
               int nt2 = newst.IndexOf("\"",nt+1);
               list.Add(newst.Substring(nt+1,nt2-nt-1));
               index = nt2+1;
            }

            return list;
        }

        /// <summary>
        /// بر می گرداند ArrayList نوع کش های مشخص شده در فایل بیلد شد و به صورت آرایه
        /// </summary>
        private ArrayList GetActionType()
        {


            // Reads the ActionType enum of <name>Cg.h, takes the text between its "{" and "};",
            // splits it on commas and trims each name. Any entry containing "PG_ACTERR = 0" is
            // stored as exactly that text. For example, "{ PG_ACTERR = 0, _Push };" gives
            // [PG_ACTERR = 0, _Push].
            String filenewname = Path.GetFileNameWithoutExtension(filename) + "Cg.h";
            filenewname = Application.StartupPath + "\\" + filenewname;
            TextReader WReader = new StreamReader(filenewname);

            String st = WReader.ReadLine();
            while (!(st.Contains("enum ActionType")))
                st = WReader.ReadLine();

            while (!(st.Contains("};")))
                st += WReader.ReadLine();

            WReader.Close();
            
            int start = st.IndexOf("{")+1;
            int end   = st.IndexOf("};")-start;
            st = st.Substring(start,end);
            string[] str = st.Split(new char[] { ',' });

            ArrayList List= new ArrayList();

            foreach (string stn in str)
            {
                if (stn.Contains("PG_ACTERR = 0"))
                    List.Add("PG_ACTERR = 0");
                else
                    List.Add(stn.Trim());
            }

            return List;
        }

        /// <summary>
        /// نوشتن قسمت های پایانی فایل و کلاس تواکن
        /// </summary>
        private void WriteLast(TextWriter wr)
        {
            // Emits the token-info class used by the three-argument entries from
            // Write_PG_TokenInfo, followed by the final closing brace of the generated file.
            wr.WriteLine("");
            wr.WriteLine("  public class PG_STokenInfo");
            wr.WriteLine("  {");
            wr.WriteLine("      public string name;");
            wr.WriteLine("      public long insw,delw;");
            wr.WriteLine("      public PG_STokenInfo(string Name,long Insw,long Delw)");
            wr.WriteLine("      {");
            wr.WriteLine("          name = Name;");
            wr.WriteLine("          insw = Insw;");
            wr.WriteLine("          delw = Delw;");
            wr.WriteLine("      }");
            wr.WriteLine("  }");
            wr.WriteLine("}");
            wr.WriteLine("");
        }

        private void WriteScanner(TextWriter wr)
        {
            // The emitted Scanner reads ScannerFilename on its first call and splits each trimmed
            // line on spaces into Tokens. Each call then advances one position and returns _EOF at
            // the end.
            wr.WriteLine("");
            wr.WriteLine("      int ScannerIndex = -1;");
            wr.WriteLine("      string[] Tokens = new string[0];");
            wr.WriteLine("      string ScannerFilename = \"\";");
            wr.WriteLine("");

            wr.WriteLine("      TokenType Scanner()");
            wr.WriteLine("      {");
            wr.WriteLine("          if (Tokens.Length == 0)");
            wr.WriteLine("          {");
            wr.WriteLine("              TextReader reader = new StreamReader(ScannerFilename);");
            wr.WriteLine("              ArrayList list = new ArrayList();");
            wr.WriteLine("              string temp = reader.ReadLine();");
            wr.WriteLine("              while (temp != null)");
            wr.WriteLine("              {");
            wr.WriteLine("                  foreach (string st in temp.Trim().Split(new char[] { ' '}))");
            wr.WriteLine("                      list.Add(st);");
            wr.WriteLine("                  temp = reader.ReadLine();");
            wr.WriteLine("              }");
            wr.WriteLine("              reader.Close();");
            wr.WriteLine("              Tokens = new string[list.Count];");
            wr.WriteLine("              int i = 0;");
            wr.WriteLine("              foreach (string st in list)");
            wr.WriteLine("                  Tokens[i++] = st;");
            wr.WriteLine("              ScannerIndex = -1;");
            wr.WriteLine("          }");
            wr.WriteLine("          ScannerIndex++;");
            wr.WriteLine("          if (ScannerIndex == Tokens.Length)");
            wr.WriteLine("              return TokenType._EOF;");

            ArrayList list = GetTokens();
            // Emits one text comparison per token, returning _TOKENi for the text at list index i,
            // with _EOF when nothing matches. For the list [_EOF, a, +], the input "a + a" scans
            // as _TOKEN1, _TOKEN2, _TOKEN1.
            for (int i = 1; i < list.Count; i++)
            {
                wr.WriteLine("          if (Tokens[ScannerIndex] == \"" + list[i].ToString() + "\" ) return TokenType._TOKEN" + i + ";");
            }
            wr.WriteLine("          return TokenType._EOF;");
            wr.WriteLine("      }");
        }
 
        /// <summary>
        /// نوشتن قسمت نوع بر چسب ها
        /// </summary>
        private void Write_ActionTypeEnum(TextWriter wr)
        {
            // Writes each name with a leading comma after the first, so PG_ACTERR keeps value 0.
            // Names keep their underscores, matching the case labels written by Write_CG.
            ArrayList list = GetActionType();
            wr.WriteLine("");
            wr.WriteLine("  enum ActionType {");
            String st = "";
            foreach (String Token in list)
            {
                wr.WriteLine("      " + st + Token);
                st = ",";
            }
            wr.WriteLine("  }");
            wr.WriteLine("");
        }

        /// <summary>
        /// نوشتن قسمت تواکن ها
        /// </summary>
        private void Write_TokenTypeEnum(TextWriter wr)
        {
            ArrayList list = GetTokens();
            wr.WriteLine("");
            wr.WriteLine("  enum TokenType {");
            wr.WriteLine("      _EOF = 0");
            // Numbers follow the list index, with each token's text in a comment, so they agree
            // with the Scanner comparisons and the PG_TokenInfo order.
            for (int i = 1; i < list.Count; i++)
            {
                wr.WriteLine("      ,/* \"" + list[i].ToString() + "\" */_TOKEN" + i.ToString());
            }
            wr.WriteLine("  }");
            wr.WriteLine("");
        }
        #endregion
        #region Designer Function
        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Fills the whole form with a vertical gradient from top to bottom; a new brush is
            // made and disposed on each paint.
            System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0),
                new Point(0, this.Height), System.Drawing.Color.FromArgb(166, 195, 246), System.Drawing.Color.FromArgb(224, 234, 252));
            e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
            b.Dispose();
        }

        /// <summary>
        /// Shared by all three radio buttons. It checks which button is checked rather than using
        /// sender, so the events from both the unchecked and the newly checked button leave the
        /// same Number.
        /// </summary>
        private void rdo_SLR_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdo_CLR.Checked)
                Number = 3;
            else if (rdo_LALR.Checked)
                Number = 2;
            else
                Number = 1;
        }

        /// <summary>
        /// Builds the layout: Run and the path box start disabled, the progress image starts
        /// hidden, and LALR starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_OpenFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picProg = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_Run = new System.Windows.Forms.Button();
            this.rdo_SLR = new System.Windows.Forms.RadioButton();
            this.rdo_LALR = new System.Windows.Forms.RadioButton();
            this.rdo_CLR = new System.Windows.Forms.RadioButton();
            this.txt_BNF = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProg)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_OpenFile
            // 
            this.btn_OpenFile.Location = new System.Drawing.Point(327, 84);
            this.btn_OpenFile.Name = "btn_OpenFile";
            this.btn_OpenFile.Size = new System.Drawing.Size(24, 23);
            this.btn_OpenFile.TabIndex = 2;
            this.btn_OpenFile.Text = "...";
            this.btn_OpenFile.UseVisualStyleBackColor = true;
            this.btn_OpenFile.Click += new System.EventHandler(this.btn_OpenFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 178);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(357, 56);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Info";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(275, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Converted To C# By : Sam Porter         (1386/11/08)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Main Engine Developed By : Alex Rowan (ParsGn 1.0)";
            // 
            // picProg
            // 
            this.picProg.Image = global::CsharpParser.Properties.Resources.progbar;
            this.picProg.Location = new System.Drawing.Point(115, 159);
            this.picProg.Name = "picProg";
            this.picProg.Size = new System.Drawing.Size(150, 13);
            this.picProg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picProg.TabIndex = 4;
            this.picProg.TabStop = false;
            this.picProg.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txt_BNF);
            this.groupBox2.Controls.Add(this.rdo_CLR);
            this.groupBox2.Controls.Add(this.rdo_LALR);
            this.groupBox2.Controls.Add(this.rdo_SLR);
            this.groupBox2.Controls.Add(this.btn_OpenFile);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 113);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ParsGn Parameter";
            // 
            // btn_Run
            // 
            this.btn_Run.Enabled = false;
            this.btn_Run.Location = new System.Drawing.Point(12, 131);
            this.btn_Run.Name = "btn_Run";
            this.btn_Run.Size = new System.Drawing.Size(75, 23);
            this.btn_Run.TabIndex = 6;
            this.btn_Run.Text = "Start";
            this.btn_Run.UseVisualStyleBackColor = true;
            this.btn_Run.Click += new System.EventHandler(this.btn_Run_Click);
            // 
            // rdo_SLR
            // 
            this.rdo_SLR.AutoSize = true;
            this.rdo_SLR.Location = new System.Drawing.Point(6, 17);
            this.rdo_SLR.Name = "rdo_SLR";
            this.rdo_SLR.Size = new System.Drawing.Size(46, 17);
            this.rdo_SLR.TabIndex = 3;
            this.rdo_SLR.Text = "SLR";
            this.rdo_SLR.UseVisualStyleBackColor = true;
            this.rdo_SLR.CheckedChanged += new System.EventHandler(this.rdo_SLR_CheckedChanged);
            // 
            // rdo_LALR
            // 
            this.rdo_LALR.AutoSize = true;
            this.rdo_LALR.Checked = true;
            this.rdo_LALR.Location = new System.Drawing.Point(6, 40);
            this.rdo_LALR.Name = "rdo_LALR";
            this.rdo_LALR.Size = new System.Drawing.Size(52, 17);
            this.rdo_LALR.TabIndex = 4;
            this.rdo_LALR.TabStop = true;
            this.rdo_LALR.Text = "LALR";
            this.rdo_LALR.UseVisualStyleBackColor = true;
            this.rdo_LALR.CheckedChanged += new System.EventHandler(this.rdo_SLR_CheckedChanged);
            // 
            // rdo_CLR
            // 
            this.rdo_CLR.AutoSize = true;
            this.rdo_CLR.Location = new System.Drawing.Point(6, 63);
            this.rdo_CLR.Name = "rdo_CLR";
            this.rdo_CLR.Size = new System.Drawing.Size(46, 17);
            this.rdo_CLR.TabIndex = 5;
            this.rdo_CLR.Text = "CLR";
            this.rdo_CLR.UseVisualStyleBackColor = true;
            this.rdo_CLR.CheckedChanged += new System.EventHandler(this.rdo_SLR_CheckedChanged);
            // 
            // txt_BNF
            // 
            this.txt_BNF.Enabled = false;
            this.txt_BNF.Location = new System.Drawing.Point(43, 86);
            this.txt_BNF.Name = "txt_BNF";
            this.txt_BNF.Size = new System.Drawing.Size(278, 20);
            this.txt_BNF.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "BNF :";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 244);
            this.Controls.Add(this.btn_Run);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picProg);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ParsGn2";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProg)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 
    }
}
