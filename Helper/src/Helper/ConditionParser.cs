/*
 * Evaluates a rule against a message text and returns whether the rule holds. A rule that contains
 * any separator keyword is split on quote characters. Each quoted piece becomes true or false
 * depending on whether the message contains it, while keywords and parentheses are kept. The
 * keywords are then rewritten to ||, && and ^, and the resulting string is passed to JsMath.Eval.
 * A rule without keywords is used as a regular expression, which a leading '!' negates. A null or
 * empty rule yields true.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace Helper
{
    public static class ConditionParser
    {
        private const string TRUE = "true";
        private const string FALSE = "false";
        /// <summary>
        /// ";", "||" and "OR" all mean OR; HasKeyword matches them as substrings and IsKeyword
        /// matches them as whole tokens.
        /// </summary>
        private static readonly string[] SeperatorOr = new[] { ";", "||", "OR" };
        private static readonly string[] SeperatorAnd = new[] { "&&", "AND" };
        private static readonly string[] SeperatorXor = new[] { "XOR" };


        /// <summary>
        /// Testet eine mitgegebene Regel mit der Telegrammmeldung
        /// Erlaubte Schlüsselwörter:
        /// &&, AND,
        /// ||, OR, ;
        /// XOR,
        /// ()
        /// </summary>
        public static bool ParseExpressionInMessage(string ruleExpresion, string telegrammMsg, ref string error)
        {
            

            // error is cleared on every call, so a non-empty value afterwards can only come from a
            // failed evaluation.
            error = string.Empty;
            bool result = true;

            if (!string.IsNullOrEmpty(ruleExpresion))
            {
                // Hat die ruleExpresion Keywörter und Klammern
                // Kann auf && und || aufgeteilt werden
                if (HasKeyword(ruleExpresion))
                {
                    ruleExpresion = ReplaceBracesWithNormalBraces(ruleExpresion);
                    // Splitting on both quote characters leaves the quoted texts and the operator
                    // pieces between them as separate entries, e.g. "A" && ("B" || "C") gives A, "
                    // && (", B, " || ", C and ")".
                    string[] ruleSplitted = ruleExpresion.Trim().Split(new char[] { '"', '\'' }, StringSplitOptions.RemoveEmptyEntries);
                    StringBuilder sb = new StringBuilder();

                    foreach (var rule in ruleSplitted.Select((value, index) => new { value, index }))
                    {

                        if (IsKeyword(rule.value))
                        {

                            sb.Append(rule.value);

                        }
                        else if (IsBrace(rule.value))
                        {
                            sb.Append(rule.value);
                        }
                        else
                        {
                            // Text pieces are tested with a plain case-sensitive substring search
                            // that includes any spaces inside the quotes; for message "A C" the
                            // example above becomes "true && (false || true)" before the operators
                            // are rewritten.
                            sb.Append(telegrammMsg.Contains(rule.value) ? TRUE : FALSE);
                        }
                    }


                    string calcExpression = sb.ToString();
                    calcExpression = ReplaceKeywordsWithOperators(calcExpression);
                    bool value = true;

                    try
                    {
                        // If Eval throws, value stays true and the exception message goes to
                        // error, so callers must check error to tell a failure from a match.
                        value = (bool)JsMath.Eval(calcExpression);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }

                    result = value;
                }
                else

                {
                    // Regulärer Ausdruck
                    bool expectedResult = false;
                    // A leading '!' is stripped and inverts the match, so "!^ERR" holds for
                    // messages that do not match ^ERR.
                    if (ruleExpresion[0] == '!')
                    {
                        expectedResult = true;
                        ruleExpresion = ruleExpresion.Substring(1,ruleExpresion.Length-1 );
                    }
                                          
                    
                    // Without '!' the result is IsMatch; with '!' it is the negation of IsMatch.
                    result = Regex.IsMatch(telegrammMsg, ruleExpresion) == !expectedResult; 
                }

            }

            return result;


        }

        private static bool IsBrace(string p)
        {
            p = RemoveWhitespaces(p);
            // "!(" counts as a brace so that a negated group is carried into the expression
            // unchanged.
            return p.Trim() == "(" || p.Trim() == ")" || p.Trim() == "!(";
        }

        private static bool HasKeyword(string ruleMsg)
        {
            // This is a substring test, so a rule whose text contains for example "OR" anywhere
            // takes the keyword path instead of the regex path.
            return SeperatorOr.Any(ruleMsg.Contains) || SeperatorAnd.Any(ruleMsg.Contains) || SeperatorXor.Any(ruleMsg.Contains);
        }

        private static string ReplaceBracesWithNormalBraces(string p)
        {
            return p.Replace('{', '(').Replace('}', ')').Replace('[', '(').Replace(']', ')');
        }

        private static string ReplaceKeywordsWithOperators(string p)
        {
            // XOR is replaced first: it contains OR, which would otherwise turn it into "X || ".
            SeperatorXor.ToList().ForEach(item => p = p.Replace(item, " ^ "));
            SeperatorOr.ToList().ForEach(item => p = p.Replace(item, " || "));
            SeperatorAnd.ToList().ForEach(item => p = p.Replace(item, " && "));
            return p;
        }

        private static bool IsKeyword(string p)
        {
            // Keyword pieces may carry parentheses, '!' and spaces around the operator and still
            // count; the caller appends the original piece, with those characters kept.
            p = RemoveWhitespaces(p).Replace("(", string.Empty).Replace(")", string.Empty).Replace("!",string.Empty).Trim();
            return SeperatorOr.Any(p.Equals) || SeperatorAnd.Any(p.Equals) || SeperatorXor.Any(p.Equals);
        }

        /// <summary>
        /// Only space characters are removed; tabs and line breaks remain.
        /// </summary>
        public static string RemoveWhitespaces(this string str)
        {
            return str.Replace(" ", string.Empty);
        }
    }
}
