// Plays Excel's part for the add-in exchangeRtdServer.dll and no more: loads it as Excel would
// (AutoOpen, its public static methods as worksheet functions), takes formulas from the command
// line or, without arguments, one row a line from standard input (tabs part the cells, as in a
// copied watch-list row), prints each cell's value and prints it again each time an RTD update
// changes it. Runs until stopped (Ctrl+C).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using ExcelDna.Integration;

namespace RtdExample
{
    public static class Program
    {
        private static readonly Dictionary<string, MethodInfo> functions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        // Each cell: its name, its formula and the value last shown.
        private static readonly List<string[]> cells = new List<string[]>();

        public static void Main(string[] args)
        {
            Assembly addIn = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "exchangeRtdServer.dll");
            foreach (Type type in addIn.GetExportedTypes())
            {
                if (typeof(IExcelAddIn).IsAssignableFrom(type))
                {
                    ((IExcelAddIn)Activator.CreateInstance(type)).AutoOpen();
                }
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    functions[method.Name] = method;
                }
            }
            XlCall.RtdUpdated += (sender, e) => Calculate();
            int row = 0;
            foreach (string line in args.Length > 0 ? args : ReadLines())
            {
                row++;
                string[] formulas = line.TrimEnd('\t').Split('\t');
                lock (cells)
                {
                    for (int col = 0; col < formulas.Length; col++)
                    {
                        cells.Add(new[] { (char)('A' + col) + row.ToString(), formulas[col], null });
                    }
                }
                Calculate();
            }
            Thread.Sleep(Timeout.Infinite);
        }

        private static IEnumerable<string> ReadLines()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                yield return line;
            }
        }

        private static void Calculate()
        {
            lock (cells)
            {
                foreach (string[] cell in cells)
                {
                    string value = Evaluate(cell[1]);
                    if (value != cell[2])
                    {
                        cell[2] = value;
                        Console.WriteLine(cell[0] + "\t" + value);
                    }
                }
            }
        }

        /// <summary>Text stays text; =NAME("text", ...) calls the add-in's function.</summary>
        private static string Evaluate(string formula)
        {
            Match call = Regex.Match(formula, @"^=\s*(\w+)\s*\((.*)\)\s*$");
            if (!call.Success)
            {
                return formula;
            }
            MethodInfo function;
            if (!functions.TryGetValue(call.Groups[1].Value, out function))
            {
                return "#NAME?";
            }
            object[] arguments = Regex.Matches(call.Groups[2].Value, "\"((?:[^\"]|\"\")*)\"").Cast<Match>().Select(m => (object)m.Groups[1].Value.Replace("\"\"", "\"")).ToArray();
            try
            {
                object value = function.Invoke(null, arguments);
                return value is ErrorWrapper ? "#N/A" : Convert.ToString(value);
            }
            catch (Exception)
            {
                return "#VALUE!";
            }
        }
    }
}
