// Stand-in for the QWhale.Syntax and QWhale.Syntax.Lexer types (third-party code editor library):
// the syntax tree a parser builds, the lexer interface the editor takes, and the text source
// (undo and redo) with its change notifications.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QWhale.Syntax.CodeCompletion;

namespace QWhale.Syntax
{
    /// <summary>Parser options, as flags.</summary>
    [Flags]
    public enum SyntaxOptions
    {
        None = 0
    }

    /// <summary>Options of a syntax node, as flags.</summary>
    [Flags]
    public enum NodeOptions
    {
        None = 0,
        /// <summary>The node declares a member (a variable) of its scope.</summary>
        Member = 1
    }

    /// <summary>The kinds of syntax node a parser makes (ISyntaxNode.NodeType holds one as int).</summary>
    public enum NetNodeType
    {
        Unknown,
        FunctionDecl,
        FormalParameterList,
        VariableStatement
    }

    /// <summary>A node of a syntax tree.</summary>
    public interface ISyntaxNode
    {
        ISyntaxNode Parent { get; }
        int NodeType { get; }
        string Name { get; }
        IList<ISyntaxNode> ChildList { get; }
        int ChildCount { get; }
        bool HasChildren { get; }
        NodeOptions Options { get; }
    }

    /// <summary>A syntax tree; the root stands for the whole text.</summary>
    public interface ISyntaxTree
    {
        ISyntaxNode Root { get; }
    }

    /// <summary>A syntax node that also knows the text range (line, column) it spans.</summary>
    public class SyntaxNode : ISyntaxNode
    {
        private readonly List<ISyntaxNode> mChildren = new List<ISyntaxNode>();

        public SyntaxNode(ISyntaxNode parent, NetNodeType nodeType, string name, NodeOptions options, Point start)
        {
            Parent = parent;
            NodeType = (int)nodeType;
            Name = name;
            Options = options;
            Start = start;
            End = new Point(int.MaxValue, int.MaxValue);
            SyntaxNode parentNode = parent as SyntaxNode;
            if (parentNode != null)
                parentNode.mChildren.Add(this);
        }

        public ISyntaxNode Parent { get; private set; }
        public int NodeType { get; private set; }
        public string Name { get; private set; }
        public IList<ISyntaxNode> ChildList { get { return mChildren; } }
        public int ChildCount { get { return mChildren.Count; } }
        public bool HasChildren { get { return mChildren.Count > 0; } }
        public NodeOptions Options { get; private set; }

        /// <summary>Where the node starts (X column, Y line, both zero-based).</summary>
        public Point Start { get; set; }

        /// <summary>Where the node's block ends.</summary>
        public Point End { get; set; }

        /// <summary>Whether the position lies inside the node's range.</summary>
        public bool Contains(Point position)
        {
            return Compare(Start, position) <= 0 && Compare(position, End) <= 0;
        }

        private static int Compare(Point a, Point b)
        {
            return a.Y != b.Y ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X);
        }
    }

    /// <summary>A syntax tree whose root a parser replaces on each parse.</summary>
    public class SyntaxTree : ISyntaxTree
    {
        public ISyntaxNode Root { get; set; }
    }

    /// <summary>Handler of <see cref="NotifyEventArgs"/>.</summary>
    public delegate void NotifyEvent(object sender, NotifyEventArgs e);

    /// <summary>Tells what changed in a text source.</summary>
    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs(params TextSource.NotifyState[] state)
        {
            State = state;
        }

        public ICollection<TextSource.NotifyState> State { get; private set; }
    }

    /// <summary>The text of an editor control with its undo and redo history (whole-text snapshots).</summary>
    public class TextSource
    {
        /// <summary>What changed.</summary>
        public enum NotifyState
        {
            ContentChanged,
            SelectionChanged
        }

        private readonly Control mOwner;
        private readonly Stack<string> mUndo = new Stack<string>();
        private readonly Stack<string> mRedo = new Stack<string>();

        public TextSource(Control owner)
        {
            mOwner = owner;
        }

        /// <summary>True while an undo or redo puts a text back, so that the change is not recorded.</summary>
        internal bool Restoring { get; private set; }

        /// <summary>Records the text as it was before a change.</summary>
        internal void Record(string previousText)
        {
            mUndo.Push(previousText);
            mRedo.Clear();
        }

        public bool CanUndo() { return mUndo.Count > 0; }
        public bool CanRedo() { return mRedo.Count > 0; }
        public void ClearUndo() { mUndo.Clear(); }
        public void ClearRedo() { mRedo.Clear(); }

        public void Undo()
        {
            if (CanUndo())
                Restore(mUndo.Pop(), mRedo);
        }

        public void Redo()
        {
            if (CanRedo())
                Restore(mRedo.Pop(), mUndo);
        }

        private void Restore(string text, Stack<string> opposite)
        {
            opposite.Push(mOwner.Text);
            Restoring = true;
            try
            {
                mOwner.Text = text;
            }
            finally
            {
                Restoring = false;
            }
        }
    }
}

namespace QWhale.Syntax.Lexer
{
    /// <summary>What an editor takes as its lexer/parser: code snippets, a syntax tree and a completion repository.</summary>
    public interface ILexer
    {
        CodeSnippetsProvider CodeSnippets { get; }

        ISyntaxTree SyntaxTree { get; }

        /// <summary>The repository that lists completions; null when the parser has none.</summary>
        ReflectionRepository CompletionRepository { get; }

        /// <summary>Parses the text into <see cref="SyntaxTree"/> and returns the node at the position (inside its innermost scope).</summary>
        ISyntaxNode Parse(string text, Point position);
    }
}
