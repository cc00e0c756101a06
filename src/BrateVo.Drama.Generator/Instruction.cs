/*
 * An immutable node of an instruction tree, holding a kind name, arguments and child instructions,
 * that renders itself and its children as indented text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BrateVo.Drama
{
    public class Instruction
    {
        public string Kind { get; }
        public object[] Arguments { get; }
        public Instruction[] Children { get; }

        public Instruction(string kind, object[] arguments, Instruction[] children)
        {
            Kind = kind;
            Arguments = arguments;
            Children = children;
        }

        public override string ToString() => ToString(0);

        /// <summary>
        /// Each depth adds two spaces, and arguments appear in parentheses only when present.
        /// Children follow on their own lines, so Position at depth 1 gives '  Position("P.Image",
        /// 100, 50)'. Arguments and Children must not be null.
        /// </summary>
        string ToString(int depth)
        {
            var line = new string(' ', depth * 2) + Kind + (Arguments.Length > 0 ? $"({string.Join(", ", Arguments.Select(Format))})" : "");
            return string.Join("\n", new[] { line }.Concat(Children.Select(x => x.ToString(depth + 1))));
        }

        /// <summary>
        /// Strings are quoted, and arrays of reference types match IEnumerable&lt;object&gt; and
        /// print bracketed. Other values use the invariant culture, so 2.5 prints with a dot.
        /// </summary>
        static string Format(object argument) => argument switch
        {
            null => "null",
            string text => $"\"{text}\"",
            IEnumerable<object> items => $"[{string.Join(", ", items.Select(Format))}]",
            _ => Convert.ToString(argument, CultureInfo.InvariantCulture)
        };
    }
}
