/*
 * Tests Form1 by calling its private handlers and reading its private fields through reflection,
 * with a fresh Form1 and a fresh temporary folder for each test. Grammars and sample inputs are
 * written into that folder, while Form1's output lands in the startup folder. TearDown clears
 * FrmParser.cs, .bnf and .tbl files from the startup folder, so one test's output cannot satisfy
 * or break another test's file checks. Answering answers each modal window a handler opens and
 * records what it showed, so a test can count the messages and dialogs a call produced. One test
 * compiles the generated FrmParser.cs and parses sample input with it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using NUnit.Framework;

namespace CsharpParser.Tests
{
    /// <summary>
    /// What Form1 does, driven through its own handlers. Form1's files land in this folder,
    /// its startup folder.
    /// </summary>
    [TestFixture]
    public class Form1Tests
    {
        /// <summary>
        /// Runs NUnit in this process, so that Application.StartupPath stays this folder.
        /// </summary>
        [STAThread]
        static int Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            return NUnit.ConsoleRunner.Runner.Main(new string[] { Assembly.GetExecutingAssembly().Location, "-nologo", "-domain:None" });
        }

        const string Expressions = "<E> ::= <E> \"+\" <T> @Add | <T>\n<T> ::= <T> \"*\" <F> @Mul | <F>\n<F> ::= \"(\" <E> \")\" | \"id\" @Push\n";
        /// <summary>
        /// Captured once; TearDown and the file checks look here for what Form1 writes.
        /// </summary>
        static readonly string StartupPath = Application.StartupPath;
        string folder;
        Form1 form;

        [SetUp]
        public void Open()
        {
            // A new random folder for each test keeps its grammar and input files apart from the
            // startup folder, where Form1 writes its copies and outputs.
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            form = new Form1();
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
            Directory.Delete(folder, true);
            // Removes Form1's outputs from the startup folder; without this, a later test's
            // CollectionAssert on that folder or its check that FrmParser.cs is absent would see
            // this test's leftovers.
            foreach (string pattern in new string[] { "FrmParser.cs", "*.bnf", "*.tbl" })
                foreach (string file in Directory.GetFiles(StartupPath, pattern))
                    File.Delete(file);
        }

        object Member(string name)
        {
            // Reads a private field by name; a name that is not a field makes GetField return
            // null, and the call then throws NullReferenceException.
            return typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static object Call(object target, string name, params object[] args)
        {
            // Looks the method up on the target's runtime type, so it serves both Form1 and the
            // compiled FrmParser; only non-public instance methods are found.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        string Grammar(string stem, string text)
        {
            File.WriteAllText(Path.Combine(folder, stem + ".bnf"), text);
            // Returns the full path, which is what Form1's text box holds after a pick.
            return Path.Combine(folder, stem + ".bnf");
        }

        /// <summary>
        /// Runs call while a timer on this thread answers each window that opens over Form1 in
        /// turn, and returns the text of each message box and the title of each other window.
        /// </summary>
        static List<string> Answering(Action call, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            ArrayList answered = new ArrayList();
            // A Windows Forms timer ticks on this thread through the message loop, so ticks come
            // only while call sits in a modal window's loop; a call that opens no window records
            // nothing.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Works on a snapshot of the open forms; answered keeps a window from being
                // recorded again on later ticks while it is still open.
                foreach (Form window in new ArrayList(Application.OpenForms))
                    if (!(window is Form1) && !answered.Contains(window))
                    {
                        answered.Add(window);
                        // A window with a private msgbox_text field is taken as a message box and
                        // its text is recorded; any other window gives its title.
                        FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text == null ? window.Text : (string)text.GetValue(window));
                        // Answered after the tick, so that a window the answer opens is answered too.
                        Action<Form> answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : delegate(Form box) { box.Close(); };
                        window.BeginInvoke(answer, window);
                    }
            };
            timer.Start();
            // The timer is disposed even when call throws, so it cannot answer the windows of a
            // later test.
            try { call(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// Types the grammar's folder, then its path, into the open-file dialog, pressing Open
        /// after each as a user would: the dialog refuses a file while its own folder is missing.
        /// </summary>
        static Action<Form> Pick(string path)
        {
            return dialog =>
            {
                foreach (string name in new string[] { Path.GetDirectoryName(path), path })
                {
                    // Only editable combo boxes of exactly the ComboBox type get the text.
                    foreach (Control control in dialog.Controls)
                        if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                            control.Text = name;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
        }

        [Test]
        public void StartShowsTheFormWithItsGradientAndProgressPicture()
        {
            // Form1's defaults: its title, a 150 by 13 progress image from resources, LALR chosen,
            // and Run disabled until a grammar is picked.
            Assert.AreEqual("ParsGn2", form.Text);
            Image progress = ((PictureBox)Member("picProg")).Image;
            Assert.IsNotNull(progress, "resource progbar");
            Assert.AreEqual(new Size(150, 13), progress.Size);
            Assert.IsTrue(((RadioButton)Member("rdo_LALR")).Checked);
            Assert.IsFalse(((Button)Member("btn_Run")).Enabled);

            Bitmap background = new Bitmap(form.Width, form.Height);
            using (Graphics g = Graphics.FromImage(background))
                Call(form, "Form1_Paint", form, new PaintEventArgs(g, form.ClientRectangle));
            Assert.AreEqual(Color.FromArgb(166, 195, 246).ToArgb(), background.GetPixel(0, 0).ToArgb());
            Assert.AreNotEqual(background.GetPixel(0, 0), background.GetPixel(0, form.Height - 1));
        }

        [Test]
        public void PickingAGrammarRefusesAStemOverSixLettersAndFillsTheBox()
        {
            // The stem toolong has seven letters, so the pick is refused: the dialog and then the
            // refusal box are recorded, the box stays empty and Run stays disabled.
            List<string> seen = Answering(() => Call(form, "btn_OpenFile_Click", form, EventArgs.Empty), Pick(Grammar("toolong", Expressions)));
            Assert.AreEqual(2, seen.Count, "the dialog, then the refusal");
            Assert.AreEqual("", ((TextBox)Member("txt_BNF")).Text);
            Assert.IsFalse(((Button)Member("btn_Run")).Enabled);

            string grammar = Grammar("expr", Expressions);
            // expr has four letters and is accepted with no second window, leaving the full path
            // in the box and Run enabled.
            seen = Answering(() => Call(form, "btn_OpenFile_Click", form, EventArgs.Empty), Pick(grammar));
            Assert.AreEqual(1, seen.Count, "the dialog alone");
            Assert.AreEqual(grammar, ((TextBox)Member("txt_BNF")).Text);
            Assert.IsTrue(((Button)Member("btn_Run")).Enabled);
        }

        [Test]
        public void StartWritesAParserThatRunsTheActions()
        {
            // With the box empty, Run shows one message and writes no parser.
            Assert.AreEqual(1, Answering(() => Call(form, "btn_Run_Click", form, EventArgs.Empty)).Count, "no grammar: a message");
            Assert.IsFalse(File.Exists(Path.Combine(StartupPath, "FrmParser.cs")));

            ((TextBox)Member("txt_BNF")).Text = Grammar("expr", Expressions);
            List<string> seen = Answering(() => Call(form, "btn_Run_Click", form, EventArgs.Empty));
            Assert.AreEqual(new string[] { " Complete Successfully " }, seen.ToArray());
            // Apart from the test's own .exe and .mdb files, the startup folder must hold only the
            // parser, the copied grammar and its table; no other file, such as the Sc.h or Cg.h
            // headers, may be left there.
            CollectionAssert.AreEquivalent(new string[] { "FrmParser.cs", "expr.bnf", "expr.tbl" },
                Array.ConvertAll(Directory.GetFiles(StartupPath, "*.*"), Path.GetFileName).Where(name => !name.EndsWith(".exe") && !name.EndsWith(".mdb")));

            CompilerParameters options = new CompilerParameters(new string[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" });
            options.GenerateInMemory = true;
            // Compiles the generated source in memory against the three Windows Forms assemblies;
            // if there are errors, the first one becomes the failure message.
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromFile(options, Path.Combine(StartupPath, "FrmParser.cs"));
            Assert.IsFalse(built.Errors.HasErrors, built.Errors.Count > 0 ? built.Errors[0].ToString() : "");
            using (Form parser = (Form)Activator.CreateInstance(built.CompiledAssembly.GetType("Parser.FrmParser")))
            {
                // Takes the second control as the message list; a different control order makes
                // the cast throw.
                ListBox messages = (ListBox)parser.Controls[1];
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                int[] sorted = (int[])parser.GetType().GetField("PG_SortedToken", own).GetValue(parser);
                // Every entry of PG_SortedToken must be a valid index into PG_TokenInfo.
                Assert.Less(sorted.Max(), ((Array)parser.GetType().GetField("PG_TokenInfo", own).GetValue(parser)).Length, "PG_SortedToken indexes PG_TokenInfo");
                File.WriteAllText(Path.Combine(folder, "good.txt"), "id + id * ( id )\n");
                Call(parser, "Parse", Path.Combine(folder, "good.txt"));
                // Actions appear in reduction order: each id reduces by <F> ::= "id" with @Push,
                // the product id * ( id ) reduces with @Mul before the sum reduces with @Add, and
                // Accept ends the list.
                Assert.AreEqual(new string[] { "@Push", "@Push", "@Push", "@Mul", "@Add", "Accept" }, new ArrayList(messages.Items).ToArray());
                File.WriteAllText(Path.Combine(folder, "bad.txt"), "id + + id\n");
                Call(parser, "Parse", Path.Combine(folder, "bad.txt"));
                // The second + cannot follow +, so the parse stops after the first id's @Push;
                // because the list holds only these two entries, each Parse must start from an
                // empty list.
                Assert.AreEqual(new string[] { "@Push", "Error: syntax error at +" }, new ArrayList(messages.Items).ToArray());
            }
        }

        [Test]
        public void TheMethodButtonsChooseSlrLalrOrClrTables()
        {
            // Not SLR(1): after <L> at the start, one state holds both <S> ::= <L> . "=" <R> and
            // <R> ::= <L> . , and "=" is in FOLLOW(<R>) through <L> ::= "*" <R>. SLR therefore
            // meets a shift/reduce conflict on "=", which LALR lookaheads avoid.
            string assignments = Grammar("assign", "<S> ::= <L> \"=\" <R> | <R>\n<L> ::= \"*\" <R> | \"id\"\n<R> ::= <L>\n");
            // LR(1) but not LALR(1): after a c the state reduces <A> on d and <B> on e, and after
            // b c it does the reverse. The two states share one core, so merging them gives a
            // reduce/reduce conflict on d and e.
            string lr1 = Grammar("lr1", "<S> ::= \"a\" <A> \"d\" | \"b\" <B> \"d\" | \"a\" <B> \"e\" | \"b\" <A> \"e\"\n<A> ::= \"c\"\n<B> ::= \"c\"\n");
            object[][] cases =
            {
                new object[] { assignments, "rdo_SLR", false }, new object[] { assignments, "rdo_LALR", true },
                new object[] { lr1, "rdo_LALR", false }, new object[] { lr1, "rdo_CLR", true },
            };
            foreach (object[] run in cases)
            {
                ((RadioButton)Member((string)run[1])).Checked = true;
                // Sets the grammar path straight into the private filename field and calls
                // StartParsGn, skipping the open-file dialog.
                typeof(Form1).GetField("filename", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, run[0]);
                List<string> seen = Answering(() => Call(form, "StartParsGn"));
                string stem = Path.GetFileNameWithoutExtension((string)run[0]);
                string[] left = Array.ConvertAll(Directory.GetFiles(StartupPath, stem + "*"), Path.GetFileName);
                if ((bool)run[2])
                {
                    // A table the method can build shows no window and leaves the grammar copy and
                    // its table beside FrmParser.cs.
                    Assert.AreEqual(0, seen.Count, run[1] + " " + stem + ": " + string.Join(" ", seen.ToArray()));
                    CollectionAssert.AreEquivalent(new string[] { stem + ".bnf", stem + ".tbl" }, left);
                    Assert.IsTrue(File.Exists(Path.Combine(StartupPath, "FrmParser.cs")));
                }
                else
                {
                    Assert.AreEqual(1, seen.Count, run[1] + " " + stem + ": the error is shown");
                    // A conflict shows one message and leaves only the grammar copy. The lr1 LALR
                    // case runs after the assignments LALR case has written FrmParser.cs, so a
                    // failed run must also leave no FrmParser.cs behind, and no ParsGn.exe.
                    CollectionAssert.AreEquivalent(new string[] { stem + ".bnf" }, left);
                    Assert.IsFalse(File.Exists(Path.Combine(StartupPath, "FrmParser.cs")));
                    Assert.IsFalse(File.Exists(Path.Combine(StartupPath, "ParsGn.exe")));
                }
            }
        }
    }
}
