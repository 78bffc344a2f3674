/*
 * Splits the expression into tokens with one regex and parses them by recursive descent. Or calls
 * And, And calls Xor, Xor calls Unary, and Unary calls Or again for parentheses. All levels share
 * the token array and advance one position passed by ref, so each call consumes exactly the tokens
 * of its subexpression.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Helper
{
    /// <summary>
    /// Evaluates the boolean expressions ConditionParser builds: true, false, !, &amp;&amp;, ^, ||
    /// and parentheses, with the precedence of JavaScript (! before ^ before &amp;&amp; before ||;
    /// on booleans ^ gives a boolean here). Anything else throws FormatException.
    /// </summary>
    public static class JsMath
    {
        public static object Eval(string expression)
        {
            // Whitespace is skipped. The \S alternative turns any other character into a
            // one-character token that Unary rejects, so "a" or a single "&" fails there, and
            // "truex" splits into "true" and "x".
            string[] tokens = Regex.Matches(expression, @"true|false|&&|\|\||\^|!|\(|\)|\S")
                .Cast<Match>().Select(m => m.Value).ToArray();
            int pos = 0;
            bool result = Or(tokens, ref pos);
            // Leftover tokens mean the input went on after a complete expression. For example,
            // "true)" stops at ")" with pos 1 of 2 tokens and throws.
            if (pos != tokens.Length)
            {
                throw new FormatException("Unexpected '" + tokens[pos] + "' in " + expression);
            }
            // The bool is returned boxed as object.
            return result;
        }

        /// <summary>
        /// Left-associative. The right operand is always parsed even when the left side is true, so
        /// a malformed right side still throws.
        /// </summary>
        private static bool Or(string[] t, ref int pos)
        {
            bool value = And(t, ref pos);
            while (pos < t.Length && t[pos] == "||")
            {
                pos++;
                bool right = And(t, ref pos);
                value = value || right;
            }
            return value;
        }

        private static bool And(string[] t, ref int pos)
        {
            bool value = Xor(t, ref pos);
            while (pos < t.Length && t[pos] == "&&")
            {
                pos++;
                bool right = Xor(t, ref pos);
                value = value && right;
            }
            return value;
        }

        /// <summary>
        /// Binds tighter than &amp;&amp;, so "true &amp;&amp; false ^ true" is evaluated as true
        /// &amp;&amp; (false ^ true), which is true.
        /// </summary>
        private static bool Xor(string[] t, ref int pos)
        {
            bool value = Unary(t, ref pos);
            while (pos < t.Length && t[pos] == "^")
            {
                pos++;
                value ^= Unary(t, ref pos);
            }
            return value;
        }

        private static bool Unary(string[] t, ref int pos)
        {
            // Reached for an empty expression or a trailing operator such as "true ||".
            if (pos >= t.Length)
            {
                throw new FormatException("Unexpected end of expression");
            }
            string token = t[pos++];
            switch (token)
            {
                case "!":
                    // The recursion allows stacked negation: "!!true" is true, and "!(true ||
                    // false) ^ true" becomes false ^ true, which is true.
                    return !Unary(t, ref pos);
                case "true":
                    return true;
                case "false":
                    return false;
                case "(":
                    bool value = Or(t, ref pos);
                    // Checks for the closing parenthesis after the inner Or has consumed as much
                    // as it can.
                    if (pos >= t.Length || t[pos] != ")")
                    {
                        throw new FormatException("Missing ')'");
                    }
                    pos++;
                    return value;
                default:
                    throw new FormatException("Unexpected '" + token + "'");
            }
        }
    }
}
