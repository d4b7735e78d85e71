// Stand-in for the QWhale.Syntax.Parsers JavaScript parser (third-party code editor library): the
// lexer/parser base a program derives its script parser from. It finds the declarations of a
// script (functions, their parameters, variables) and keeps the code snippets.
using System.Collections.Generic;
using System.Drawing;
using QWhale.Syntax.CodeCompletion;
using QWhale.Syntax.Lexer;

namespace QWhale.Syntax.Parsers
{
    /// <summary>
    /// Parses JavaScript into a tree of declarations: FunctionDecl nodes (with a FormalParameterList
    /// of their parameters, and their body's declarations as children) and VariableStatement nodes
    /// (with one Member node per declared variable). A derived parser sets <see cref="CompletionRepository"/>.
    /// </summary>
    public class JavaScriptParser : ILexer
    {
        /// <summary>A word or punctuation character of the text and where it starts.</summary>
        private struct Token
        {
            public string Text;
            public Point Start;
            public bool IsName;
        }

        #region Fields
        private readonly SyntaxTree mSyntaxTree = new SyntaxTree();
        private readonly CodeSnippetsProvider mCodeSnippets = new CodeSnippetsProvider();
        #endregion

        public JavaScriptParser()
        {
            mSyntaxTree.Root = new SyntaxNode(null, NetNodeType.Unknown, "", NodeOptions.None, Point.Empty);
        }

        #region Properties
        /// <summary>The lexer state the text starts in; this parser has a single state.</summary>
        public int DefaultState { get; set; }

        public SyntaxOptions Options { get; set; }

        /// <summary>The XML scheme (styles and keywords) of the language.</summary>
        public string XmlScheme { get; set; }

        public CodeSnippetsProvider CodeSnippets { get { return mCodeSnippets; } }

        public ISyntaxTree SyntaxTree { get { return mSyntaxTree; } }

        public ReflectionRepository CompletionRepository { get; protected set; }
        #endregion

        /// <summary>Parses the text into <see cref="SyntaxTree"/> and returns the node at the position, a child of the innermost function (or the root) holding it.</summary>
        public ISyntaxNode Parse(string text, Point position)
        {
            List<Token> tokens = Tokenize(text ?? "");
            SyntaxNode root = new SyntaxNode(null, NetNodeType.Unknown, "", NodeOptions.None, Point.Empty);
            // Open scopes with the brace depth their body opened at.
            Stack<KeyValuePair<SyntaxNode, int>> scopes = new Stack<KeyValuePair<SyntaxNode, int>>();
            scopes.Push(new KeyValuePair<SyntaxNode, int>(root, 0));
            SyntaxNode pendingFunction = null;
            int depth = 0;
            for (int t = 0; t < tokens.Count; t++)
            {
                Token token = tokens[t];
                SyntaxNode scope = scopes.Peek().Key;
                if (token.Text == "function")
                {
                    string name = t + 1 < tokens.Count && tokens[t + 1].IsName ? tokens[++t].Text : "";
                    pendingFunction = new SyntaxNode(scope, NetNodeType.FunctionDecl, name, NodeOptions.None, token.Start);
                    SyntaxNode parameters = new SyntaxNode(pendingFunction, NetNodeType.FormalParameterList, "", NodeOptions.None, token.Start);
                    if (t + 1 < tokens.Count && tokens[t + 1].Text == "(")
                    {
                        for (t += 2; t < tokens.Count && tokens[t].Text != ")"; t++)
                        {
                            if (tokens[t].IsName)
                                new SyntaxNode(parameters, NetNodeType.Unknown, tokens[t].Text, NodeOptions.Member, tokens[t].Start);
                        }
                    }
                }
                else if (token.Text == "var" || token.Text == "let" || token.Text == "const")
                {
                    t = ParseVariables(tokens, t, new SyntaxNode(scope, NetNodeType.VariableStatement, "", NodeOptions.None, token.Start));
                }
                else if (token.Text == "{")
                {
                    depth++;
                    if (pendingFunction != null)
                        scopes.Push(new KeyValuePair<SyntaxNode, int>(pendingFunction, depth));
                    pendingFunction = null;
                }
                else if (token.Text == "}")
                {
                    if (scopes.Count > 1 && scopes.Peek().Value == depth)
                        scopes.Pop().Key.End = token.Start;
                    depth--;
                }
            }
            mSyntaxTree.Root = root;
            // The node of the expression at the cursor, inside the innermost scope.
            return new SyntaxNode(FindScope(root, position), NetNodeType.Unknown, "", NodeOptions.None, position);
        }

        #region Helpers
        /// <summary>Adds the variables of a declaration starting at token index t; returns the index of its last token.</summary>
        private static int ParseVariables(List<Token> tokens, int t, SyntaxNode statement)
        {
            int nesting = 0;
            bool expectName = true;
            while (++t < tokens.Count)
            {
                Token token = tokens[t];
                string s = token.Text;
                if (s == "(" || s == "[" || s == "{")
                    nesting++;
                else if (s == ")" || s == "]" || s == "}")
                {
                    if (nesting == 0)
                        return t - 1;
                    nesting--;
                }
                else if (nesting == 0 && (s == ";" || s == "var" || s == "function" || s == "let" || s == "const"))
                    return s == ";" ? t : t - 1;
                else if (nesting == 0 && s == ",")
                    expectName = true;
                else if (expectName && token.IsName)
                {
                    new SyntaxNode(statement, NetNodeType.Unknown, s, NodeOptions.Member, token.Start);
                    expectName = false;
                }
            }
            return t;
        }

        private static SyntaxNode FindScope(SyntaxNode node, Point position)
        {
            foreach (ISyntaxNode child in node.ChildList)
            {
                SyntaxNode function = child as SyntaxNode;
                if (function.NodeType == (int)NetNodeType.FunctionDecl && function.Contains(position))
                    return FindScope(function, position);
            }
            return node;
        }

        /// <summary>Splits the text into names and punctuation, skipping blanks, comments and string literals.</summary>
        private static List<Token> Tokenize(string text)
        {
            List<Token> tokens = new List<Token>();
            int line = 0, column = 0;
            for (int i = 0; i < text.Length; )
            {
                char c = text[i];
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                Token token = new Token();
                token.Start = new Point(column, line);
                int end = i + 1;
                if (c == '/' && next == '/')
                {
                    end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length : end;
                }
                else if (c == '/' && next == '*')
                {
                    end = text.IndexOf("*/", i + 2);
                    end = end < 0 ? text.Length : end + 2;
                }
                else if (c == '"' || c == '\'')
                {
                    while (end < text.Length && text[end] != c && text[end] != '\n')
                        end += text[end] == '\\' ? 2 : 1;
                    end = System.Math.Min(end + 1, text.Length);
                }
                else if (IsNameChar(c))
                {
                    while (end < text.Length && IsNameChar(text[end]))
                        end++;
                    token.IsName = true;
                }
                if (token.IsName || (!char.IsWhiteSpace(c) && end == i + 1))
                {
                    token.Text = text.Substring(i, end - i);
                    tokens.Add(token);
                }
                for (; i < end; i++)
                {
                    if (text[i] == '\n')
                    {
                        line++;
                        column = 0;
                    }
                    else
                        column++;
                }
            }
            return tokens;
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$';
        }
        #endregion
    }
}
