// Stand-in for the QWhale.Editor code editor control (third-party code editor library): a
// multi-line text box with undo/redo history, change notifications, code completion through the
// lexer it is given, and code snippets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;
using QWhale.Syntax.Lexer;

namespace QWhale.Editor
{
    /// <summary>The selection of a <see cref="SyntaxEdit"/> and the clipboard commands on it.</summary>
    public class Selection
    {
        private readonly SyntaxEdit mEdit;

        internal Selection(SyntaxEdit edit)
        {
            mEdit = edit;
        }

        public int SelectionLength { get { return mEdit.SelectionLength; } }

        public void Cut() { mEdit.Cut(); }
        public void Copy() { mEdit.Copy(); }
        public void Paste() { mEdit.Paste(); }
        public void SelectAll() { mEdit.SelectAll(); }

        /// <summary>Deletes the selection, or the character after the cursor when nothing is selected.</summary>
        public void Delete()
        {
            if (mEdit.SelectionLength == 0 && mEdit.SelectionStart < mEdit.TextLength)
                mEdit.SelectionLength = 1;
            mEdit.SelectedText = "";
        }
    }

    /// <summary>The completion popup of a <see cref="SyntaxEdit"/> and the lexer it lists completions with.</summary>
    public class CodeCompletionHint
    {
        public ILexer Lexer { get; set; }

        /// <summary>Shows the labels under the cursor; choosing one calls <paramref name="choose"/> with its index.</summary>
        internal void Show(TextBox edit, IList<string> labels, IList<string> toolTips, int selIndex, Action<int> choose)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            for (int i = 0; i < labels.Count; i++)
            {
                int index = i;
                ToolStripItem item = menu.Items.Add(labels[i], null, delegate { choose(index); });
                item.ToolTipText = toolTips[i].Replace("<br>", Environment.NewLine);
            }
            menu.Closed += delegate { edit.BeginInvoke(new MethodInvoker(menu.Dispose)); };
            Point caret = edit.GetPositionFromCharIndex(Math.Max(0, Math.Min(edit.SelectionStart, edit.TextLength - 1)));
            menu.Show(edit, new Point(Math.Max(0, caret.X), Math.Max(0, caret.Y) + edit.Font.Height));
            if (selIndex >= 0 && selIndex < menu.Items.Count)
                menu.Items[selIndex].Select();
        }
    }

    /// <summary>
    /// A code editor: a multi-line text box that keeps its own undo/redo history
    /// (<see cref="Source"/>), reports content and cursor changes (<see cref="SourceStateChanged"/>),
    /// completes names through <see cref="CodeCompletionHint"/>'s lexer (Ctrl+Space, and after a dot),
    /// and inserts the code snippets of <see cref="Lexer"/>.
    /// </summary>
    public class SyntaxEdit : TextBox
    {
        #region Fields
        private readonly TextSource mSource;
        private readonly Selection mSelection;
        private readonly CodeCompletionHint mCodeCompletionHint = new CodeCompletionHint();
        private string mLastText = "";
        private bool mModified;
        #endregion

        #region Events
        /// <summary>Raised when the text or the cursor position changes.</summary>
        public event NotifyEvent SourceStateChanged;

        /// <summary>Raised before a completion list shows, so the program can change it.</summary>
        public event CodeCompletionEvent NeedCodeCompletion;
        #endregion

        public SyntaxEdit(IContainer container)
        {
            if (container != null)
                container.Add(this);
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            mSource = new TextSource(this);
            mSelection = new Selection(this);
        }

        #region Properties
        public ILexer Lexer { get; set; }

        public CodeCompletionHint CodeCompletionHint { get { return mCodeCompletionHint; } }

        public TextSource Source { get { return mSource; } }

        public Selection Selection { get { return mSelection; } }

        /// <summary>Whether the text changed since the flag was last cleared.</summary>
        public new bool Modified
        {
            get { return mModified; }
            set { mModified = value; }
        }

        /// <summary>The cursor position: X the column, Y the line, both zero-based.</summary>
        public Point Position
        {
            get
            {
                string text = Text;
                int caret = Math.Min(SelectionStart, text.Length);
                int lineStart = caret == 0 ? 0 : text.LastIndexOf('\n', caret - 1) + 1;
                int line = 0;
                for (int i = 0; i < lineStart; i++)
                {
                    if (text[i] == '\n')
                        line++;
                }
                return new Point(caret - lineStart, line);
            }
        }

        /// <summary>Whether a search covers all open documents; this editor holds one document.</summary>
        public bool SearchGlobal { get; set; }

        /// <summary>Whether the editor shows its own context menu when none is set; this editor has none of its own.</summary>
        public bool UseDefaultMenu { get; set; }
        #endregion

        #region Editing
        /// <summary>Inserts the text at the cursor, replacing the selection.</summary>
        public void InsertBlock(string text)
        {
            SelectedText = text;
        }

        public void InsertFromFile(string fileName)
        {
            InsertBlock(File.ReadAllText(fileName));
        }

        /// <summary>The word at the cursor.</summary>
        public string GetTextAtCursor()
        {
            int start, end;
            WordAt(SelectionStart, out start, out end);
            return Text.Substring(start, end - start);
        }

        public void ResetModified()
        {
            mModified = false;
        }

        public void ResetBorderStyle()
        {
            BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>The border colour follows the border style in this editor, so there is nothing else to reset.</summary>
        public void ResetBorderColor()
        {
        }

        /// <summary>This editor moves the cursor the text box way only, so there are no navigation options to reset.</summary>
        public void ResetNavigateOptions()
        {
        }
        #endregion

        #region Completion and snippets
        /// <summary>Completes the word at the cursor from the names the lexer knows there.</summary>
        public void CompleteWord()
        {
            ILexer lexer = mCodeCompletionHint.Lexer ?? Lexer;
            string text = Text;
            int start, end;
            WordAt(SelectionStart, out start, out end);
            string prefix = text.Substring(start, SelectionStart - start);
            int qualifierStart = start - 1;
            while (qualifierStart > 0 && (IsNameChar(text[qualifierStart - 1]) || text[qualifierStart - 1] == '.'))
                qualifierStart--;
            string qualifier = start > 0 && text[start - 1] == '.' ? text.Substring(qualifierStart, start - 1 - qualifierStart) : null;

            IListMembers list = new ListMembers();
            if (lexer != null && lexer.CompletionRepository != null)
                list = lexer.CompletionRepository.ListCompletions(lexer.Parse(text, Position), Position, qualifier, prefix);
            CodeCompletionArgs args = new CodeCompletionArgs(list, qualifier == null ? CodeCompletionType.Class : CodeCompletionType.Members);
            if (NeedCodeCompletion != null)
                NeedCodeCompletion(this, args);
            if (!args.NeedShow || list.Count == 0)
                return;
            if (args.SelIndex >= 0)
            {
                ReplaceRange(start, end, list.GetName(args.SelIndex));
                return;
            }
            List<string> names = new List<string>();
            for (int i = 0; i < list.Count; i++)
                names.Add(list.GetName(i));
            mCodeCompletionHint.Show(this, names, list.Descriptions, list.SelIndex, delegate(int index)
            {
                WordAt(SelectionStart, out start, out end);
                ReplaceRange(start, end, names[index]);
            });
        }

        /// <summary>Shows the code snippets of the lexer; choosing one inserts its code at the cursor.</summary>
        public void CodeSnippets()
        {
            if (Lexer == null || Lexer.CodeSnippets.Count == 0)
                return;
            List<string> labels = new List<string>(), codes = new List<string>();
            foreach (ICodeCompletionProviderItem item in Lexer.CodeSnippets)
            {
                CodeSnippet snippet = item as CodeSnippet;
                labels.Add(snippet.Header.Title);
                codes.Add(snippet.Code.Code);
                if (!string.IsNullOrEmpty(snippet.Header.Description))
                    labels[labels.Count - 1] += " (" + snippet.Header.Description + ")";
            }
            mCodeCompletionHint.Show(this, labels, codes, 0, delegate(int index) { InsertBlock(codes[index]); });
        }
        #endregion

        #region Overrides
        protected override void OnTextChanged(EventArgs e)
        {
            if (!mSource.Restoring)
                mSource.Record(mLastText);
            mLastText = Text;
            mModified = true;
            base.OnTextChanged(e);
            RaiseSourceStateChanged(TextSource.NotifyState.ContentChanged, TextSource.NotifyState.SelectionChanged);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            if (e.KeyData == (Keys.Control | Keys.Space))
                CompleteWord();
            else if (e.KeyData == (Keys.Control | Keys.Z))
                mSource.Undo();
            else if (e.KeyData == (Keys.Control | Keys.Y))
                mSource.Redo();
            else
                return;
            e.Handled = e.SuppressKeyPress = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Lists the members once the dot is in the text.
            if (e.KeyChar == '.' && !e.Handled)
                BeginInvoke(new MethodInvoker(CompleteWord));
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            RaiseSourceStateChanged(TextSource.NotifyState.SelectionChanged);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseSourceStateChanged(TextSource.NotifyState.SelectionChanged);
        }
        #endregion

        #region Helpers
        private void RaiseSourceStateChanged(params TextSource.NotifyState[] state)
        {
            if (SourceStateChanged != null)
                SourceStateChanged(this, new NotifyEventArgs(state));
        }

        /// <summary>The bounds of the word (name characters) around a text index.</summary>
        private void WordAt(int index, out int start, out int end)
        {
            string text = Text;
            start = end = Math.Min(index, text.Length);
            while (start > 0 && IsNameChar(text[start - 1]))
                start--;
            while (end < text.Length && IsNameChar(text[end]))
                end++;
        }

        private void ReplaceRange(int start, int end, string text)
        {
            Select(start, end - start);
            SelectedText = text;
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$';
        }
        #endregion
    }
}
