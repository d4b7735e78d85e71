// Stand-in for the QWhale.Syntax.CodeCompletion types (third-party code editor library): code
// snippets, the list of completions, and the reflection repository a program derives its
// completion rules from.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace QWhale.Syntax.CodeCompletion
{
    #region Snippets
    /// <summary>An entry a completion provider offers.</summary>
    public interface ICodeCompletionProviderItem
    {
    }

    /// <summary>The header of a code snippet.</summary>
    public class CodeSnippetHeader
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Shortcut { get; set; }
    }

    /// <summary>The code of a code snippet.</summary>
    public class CodeSnippetCode
    {
        public string Code { get; set; }
    }

    /// <summary>A code snippet: header (title, description, shortcut) and code.</summary>
    public class CodeSnippet : ICodeCompletionProviderItem
    {
        public CodeSnippet()
        {
            Header = new CodeSnippetHeader();
            Code = new CodeSnippetCode();
        }

        public CodeSnippetHeader Header { get; private set; }
        public CodeSnippetCode Code { get; private set; }
    }

    /// <summary>The code snippets of a parser.</summary>
    public class CodeSnippetsProvider : List<ICodeCompletionProviderItem>
    {
        /// <summary>
        /// Replaces the snippets with those of an XML stream: every Snippet element with
        /// Header/Title, Header/Description, Header/Shortcut and Code.
        /// </summary>
        public void LoadStream(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(stream);
            Clear();
            foreach (XmlNode node in document.SelectNodes("//Snippet"))
            {
                CodeSnippet snippet = new CodeSnippet();
                snippet.Header.Title = InnerText(node, "Header/Title");
                snippet.Header.Description = InnerText(node, "Header/Description");
                snippet.Header.Shortcut = InnerText(node, "Header/Shortcut");
                snippet.Code.Code = InnerText(node, "Code");
                Add(snippet);
            }
        }

        private static string InnerText(XmlNode node, string path)
        {
            XmlNode child = node.SelectSingleNode(path);
            return child == null ? "" : child.InnerText;
        }
    }
    #endregion

    #region Completion list and arguments
    /// <summary>The scope a completion is asked in, as flags.</summary>
    [Flags]
    public enum CodeCompletionScope
    {
        Unknown = 0,
        Instance = 1,
        Static = 2,
        ArrayElement = 4,
        LeftSide = 8
    }

    /// <summary>What is being completed.</summary>
    public enum CodeCompletionType
    {
        /// <summary>A name at the cursor: the names of the scope and the global types.</summary>
        Class,
        /// <summary>A member after "name.".</summary>
        Members
    }

    /// <summary>A list of completions: names, their descriptions and the selected entry.</summary>
    public interface IListMembers
    {
        int Count { get; }
        string[] Descriptions { get; }
        int SelIndex { get; set; }
        string GetName(int index);
        void RemoveAt(int index);
    }

    /// <summary>The list of completions a <see cref="ReflectionRepository"/> builds.</summary>
    public class ListMembers : IListMembers
    {
        private readonly List<string> mNames = new List<string>();
        private readonly List<string> mDescriptions = new List<string>();
        private readonly List<int> mPriorities = new List<int>();

        public ListMembers()
        {
            SelIndex = -1;
        }

        public int Count { get { return mNames.Count; } }
        public string[] Descriptions { get { return mDescriptions.ToArray(); } }
        public int SelIndex { get; set; }
        public string GetName(int index) { return mNames[index]; }

        public void RemoveAt(int index)
        {
            mNames.RemoveAt(index);
            mDescriptions.RemoveAt(index);
            mPriorities.RemoveAt(index);
        }

        /// <summary>Adds a name unless the list has it already.</summary>
        public void Add(string name, string description, int priority)
        {
            if (mNames.Contains(name))
                return;
            int index = 0;
            while (index < mNames.Count && mPriorities[index] >= priority)
                index++;
            mNames.Insert(index, name);
            mDescriptions.Insert(index, description);
            mPriorities.Insert(index, priority);
        }
    }

    /// <summary>Handler of <see cref="CodeCompletionArgs"/>.</summary>
    public delegate void CodeCompletionEvent(object sender, CodeCompletionArgs e);

    /// <summary>
    /// Asks the program about a completion list before it shows: it may remove entries, choose
    /// the entry to complete at once (<see cref="SelIndex"/>), or stop the list (<see cref="NeedShow"/>).
    /// </summary>
    public class CodeCompletionArgs : EventArgs
    {
        public CodeCompletionArgs(IListMembers provider, CodeCompletionType completionType)
        {
            Provider = provider;
            CompletionType = completionType;
            SelIndex = -1;
            NeedShow = true;
        }

        public IListMembers Provider { get; private set; }
        public CodeCompletionType CompletionType { get; private set; }
        /// <summary>The entry to complete without showing the list; -1 shows the list.</summary>
        public int SelIndex { get; set; }
        public bool NeedShow { get; set; }
        public bool Handled { get; set; }
    }
    #endregion

    /// <summary>
    /// Lists completions from registered .NET types and the syntax tree. Names before a dot are
    /// typed through <see cref="GetExpressionType"/> (and <see cref="GetMemberType"/> along a
    /// chain), and the public members of the type are listed; a bare name lists the declarations
    /// of the enclosing scopes (<see cref="AddUnitMember"/>) and the registered global types.
    /// </summary>
    public class ReflectionRepository
    {
        /// <summary>Looks a type up by name: a registered one, else a System type.</summary>
        public class TypeTable
        {
            private readonly ReflectionRepository mRepository;

            internal TypeTable(ReflectionRepository repository)
            {
                mRepository = repository;
            }

            public object this[string name]
            {
                get
                {
                    object type = mRepository.GetRegisteredType(name);
                    return type ?? typeof(object).Assembly.GetType("System." + name, false, !mRepository.mCaseSensitive);
                }
            }
        }

        #region Fields
        private const BindingFlags MemberFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private readonly bool mCaseSensitive;
        private readonly ISyntaxTree mSyntaxTree;
        private readonly Dictionary<string, Type> mTypes;
        private readonly List<string> mGlobalTypes = new List<string>();
        #endregion

        public ReflectionRepository(bool caseSensitive, ISyntaxTree syntaxTree)
        {
            mCaseSensitive = caseSensitive;
            mSyntaxTree = syntaxTree;
            mTypes = new Dictionary<string, Type>(caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
            Types = new TypeTable(this);
        }

        #region Types
        public ISyntaxTree SyntaxTree { get { return mSyntaxTree; } }

        public TypeTable Types { get; private set; }

        /// <summary>Registers a type under a name; a global one is offered wherever a bare name is completed.</summary>
        public void RegisterType(string name, Type type, bool global)
        {
            mTypes[name] = type;
            if (global && !mGlobalTypes.Contains(name))
                mGlobalTypes.Add(name);
        }

        public object GetRegisteredType(string name)
        {
            Type type;
            return mTypes.TryGetValue(name, out type) ? type : null;
        }
        #endregion

        /// <summary>Lists the completions for the prefix at the position; the qualifier is the dotted name before it, or null.</summary>
        public IListMembers ListCompletions(ISyntaxNode node, Point position, string qualifier, string filter)
        {
            ListMembers members = new ListMembers();
            CodeCompletionScope scope = CodeCompletionScope.Unknown;
            if (!string.IsNullOrEmpty(qualifier))
            {
                Type type = ResolveQualifier(node, position, qualifier, out scope) as Type;
                if (type != null)
                {
                    foreach (System.Reflection.MemberInfo member in type.GetMembers(MemberFlags))
                    {
                        MethodBase method = member as MethodBase;
                        if (member is ConstructorInfo || member is Type || (method != null && method.IsSpecialName) || !Matches(member.Name, filter))
                            continue;
                        string summary = GetDescription(members, node, member, "Summary", true);
                        members.Add(member.Name, Describe(member) + (string.IsNullOrEmpty(summary) ? "" : "<br>" + summary), GetPriority(member));
                    }
                }
                return members;
            }
            for (ISyntaxNode scopeNode = GetDeclaration(SyntaxTree, node); scopeNode != null; scopeNode = scopeNode.Parent)
            {
                foreach (ISyntaxNode child in scopeNode.ChildList)
                    AddUnitMember(members, child, filter, scope);
            }
            bool allowTypes = true;
            if (!SkipGlobalMembers(node, scope, ref allowTypes) && allowTypes)
            {
                foreach (string name in mGlobalTypes)
                {
                    if (Matches(name, filter))
                        members.Add(name, "class " + name, GetPriority(mTypes[name]));
                }
            }
            return members;
        }

        #region Rules a program may override
        /// <summary>Whether the global types are left out of a bare-name list; allowTypes tells whether types may be listed.</summary>
        protected virtual bool SkipGlobalMembers(ISyntaxNode node, CodeCompletionScope scope, ref bool allowTypes)
        {
            return (scope & (CodeCompletionScope.Instance | CodeCompletionScope.Static)) != 0;
        }

        /// <summary>The part of a member's description named by <paramref name="name"/>; the base knows none.</summary>
        public virtual string GetDescription(IListMembers members, ISyntaxNode node, object member, string name, bool fullDescription)
        {
            return "";
        }

        /// <summary>Entries with a higher priority come first in a list.</summary>
        public virtual int GetPriority(object member)
        {
            return 0;
        }

        /// <summary>The type of a name in an expression: a registered type, used statically.</summary>
        protected virtual object GetExpressionType(ISyntaxNode node, ISyntaxNode refNode, Point position, string name,
            out CodeCompletionScope scope, out object arrayType, out object genericType, out int pointerType)
        {
            arrayType = null;
            genericType = null;
            pointerType = 0;
            object type = GetRegisteredType(name);
            scope = type != null ? CodeCompletionScope.Static : CodeCompletionScope.Unknown;
            return type;
        }

        /// <summary>The type of "this" in a block: the registered type named like the enclosing function.</summary>
        protected virtual object GetBlockNodeType(ISyntaxNode node, ref Point position, bool checkBlock, bool updatePos, out CodeCompletionScope scope)
        {
            ISyntaxNode function = GetDeclaration(SyntaxTree, node);
            object type = function != null && function.NodeType == (int)NetNodeType.FunctionDecl ? GetRegisteredType(function.Name) : null;
            scope = type != null ? CodeCompletionScope.Instance : CodeCompletionScope.Unknown;
            return type;
        }

        /// <summary>The declaration whose scope holds the node: the enclosing function, else the root.</summary>
        protected virtual ISyntaxNode GetDeclaration(ISyntaxTree tree, ISyntaxNode node)
        {
            for (ISyntaxNode n = node; n != null; n = n.Parent)
            {
                if (n.NodeType == (int)NetNodeType.FunctionDecl)
                    return n;
            }
            return tree.Root;
        }

        /// <summary>Adds what a node of a scope declares: a function's name, or the parameters of a parameter list.</summary>
        protected virtual void AddUnitMember(IListMembers members, ISyntaxNode node, string filter, CodeCompletionScope scope)
        {
            if (node.NodeType == (int)NetNodeType.FunctionDecl && Matches(node.Name, filter))
                ((ListMembers)members).Add(node.Name, "function " + node.Name, 0);
            if (node.NodeType == (int)NetNodeType.FormalParameterList)
            {
                foreach (ISyntaxNode parameter in node.ChildList)
                    FillMember(members, parameter, filter, scope);
            }
        }

        /// <summary>The type of a member reached through a dotted name.</summary>
        public virtual object GetMemberType(ISyntaxNode node, Point position, object member, string name, out CodeCompletionScope scope)
        {
            scope = CodeCompletionScope.Instance;
            if (member is FieldInfo)
                return ((FieldInfo)member).FieldType;
            if (member is PropertyInfo)
                return ((PropertyInfo)member).PropertyType;
            if (member is MethodInfo)
                return ((MethodInfo)member).ReturnType;
            scope = CodeCompletionScope.Unknown;
            return null;
        }

        /// <summary>Adds the name a node declares.</summary>
        protected void FillMember(IListMembers members, ISyntaxNode node, string filter, CodeCompletionScope scope)
        {
            if (!string.IsNullOrEmpty(node.Name) && Matches(node.Name, filter))
                ((ListMembers)members).Add(node.Name, "var " + node.Name, 0);
        }
        #endregion

        #region Helpers
        private object ResolveQualifier(ISyntaxNode node, Point position, string qualifier, out CodeCompletionScope scope)
        {
            string[] parts = qualifier.Split('.');
            object arrayType, genericType;
            int pointerType;
            object type = parts[0] == "this"
                ? GetBlockNodeType(node, ref position, true, false, out scope)
                : GetExpressionType(node, null, position, parts[0], out scope, out arrayType, out genericType, out pointerType);
            for (int i = 1; i < parts.Length && type is Type; i++)
            {
                System.Reflection.MemberInfo[] found = ((Type)type).GetMember(parts[i], MemberFlags);
                type = found.Length > 0 ? GetMemberType(node, position, found[0], parts[i], out scope) : null;
            }
            return type;
        }

        private bool Matches(string name, string filter)
        {
            return string.IsNullOrEmpty(filter) || name.StartsWith(filter, mCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A member's signature, for example "public virtual Equals (obj : Object) : Boolean".</summary>
        private static string Describe(System.Reflection.MemberInfo member)
        {
            MethodInfo method = member as MethodInfo;
            if (method == null)
            {
                Type type = member is FieldInfo ? ((FieldInfo)member).FieldType : member is PropertyInfo ? ((PropertyInfo)member).PropertyType : null;
                return "public " + member.Name + (type != null ? " : " + type.Name : "");
            }
            StringBuilder text = new StringBuilder("public ");
            if (method.IsStatic)
                text.Append("static ");
            if (method.IsVirtual && !method.IsFinal)
                text.Append("virtual ");
            text.Append(method.Name).Append(" (");
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
                text.Append(i > 0 ? ", " : "").Append(parameters[i].Name).Append(" : ").Append(parameters[i].ParameterType.Name);
            text.Append(")");
            if (method.ReturnType != typeof(void))
                text.Append(" : ").Append(method.ReturnType.Name);
            return text.ToString();
        }
        #endregion
    }
}
