namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Evaluator of the Show/State expressions of the definitions. Grammar:
    /// <code>
    /// expr    := and { "||" and }
    /// and     := unary { "&amp;&amp;" unary }
    /// unary   := "!" unary | compare
    /// compare := operand [ ("==" | "!=" | "&lt;" | "&lt;=" | "&gt;" | "&gt;=") operand ]
    /// operand := "(" expr ")" | "{" path "}" | integer | 'text' | true | false
    /// </code>
    /// {path} stands for a parameter's value: a boolean, an integer, a text, or for an enumeration its
    /// item name (compared with text) or its value (compared with a number). The path is looked up in
    /// the tree of the parameter the expression belongs to, then in the main setup and the device
    /// information of its container; a parameter that is absent has no value (== is false, != is true).
    /// An operand alone counts as true when it is true, non-zero or non-empty. An empty expression is true.
    /// </summary>
    public class ParameterExpression
    {
        #region Fields

        private string mText;
        private int mPosition;
        private ContentParameter mContext;
        private HashSet<ContentParameter> mDependencies;

        #endregion

        private ParameterExpression(string text, ContentParameter context, HashSet<ContentParameter> dependencies)
        {
            mText = text;
            mContext = context;
            mDependencies = dependencies;
        }

        #region Public methods

        /// <summary>Evaluates expression for the parameter it belongs to. Throws FormatException on bad syntax.</summary>
        public static bool Evaluate(string expression, ContentParameter context)
        {
            if (expression == null || expression.Trim().Length == 0)
                return true;
            return new ParameterExpression(expression, context, null).ParseAll();
        }

        /// <summary>The parameters the expression reads (those present). Throws FormatException on bad syntax.</summary>
        public static HashSet<ContentParameter> DependsOn(string expression, ContentParameter context)
        {
            HashSet<ContentParameter> dependencies = new HashSet<ContentParameter>();
            if (expression != null && expression.Trim().Length > 0)
                new ParameterExpression(expression, context, dependencies).ParseAll();
            return dependencies;
        }

        /// <summary>Finds a parameter by path as the expressions do (own tree, then main setup, then device information).</summary>
        public static ContentParameter Resolve(string path, ContentParameter context)
        {
            if (context == null || context.ParameterTree == null)
                return null;
            ParameterTree tree = context.ParameterTree;
            ContentParameter found = tree.ContentDataObject(path);
            SetupContainer container = tree.SetupContainer;
            if (found == null && container != null && container.MainSetup != null)
                found = container.MainSetup.ContentDataObject(path);
            if (found == null && container != null && container.DeviceInfo != null)
                found = container.DeviceInfo.ContentDataObject(path);
            return found;
        }

        #endregion

        #region Parser

        private bool ParseAll()
        {
            bool result = ParseOr();
            SkipSpaces();
            if (mPosition < mText.Length)
                throw Error("unexpected text");
            return result;
        }

        private bool ParseOr()
        {
            bool result = ParseAnd();
            while (Accept("||"))
                result = ParseAnd() | result;
            return result;
        }

        private bool ParseAnd()
        {
            bool result = ParseUnary();
            while (Accept("&&"))
                result = ParseUnary() & result;
            return result;
        }

        private bool ParseUnary()
        {
            SkipSpaces();
            if (mPosition < mText.Length && mText[mPosition] == '!' && !At("!="))
            {
                mPosition++;
                return !ParseUnary();
            }
            return ParseCompare();
        }

        private bool ParseCompare()
        {
            object left = ParseOperand();
            string[] operators = { "==", "!=", "<=", ">=", "<", ">" };
            foreach (string op in operators)
            {
                if (Accept(op))
                    return Compare(left, op, ParseOperand());
            }
            return IsTrue(left);
        }

        private object ParseOperand()
        {
            SkipSpaces();
            if (mPosition >= mText.Length)
                throw Error("operand expected");
            char c = mText[mPosition];
            if (c == '(')
            {
                mPosition++;
                bool inner = ParseOr();
                if (!Accept(")"))
                    throw Error("')' expected");
                return inner;
            }
            if (c == '{' || c == '\'')
            {
                int end = mText.IndexOf(c == '{' ? '}' : '\'', mPosition + 1);
                if (end < 0)
                    throw Error("unterminated operand");
                string inner = mText.Substring(mPosition + 1, end - mPosition - 1);
                mPosition = end + 1;
                return c == '{' ? ValueOf(inner) : inner;
            }
            int start = mPosition;
            while (mPosition < mText.Length && (char.IsLetterOrDigit(mText[mPosition]) || mText[mPosition] == '-'))
                mPosition++;
            string word = mText.Substring(start, mPosition - start);
            int number;
            if (word == "true" || word == "false")
                return word == "true";
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number;
            throw Error("operand expected");
        }

        private object ValueOf(string path)
        {
            ContentParameter p = Resolve(path, mContext);
            if (p == null)
                return null;
            if (mDependencies != null)
                mDependencies.Add(p);
            if (p is BooleanParameter)
                return ((BooleanParameter)p).Value;
            if (p is IntegerParameter)
                return ((IntegerParameter)p).Value;
            if (p is EnumerationParameter)
                return p;
            return p.ValueString;
        }

        #endregion

        #region Values

        private static bool IsTrue(object value)
        {
            if (value is bool)
                return (bool)value;
            if (value is int)
                return (int)value != 0;
            if (value is EnumerationParameter)
                return ((EnumerationParameter)value).Value != 0;
            return value is string && ((string)value).Length > 0;
        }

        private static bool Compare(object left, string op, object right)
        {
            if (left == null || right == null)
                return op == "!=" ? left != right : (op == "==" && left == right);
            left = Plain(left, right);
            right = Plain(right, left);
            int order;
            if (left is int && right is int)
                order = ((int)left).CompareTo((int)right);
            else if (left is bool && right is bool)
                order = ((bool)left).CompareTo((bool)right);
            else
                order = string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            switch (op)
            {
                case "==": return order == 0;
                case "!=": return order != 0;
                case "<": return order < 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                default: return order >= 0;
            }
        }

        /// <summary>An enumeration compares by value with a number, by item name otherwise.</summary>
        private static object Plain(object value, object other)
        {
            EnumerationParameter e = value as EnumerationParameter;
            if (e == null)
                return value;
            return other is int ? (object)e.Value : e.ValueDescription;
        }

        #endregion

        #region Scanner

        private void SkipSpaces()
        {
            while (mPosition < mText.Length && char.IsWhiteSpace(mText[mPosition]))
                mPosition++;
        }

        private bool At(string token)
        {
            return string.CompareOrdinal(mText, mPosition, token, 0, token.Length) == 0;
        }

        private bool Accept(string token)
        {
            SkipSpaces();
            if (!At(token))
                return false;
            mPosition += token.Length;
            return true;
        }

        private FormatException Error(string what)
        {
            return new FormatException(string.Format(CultureInfo.InvariantCulture, "Expression \"{0}\", position {1}: {2}", mText, mPosition, what));
        }

        #endregion
    }
}
