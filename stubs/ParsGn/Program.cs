// Stand-in for the ParsGn generator engine, an outside program that can't be had here. It is
// written from Form1's calls alone: ParsGn.exe "<grammar>.bnf" <method>, where method 1 builds
// SLR(1) tables, 2 LALR(1) and 3 canonical LR(1). Beside the grammar it writes <stem>Sc.h (enum
// TokenType), <stem>Cg.h (enum ActionType) and <stem>.tbl. On an error it names it on standard
// error, writes no file and exits with 1.
//
// <stem>.tbl holds whole numbers separated by white space:
//   states terminals nonterminals productions
//   for each production: lhs length action   (production 0 is start' -> start; action 0 is none)
//   for each state, one per terminal: 0 error, n > 0 shift to state n-1, n < 0 reduce by
//     production -n-1 (reducing production 0 accepts)
//   for each state, one per nonterminal: the goto state, or -1
// Terminal 0 is the end of input and terminal i is _TOKENi; nonterminal 0 is start'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ParsGn
{
    class Production
    {
        public int Lhs, Action;
        public int[] Rhs;   // a terminal t as t, a nonterminal n as ~n
    }

    class Program
    {
        static List<string> Terminals = new List<string> { "_EOF" };
        static List<string> Nonterminals = new List<string> { "start'" };
        static List<string> Actions = new List<string> { "PG_ACTERR = 0" };
        static List<Production> Productions = new List<Production>();
        static bool[] Nullable;
        static HashSet<int>[] First, Follow;

        static int Main(string[] args)
        {
            try
            {
                int method = args.Length == 2 ? int.Parse(args[1]) : 0;
                if (method < 1 || method > 3)
                    throw new Exception("usage: ParsGn.exe <grammar>.bnf <1 SLR | 2 LALR | 3 CLR>");
                ReadGrammar(args[0]);
                ComputeSets();
                string table = BuildTable(method);
                string stem = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), Path.GetFileNameWithoutExtension(args[0]));
                StringBuilder sc = new StringBuilder("enum TokenType {\n\t_EOF = 0");
                for (int t = 1; t < Terminals.Count; t++)
                    sc.Append(",\n\t/* \"" + Terminals[t] + "\" */ _TOKEN" + t);
                File.WriteAllText(stem + "Sc.h", sc + "\n};\n");
                File.WriteAllText(stem + "Cg.h", "enum ActionType { " + string.Join(", ", Actions) + " };\n");
                File.WriteAllText(stem + ".tbl", table);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ParsGn: " + e.Message);
                return 1;
            }
        }

        static int IndexOf(List<string> names, string name)
        {
            if (!names.Contains(name))
                names.Add(name);
            return names.IndexOf(name);
        }

        /// <summary>
        /// Reads "<Name> ::= alternative | ..." lines; words are separated by spaces and are
        /// <Name>, "text" or @Action. An action at the end of an alternative runs when it is
        /// reduced; one elsewhere runs through a marker nonterminal with an empty alternative.
        /// </summary>
        static void ReadGrammar(string path)
        {
            Productions.Add(new Production { Lhs = 0, Rhs = new int[] { ~1 } });
            HashSet<int> defined = new HashSet<int> { 0 };
            string[] lines = File.ReadAllLines(path);
            for (int l = 0; l < lines.Length; l++)
            {
                string[] words = lines[l].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words.Length < 2 || words[1] != "::=" || !IsNonterminal(words[0]))
                    throw new Exception("line " + (l + 1) + " is not a rule \"<Name> ::= ...\"");
                int lhs = IndexOf(Nonterminals, words[0]);
                defined.Add(lhs);
                List<string> alternative = new List<string>();
                for (int w = 2; w <= words.Length; w++)
                {
                    if (w < words.Length && words[w] != "|")
                    {
                        alternative.Add(words[w]);
                        continue;
                    }
                    Production prod = new Production { Lhs = lhs };
                    List<int> rhs = new List<int>();
                    for (int i = 0; i < alternative.Count; i++)
                    {
                        string word = alternative[i];
                        if (IsNonterminal(word))
                            rhs.Add(~IndexOf(Nonterminals, word));
                        else if (word.Length > 2 && word[0] == '"' && word.IndexOf('"', 1) == word.Length - 1)
                            rhs.Add(IndexOf(Terminals, word.Substring(1, word.Length - 2)));
                        else if (word.Length > 1 && word[0] == '@' && char.IsLetter(word[1]) && word.Skip(1).All(c => char.IsLetterOrDigit(c) || c == '_'))
                        {
                            int action = IndexOf(Actions, "_" + word.Substring(1));
                            if (i == alternative.Count - 1)
                                prod.Action = action;
                            else
                            {
                                int marker = IndexOf(Nonterminals, "@" + Productions.Count);
                                defined.Add(marker);
                                Productions.Add(new Production { Lhs = marker, Action = action, Rhs = new int[0] });
                                rhs.Add(~marker);
                            }
                        }
                        else
                            throw new Exception("line " + (l + 1) + ": " + word + " is not <Name>, \"text\" or @Action");
                    }
                    prod.Rhs = rhs.ToArray();
                    Productions.Add(prod);
                    alternative.Clear();
                }
            }
            if (Nonterminals.Count == 1)
                throw new Exception(path + " holds no rule");
            for (int n = 1; n < Nonterminals.Count; n++)
                if (!defined.Contains(n))
                    throw new Exception(Nonterminals[n] + " is used but never defined");
        }

        static bool IsNonterminal(string word)
        {
            return word.Length > 2 && word[0] == '<' && word[word.Length - 1] == '>';
        }

        /// <summary>
        /// Nullable and FIRST of each nonterminal, and FOLLOW for SLR, to a fixed point.
        /// </summary>
        static void ComputeSets()
        {
            int count = Nonterminals.Count;
            Nullable = new bool[count];
            First = new HashSet<int>[count];
            Follow = new HashSet<int>[count];
            for (int n = 0; n < count; n++)
            {
                First[n] = new HashSet<int>();
                Follow[n] = new HashSet<int>();
            }
            Follow[0].Add(0);
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (Production p in Productions)
                {
                    HashSet<int> first = FirstOf(p.Rhs, 0, -1);
                    if (first.Remove(-1) && !Nullable[p.Lhs])
                        changed = Nullable[p.Lhs] = true;
                    changed |= Union(First[p.Lhs], first);
                    for (int i = 0; i < p.Rhs.Length; i++)
                    {
                        if (p.Rhs[i] >= 0)
                            continue;
                        HashSet<int> follow = FirstOf(p.Rhs, i + 1, -1);
                        if (follow.Remove(-1))
                            follow.UnionWith(Follow[p.Lhs]);
                        changed |= Union(Follow[~p.Rhs[i]], follow);
                    }
                }
            }
        }

        static bool Union(HashSet<int> into, HashSet<int> from)
        {
            int count = into.Count;
            into.UnionWith(from);
            return into.Count != count;
        }

        /// <summary>
        /// FIRST of rhs from position start, followed by the lookahead la.
        /// </summary>
        static HashSet<int> FirstOf(int[] rhs, int start, int la)
        {
            HashSet<int> first = new HashSet<int>();
            for (int i = start; i < rhs.Length; i++)
            {
                if (rhs[i] >= 0)
                {
                    first.Add(rhs[i]);
                    return first;
                }
                first.UnionWith(First[~rhs[i]]);
                if (!Nullable[~rhs[i]])
                    return first;
            }
            first.Add(la);
            return first;
        }

        // An item is production, dot and lookahead + 1 (0 for an LR(0) item) in one number.
        static long Item(int prod, int dot, int la) { return ((long)prod << 40) | ((long)dot << 20) | (uint)(la + 1); }
        static int Prod(long item) { return (int)(item >> 40); }
        static int Dot(long item) { return (int)(item >> 20) & 0xFFFFF; }
        static int La(long item) { return (int)(item & 0xFFFFF) - 1; }

        static SortedSet<long> Closure(IEnumerable<long> kernel)
        {
            SortedSet<long> items = new SortedSet<long>(kernel);
            Stack<long> work = new Stack<long>(items);
            while (work.Count > 0)
            {
                long item = work.Pop();
                int[] rhs = Productions[Prod(item)].Rhs;
                if (Dot(item) == rhs.Length || rhs[Dot(item)] >= 0)
                    continue;
                IEnumerable<int> las = La(item) < 0 ? new int[] { -1 } : (IEnumerable<int>)FirstOf(rhs, Dot(item) + 1, La(item));
                for (int q = 0; q < Productions.Count; q++)
                    if (Productions[q].Lhs == ~rhs[Dot(item)])
                        foreach (int la in las)
                            if (items.Add(Item(q, 0, la)))
                                work.Push(Item(q, 0, la));
            }
            return items;
        }

        /// <summary>
        /// Builds the LR(0) (SLR) or LR(1) automaton, merges LR(1) states of one core for LALR,
        /// and writes the tables, failing on a conflict.
        /// </summary>
        static string BuildTable(int method)
        {
            List<SortedSet<long>> states = new List<SortedSet<long>>();
            List<SortedDictionary<int, int>> moves = new List<SortedDictionary<int, int>>();
            Dictionary<string, int> known = new Dictionary<string, int>();
            Func<SortedSet<long>, int> add = set =>
            {
                string key = string.Join(",", set);
                if (!known.ContainsKey(key))
                {
                    known[key] = states.Count;
                    states.Add(set);
                    moves.Add(new SortedDictionary<int, int>());
                }
                return known[key];
            };
            add(Closure(new long[] { Item(0, 0, method == 1 ? -1 : 0) }));
            for (int s = 0; s < states.Count; s++)
            {
                SortedDictionary<int, List<long>> kernels = new SortedDictionary<int, List<long>>();
                foreach (long item in states[s])
                {
                    int[] rhs = Productions[Prod(item)].Rhs;
                    if (Dot(item) == rhs.Length)
                        continue;
                    if (!kernels.ContainsKey(rhs[Dot(item)]))
                        kernels[rhs[Dot(item)]] = new List<long>();
                    kernels[rhs[Dot(item)]].Add(Item(Prod(item), Dot(item) + 1, La(item)));
                }
                foreach (KeyValuePair<int, List<long>> kernel in kernels)
                    moves[s][kernel.Key] = add(Closure(kernel.Value));
            }

            if (method == 2)
            {
                Dictionary<string, int> cores = new Dictionary<string, int>();
                int[] merged = new int[states.Count];
                List<SortedSet<long>> lalr = new List<SortedSet<long>>();
                for (int s = 0; s < states.Count; s++)
                {
                    string core = string.Join(",", states[s].Select(item => Item(Prod(item), Dot(item), -1)).Distinct());
                    if (!cores.ContainsKey(core))
                    {
                        cores[core] = lalr.Count;
                        lalr.Add(new SortedSet<long>());
                    }
                    merged[s] = cores[core];
                    lalr[merged[s]].UnionWith(states[s]);
                }
                List<SortedDictionary<int, int>> lalrMoves = lalr.Select(set => new SortedDictionary<int, int>()).ToList();
                for (int s = 0; s < states.Count; s++)
                    foreach (KeyValuePair<int, int> move in moves[s])
                        lalrMoves[merged[s]][move.Key] = merged[move.Value];
                states = lalr;
                moves = lalrMoves;
            }

            int[,] action = new int[states.Count, Terminals.Count];
            int[,] jump = new int[states.Count, Nonterminals.Count];
            for (int s = 0; s < states.Count; s++)
            {
                for (int n = 0; n < Nonterminals.Count; n++)
                    jump[s, n] = -1;
                foreach (KeyValuePair<int, int> move in moves[s])
                    if (move.Key >= 0)
                        action[s, move.Key] = move.Value + 1;
                    else
                        jump[s, ~move.Key] = move.Value;
                foreach (long item in states[s])
                {
                    Production p = Productions[Prod(item)];
                    if (Dot(item) < p.Rhs.Length)
                        continue;
                    foreach (int la in method == 1 ? Follow[p.Lhs] : new HashSet<int> { La(item) })
                    {
                        if (action[s, la] != 0 && action[s, la] != -Prod(item) - 1)
                            throw new Exception((action[s, la] > 0 ? "shift/reduce" : "reduce/reduce") + " conflict on " +
                                (la == 0 ? "end of input" : "\"" + Terminals[la] + "\"") + " reducing " + Nonterminals[p.Lhs] +
                                ": the grammar is not " + new string[] { "SLR(1)", "LALR(1)", "LR(1)" }[method - 1]);
                        action[s, la] = -Prod(item) - 1;
                    }
                }
            }

            StringBuilder table = new StringBuilder();
            table.AppendLine(states.Count + " " + Terminals.Count + " " + Nonterminals.Count + " " + Productions.Count);
            foreach (Production p in Productions)
                table.AppendLine(p.Lhs + " " + p.Rhs.Length + " " + p.Action);
            foreach (int[,] part in new int[][,] { action, jump })
                for (int s = 0; s < states.Count; s++)
                {
                    for (int i = 0; i < part.GetLength(1); i++)
                        table.Append(part[s, i] + " ");
                    table.AppendLine();
                }
            return table.ToString();
        }
    }
}
