/*
 * Builds a code-completion model for JavaScript from XML definitions: the XML is parsed into
 * function, parameter, global-variable and type records, and each class becomes a runtime type
 * emitted into an in-memory assembly. InitRepository has to run first, because ApplyDefinitions
 * takes the module builder it creates. ApplyDefinitions works in three steps over one shared
 * dictionary of class builders. First it declares an empty type for every class node. Then it
 * fills in each class's fields, constructors and stub methods and records global functions and
 * globals. Last it finalizes every type. The editor-facing overrides later read those records to
 * answer hover descriptions and to resolve what type an identifier has.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Xml;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;

namespace Cognex.GalnoRia.DataMan
{
    /// <summary>
    /// Adds to the reflection-based repository string-keyed records read from definition XML. Those
    /// records let overrides answer summaries and types that reflection on the emitted stub types
    /// cannot carry.
    /// </summary>
    public class CognexJSRepository : ReflectionRepository
    {
        /// <summary>
        /// Version suffix for GetJSDefinitionFileName; with it the file name becomes
        /// JsDefinitions1.8.5.xjs.
        /// </summary>
        public const string DefaultJavaScriptEngineVersion = "1.8.5";
        /// <summary>
        /// Name under which the array type is looked up. Array-typed fields and expressions resolve
        /// to this type instead of to their element type.
        /// </summary>
        public const string JsArrayTypeName = "Array";
        public const string JsStringTypeName = "String";

        /// <summary>
        /// Both builders are null until InitRepository runs, and every class definition depends on
        /// moduleBuilder.
        /// </summary>
        AssemblyBuilder assemblyBuilder;
        ModuleBuilder moduleBuilder;

        /// <summary>
        /// Keyed by "Class.Function" for class methods and constructors, and by the bare function
        /// name for global functions.
        /// </summary>
        protected Dictionary<string, FunctionInfo> CognexFunctions = new Dictionary<string, FunctionInfo>();
        /// <summary>
        /// Keyed by the global member's name.
        /// </summary>
        protected Dictionary<string, MemberInfo> CognexGlobalVars = new Dictionary<string, MemberInfo>();
        /// <summary>
        /// Holds two kinds of key in one map: a bare class name for a finalized type, and
        /// "Class.Field" for each class field.
        /// </summary>
        protected Dictionary<string, MemberInfo> CognexTypes = new Dictionary<string, MemberInfo>();
        /// <summary>
        /// Keyed by "Class.Function(Param)", for example "Reader.read(timeout)".
        /// </summary>
        protected Dictionary<string, MemberInfo> MethodParamInfo = new Dictionary<string, MemberInfo>();
        

        public CognexJSRepository(bool caseSensitive, ISyntaxTree syntaxTree)
            : base(caseSensitive, syntaxTree)
        {
        }

        /// <summary>
        /// For a directory "defs" and DefaultJavaScriptEngineVersion the result is defs joined with
        /// "JsDefinitions1.8.5.xjs", using the platform's path separator.
        /// </summary>
        public static string GetJSDefinitionFileName(string JavaScriptDefinitionFilesDir, string engineVersion)
        {
            return System.IO.Path.Combine(JavaScriptDefinitionFilesDir, String.Format("JsDefinitions{0}.xjs", engineVersion));
        }

        /// <summary>
        /// The whole XML node is walked twice. During the second walk, a member or return type can
        /// name a class declared later in the same XML, because the first walk has already declared
        /// every class builder.
        /// </summary>
        public void ApplyDefinitions(XmlNode CognexPrototypesNode, JSTypeOrigin TypeOrigin)
        {
            Dictionary<string, ClassBuilderInfo> ClassBuilders = new Dictionary<string, ClassBuilderInfo>();
            
            foreach (XmlNode entry in CognexPrototypesNode.ChildNodes)
            {
                if (entry != null)
                {
                    ApplyDefinition1stPass(entry, ref ClassBuilders);
                }
            }

            // Sends class, function and member nodes to their handlers. It also ignores comment
            // and text nodes.
            foreach (XmlNode entry in CognexPrototypesNode.ChildNodes)
            {
                if (entry != null)
                {
                    ApplyDefinition(entry, ClassBuilders, TypeOrigin);
                }
            }

            // Types are finalized only after every class is complete, because a field or parameter
            // of one class may use another class's builder as its type. The class-name entry goes
            // into CognexTypes only here, so lookups by class name made while the classes are
            // being completed find nothing from this call.
            foreach (var classbuilder in ClassBuilders)
            {
                string className = classbuilder.Key;
                Type sizerType = classbuilder.Value.ClassTypeBuilder.CreateType();
                // Register
                StoreCognexTypeInfo(className, new MemberInfo(className, sizerType, false, classbuilder.Value.ClassSummary));
            }
        }

        /// <summary>
        /// Returns null when no entry exists. Callers have to pass the exact key form, either
        /// "Class.Function" or a bare global name.
        /// </summary>
        public FunctionInfo GetFunctionInfo(string functionName)
        {
            FunctionInfo result;
            if (CognexFunctions.TryGetValue(functionName, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// A null or empty className stores the function under its bare name. A duplicate key makes
        /// Add throw, and the catch drops that throw, so the first definition stays in place.
        /// </summary>
        void StoreFunctionInfo(string className, FunctionInfo functionInfo)
        {
            try
            {
                string functionKey = String.IsNullOrEmpty(className) ? functionInfo.FunctionName :
                    String.Format("{0}.{1}", className, functionInfo.FunctionName);
                CognexFunctions.Add(functionKey, functionInfo);
            }
            catch
            {
            }
        }

        MemberInfo GetGlobalVarInfo(string globalVarName)
        {
            MemberInfo result;
            if (CognexGlobalVars.TryGetValue(globalVarName, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// A repeated global name is dropped silently, so the first definition wins.
        /// </summary>
        void StoreGlobalVarInfo(MemberInfo globalVarInfo)
        {
            try
            {
                CognexGlobalVars.Add(globalVarInfo.MemberName, globalVarInfo);
            }
            catch
            {
            }
        }

        MemberInfo GetCognexTypeInfo(string typeName)
        {
            MemberInfo result;
            if (CognexTypes.TryGetValue(typeName, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Shared by class-name entries and "Class.Field" entries. A field key that collides with
        /// an existing key keeps the first entry.
        /// </summary>
        void StoreCognexTypeInfo(string typeName, MemberInfo memberInfo)
        {
            try
            {
                CognexTypes.Add(typeName, memberInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when the name is unknown. That lets GetDescription
        /// pass the result straight back.
        /// </summary>
        string GetCognexTypeSummary(string typeName)
        {
            var memberInfo = GetCognexTypeInfo(typeName);
            if (memberInfo != null)
            {
                return memberInfo.MemberSummary;
            }
            return "";
        }
        MemberInfo GetCognexMethodParamInfo(string methodParamName)
        {
            MemberInfo result;
            if (MethodParamInfo.TryGetValue(methodParamName, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// The key must be built exactly like the one in GetCognexMethodParamSummary, or the
        /// summary lookups will miss.
        /// </summary>
        void StoreCognexMethodParamInfo(string className, string functionName, MemberInfo paramInfo)
        {
            try
            {
                string fnParamKey = String.Format("{0}.{1}({2})", className, functionName, paramInfo.MemberName);
                MethodParamInfo.Add(fnParamKey, paramInfo);
            }
            catch
            {
            }
        }

        string GetCognexMethodParamSummary(string className, string functionName, string paramName)
        {
            // Builds the full key here, so GetCognexMethodParamInfo only has to do a direct
            // dictionary lookup.
            string fnParamKey = String.Format("{0}.{1}({2})", className, functionName, paramName);
            var paramInfo = GetCognexMethodParamInfo(fnParamKey);
            if (paramInfo != null)
            {
                return paramInfo.MemberSummary;
            }
            return "";
        }

        /// <summary>
        /// Only class nodes matter in the first pass. Functions and globals need every class
        /// declared before their types can be resolved.
        /// </summary>
        void ApplyDefinition1stPass(XmlNode PrototypeNode, ref Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            switch (PrototypeNode.Name)
            {
                case "class":
                    ApplyClassDefinition1stPass(PrototypeNode, ref ClassBuilders);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A global function is stored with a null class name, so its key is the bare function
        /// name.
        /// </summary>
        void ApplyDefinition(XmlNode PrototypeNode, Dictionary<string, ClassBuilderInfo> ClassBuilders, JSTypeOrigin TypeOrigin)
        {
            switch (PrototypeNode.Name)
            {
                case "class":
                    ApplyClassDefinition(PrototypeNode, ClassBuilders, TypeOrigin);
                    break;
                case "function":
                    ApplyFunctionDefinition(null, PrototypeNode, ClassBuilders, TypeOrigin);
                    break;
                case "member":
                    ApplyGlobalVarDefinition(PrototypeNode, ClassBuilders);
                    break;
                case "#comment": // Ignore
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Names registered with the base repository are checked before classes from the
        /// definitions. A definition class that shares a name with a registered type therefore
        /// resolves to the registered one. It returns a TypeBuilder for a declared but unfinished
        /// class, and that still passes the later cast to Type.
        /// </summary>
        object SearchCognexType(string typeName, Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            // Search Standard .NET Types
            object genType = Types[typeName];
            if (genType != null)
            {
                return genType;
            }

            // Search Cognex Types
            ClassBuilderInfo cognexBuilderInfo;
            if (ClassBuilders.TryGetValue(typeName, out cognexBuilderInfo))
            {
                if (cognexBuilderInfo != null)
                    return cognexBuilderInfo.ClassTypeBuilder;
            }
            return null;
        }

        /// <summary>
        /// A duplicate class name within one call makes ClassBuilders.Add throw, and that surfaces
        /// here as "Could not create class type".
        /// </summary>
        void ApplyClassDefinition1stPass(string className, string classSummary, ref Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            try
            {
                CreateClassType1stPass(className, classSummary, ref ClassBuilders);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Could not create class type '{0}': {1}", className, e.Message));
            }
        }

        /// <summary>
        /// Completes the class first and then registers the same builder. If either step fails, the
        /// exception is rethrown with the class name added.
        /// </summary>
        void ApplyClassDefinition(string ClassName, string ClassSummary,
                    Dictionary<string, ClassBuilderInfo> ClassBuilders,
                    List<MemberInfo> Members, List<FunctionInfo> Methods)
        {
            Type sizerType = null;
            try
            {
                sizerType = CompleteClassDefinition(ClassName, ClassSummary, ClassBuilders, Members, Methods);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Could not create class type '{0}': {1}", ClassName, e.Message));
            }

            try
            {
                // The builder is registered before CreateType runs. This makes the class name
                // resolvable through the base Types lookup for the definitions processed after it.
                RegisterType(ClassName, sizerType, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Could not register class type '{0}': {1}", ClassName, e.Message));
            }
        }

        void ApplyGlobalVarDefinition(XmlNode MemberNode, Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            // Reads the name attribute directly, so the node must carry name, type and summary
            // attributes.
            string LocationInfo = String.Format("global member {0}", MemberNode.Attributes["name"].InnerText);
            var globalVarInfo = ParseMemberNode(MemberNode, LocationInfo, ClassBuilders);
            if (globalVarInfo != null)
            {
                StoreGlobalVarInfo(globalVarInfo);
            }
        }

        void ApplyClassDefinition1stPass(XmlNode ClassNode, ref Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            string ClassName = ClassNode.Attributes["name"].InnerText;
            string ClassSummary = ClassNode.Attributes["summary"].InnerText;
            ApplyClassDefinition1stPass(ClassName, ClassSummary, ref ClassBuilders);
        }

        /// <summary>
        /// Members become public fields and functions become constructors or methods. A class node
        /// without a members or functions child simply contributes no fields or methods.
        /// </summary>
        void ApplyClassDefinition(XmlNode ClassNode, Dictionary<string, ClassBuilderInfo> ClassBuilders, JSTypeOrigin TypeOrigin)
        {
            string ClassName = ClassNode.Attributes["name"].InnerText;
            string ClassSummary = ClassNode.Attributes["summary"].InnerText;
            string LocationInfo = String.Format("class {0}", ClassName);

            if (string.IsNullOrEmpty(ClassName))
            {
                throw new Exception(String.Format("Error: class name is empty in definitions.xml"));
            }

            List<MemberInfo> Members = ParseMembersNode(ClassNode.SelectSingleNode("members"), LocationInfo, ClassBuilders);

            List<FunctionInfo> Methods = ParseFunctionsNode(ClassNode.SelectSingleNode("functions"), LocationInfo, ClassBuilders, TypeOrigin);

            ApplyClassDefinition(ClassName, ClassSummary, ClassBuilders, Members, Methods);
        }

        /// <summary>
        /// Returns a record whose type is the element type, with IsArray marking array
        /// declarations. An unknown type name throws instead of returning null.
        /// </summary>
        MemberInfo ParseMemberNode(XmlNode MemberNode, string LocationInfo, Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            string name = MemberNode.Attributes["name"].InnerText;
            string type = MemberNode.Attributes["type"].InnerText;
            string summary = MemberNode.Attributes["summary"].InnerText;
            bool IsTypeAnArray = false;

            // For example, "String[]" becomes type "String" with IsArray set to true.
            if (type.EndsWith("[]"))
            {
                IsTypeAnArray = true;
                type = type.Substring(0, type.Length - 2);
            }

            // Make sure that member name is not empty
            if (string.IsNullOrEmpty(name))
            {
                throw new Exception(String.Format("Error: member name is empty in definitions.xml ({0})", LocationInfo));
            }


            object MemberType = SearchCognexType(type, ClassBuilders);
            Type sysType = MemberType as Type;
            if (sysType == null)
            {
                throw new Exception(String.Format("Error: type '{0}' in definitions.xml is unkown during parsing '{1}'.", type, LocationInfo));
            }

            return new MemberInfo(name, sysType, IsTypeAnArray, summary);
        }

        /// <summary>
        /// A missing members node gives an empty list, not null. Callers can loop over the result
        /// without a check.
        /// </summary>
        List<MemberInfo> ParseMembersNode(XmlNode MembersNode, string LocationInfo, Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            if (MembersNode == null)
            {
                return members;
            }
            foreach (XmlNode memberNode in MembersNode.SelectNodes("member"))
            {
                string member_LocationInfo = String.Format("{0}, member {1}", LocationInfo, memberNode.Attributes["name"].InnerText);
                var MemberInfo = ParseMemberNode(memberNode, member_LocationInfo, ClassBuilders);
                members.Add(MemberInfo);
            }
            return members;
        }

        FunctionInfo ParseFunctionNode(XmlNode FunctionNode, string LocationInfo, Dictionary<string, ClassBuilderInfo> ClassBuilders, JSTypeOrigin TypeOrigin)
        {
            string functionName = FunctionNode.Attributes["name"].InnerText;
            string functionSummary = FunctionNode.Attributes["summary"].InnerText;

            if (string.IsNullOrEmpty(functionName))
            {
                throw new Exception(String.Format("Error: function name is empty in definitions.xml"));
            }

            // Child member nodes of a function are its parameters, in declaration order. That
            // order is what GetExpressionType later matches by position.
            List<MemberInfo> members = ParseMembersNode(FunctionNode.SelectSingleNode("members"), LocationInfo, ClassBuilders);

            Type returnValueType = null;
            // With no returns node, an empty type or "void", the return type stays null.
            // DefineMethod then receives null as the return type.
            XmlNode returnNode = FunctionNode.SelectSingleNode("returns");
            if (returnNode != null)
            {
                string type = returnNode.Attributes["type"].InnerText;
                if (!string.IsNullOrEmpty(type))
                {
                    if (type != "void") // Must check, as 'void' is a valid type and 
                    {                  //   all other types produce an error, if not registered
                        object MemberType = SearchCognexType(type, ClassBuilders);
                        returnValueType = MemberType as Type;
                        if (returnValueType == null)
                        {
                            throw new Exception(String.Format("Error: return type '{0}' in definitions.xml is unkown during parsing '{1}'.", type, LocationInfo));
                        }
                    }
                }
            }

            return new FunctionInfo(functionName, functionSummary, members, returnValueType, TypeOrigin);
        }

        List<FunctionInfo> ParseFunctionsNode(XmlNode FunctionsNode, string LocationInfo, Dictionary<string, ClassBuilderInfo> ClassBuilders, JSTypeOrigin TypeOrigin)
        {
            List<FunctionInfo> methods = new List<FunctionInfo>();
            if (FunctionsNode == null)
            {
                return methods;
            }
            foreach (XmlNode methodNode in FunctionsNode.SelectNodes("function"))
            {
                string function_LocationInfo = String.Format("{0}, function {1}", LocationInfo, methodNode.Attributes["name"].InnerText);
                var FunctionInfo = ParseFunctionNode(methodNode, function_LocationInfo, ClassBuilders, TypeOrigin);
                methods.Add(FunctionInfo);
            }
            return methods;
        }

        /// <summary>
        /// A null className leaves the location text as "function .name" and stores the function
        /// under its bare name.
        /// </summary>
        void ApplyFunctionDefinition(string className, XmlNode FunctionNode, Dictionary<string, ClassBuilderInfo> ClassBuilders, JSTypeOrigin TypeOrigin)
        {
            string LocationInfo = String.Format("function {0}.{1}", className, FunctionNode.Attributes["name"].InnerText);
            var functionInfo = ParseFunctionNode(FunctionNode, LocationInfo, ClassBuilders, TypeOrigin);
            StoreFunctionInfo(className, functionInfo);
        }

        /// <summary>
        /// Declares an empty public type in the shared module and remembers it for the second pass.
        /// GetModuleBuilder returns null until InitRepository has run.
        /// </summary>
        void CreateClassType1stPass(string className, string classSummary,
                    ref Dictionary<string, ClassBuilderInfo> ClassBuilders)
        {
            TypeBuilder classTypeBuilder;
            classTypeBuilder = GetModuleBuilder().DefineType(className, TypeAttributes.Public);

            ClassBuilders.Add(className, new ClassBuilderInfo(className, classSummary, classTypeBuilder));
        }
        
        /// <summary>
        /// Adds constructors, methods and fields to a builder created in the first pass. It also
        /// records each function, parameter and field in the lookup maps, keyed by this class name.
        /// </summary>
        TypeBuilder CompleteClassDefinition(string className, string classSummary,
                    Dictionary<string, ClassBuilderInfo> ClassBuilders,
                    List<MemberInfo> members, List<FunctionInfo> methods)
        {
            ClassBuilderInfo classBuilderInfo;
            if (!ClassBuilders.TryGetValue(className, out classBuilderInfo) ||
                classBuilderInfo == null)
            {
                throw new Exception(String.Format("Internal error: could not locate class definition '{0}'", className));
            }

            // Create types and classes
            TypeBuilder classTypeBuilder = classBuilderInfo.ClassTypeBuilder;

            // Add methods
            if (methods != null && methods.Count > 0)
            {
                foreach (FunctionInfo functionInfo in methods)
                {
                    // Stored as "Class.Function", which is the key GetDescription builds from a
                    // reflected method or constructor.
                    StoreFunctionInfo(className, functionInfo);
                    var paramArray = new List<Type>();
                    foreach (var member in functionInfo.Parameters)
                    {
                        // An array parameter contributes its element type here, because the "[]"
                        // suffix was already stripped during parsing.
                        paramArray.Add(member.MemberType);
                    }

                    Type[] paramTypes = (paramArray.Count > 0) ? paramArray.ToArray() : Type.EmptyTypes;
                    // A function whose name equals the class name becomes a constructor. For
                    // example, "Reader" inside class Reader is stored under the key
                    // "Reader.Reader".
                    if (functionInfo.FunctionName.CompareTo(className) == 0)
                    {
                        // Constructor
                        ConstructorBuilder constructor = classTypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Any, paramTypes);
                        for (int i = 0; i < functionInfo.Parameters.Count; i++)
                        {
                            // Parameter positions start at 1, because position 0 in
                            // DefineParameter refers to the return value.
                            constructor.DefineParameter(i + 1, ParameterAttributes.None, functionInfo.Parameters[i].MemberName);
                            StoreCognexMethodParamInfo(className, functionInfo.FunctionName, functionInfo.Parameters[i]);
                        }
                        ILGenerator il = constructor.GetILGenerator();
                        // Each body is a single return instruction. The emitted members exist only
                        // so reflection can list their names, parameters and types for completion.
                        il.Emit(System.Reflection.Emit.OpCodes.Ret);
                    }
                    else
                    {
                        // Member method
                        MethodBuilder method = classTypeBuilder.DefineMethod(functionInfo.FunctionName, MethodAttributes.Public, functionInfo.ReturnValueType, paramTypes);
                        for (int i = 0; i < functionInfo.Parameters.Count; i++)
                        {
                            method.DefineParameter(i + 1, ParameterAttributes.None, functionInfo.Parameters[i].MemberName);
                            StoreCognexMethodParamInfo(className, functionInfo.FunctionName, functionInfo.Parameters[i]);
                        }
                        ILGenerator il = method.GetILGenerator();
                        il.Emit(System.Reflection.Emit.OpCodes.Ret);
                    }
                }
            }

            foreach (MemberInfo member in members)
            {
                Type valType = member.MemberType;
                if (member.IsArray)
                {
                    // The "Array" type is found only if an earlier ApplyDefinitions call stored
                    // it, because class-name entries are added at the end of a call. Otherwise the
                    // field keeps its element type.
                    MemberInfo typeMember = GetCognexTypeInfo(JsArrayTypeName);
                    if (typeMember != null)
                    {
                        valType = typeMember.MemberType;
                    }
                }
                classTypeBuilder.DefineField(member.MemberName, valType, FieldAttributes.Public);

                // For example, field "text" of class "Result" is stored as "Result.text".
                // GetDescription rebuilds that same key from a FieldInfo.
                string field_MemberInfoKey = String.Format("{0}.{1}", className, member.MemberName);
                StoreCognexTypeInfo(field_MemberInfoKey, member);
            }

            return classTypeBuilder;
        }

        /// <summary>
        /// The root node's global members are never reported as skippable, so AddUnitMember can
        /// list them, and type names are always allowed.
        /// </summary>
        protected override bool SkipGlobalMembers(ISyntaxNode node, CodeCompletionScope scope, ref bool allowTypes)
        {
            bool result = base.SkipGlobalMembers(node, scope, ref allowTypes) && (node != SyntaxTree.Root); // Add global root members in AddUnitMember()
            allowTypes = true;
            return result;
        }

        /// <summary>
        /// Only the "Summary" and "Param" requests return text. Every other request name returns an
        /// empty string.
        /// </summary>
        public override string GetDescription(IListMembers members, ISyntaxNode node, object member, string name, bool fullDescription)
        {
            switch (name)
            {
                case "Summary":
                    {
                        var fieldInfo = member as FieldInfo;
                        // Cognex Type Summary
                        if (fieldInfo != null && fieldInfo.ReflectedType != null)
                        {
                            // Field summaries come from the "Class.Field" entries that
                            // CompleteClassDefinition stored.
                            string typeName = String.Format("{0}.{1}", fieldInfo.ReflectedType.Name, fieldInfo.Name);
                            return GetCognexTypeSummary(typeName);
                        }
                    }
                    // A member that is not a field falls through to the method, constructor and
                    // type lookups below.
                    break;
                case "Param":
                    {
                        var paramInfo = member as ParameterInfo;
                        if (paramInfo != null)
                        {
                            // Looks up "Class.Member(Param)", using the reflected member's name as
                            // the function name.
                            string paramSummary = GetCognexMethodParamSummary(paramInfo.Member.ReflectedType.Name, paramInfo.Member.Name, paramInfo.Name);
                            return paramSummary;
                        }
                    }
                    return "";

                default:
                    return "";
            }

            var methodInfo = member as MethodInfo;
            var constructorInfo = member as ConstructorInfo;
            string functionKey = null;
            if (methodInfo != null && methodInfo.ReflectedType != null)
            {
                functionKey = String.Format("{0}.{1}", methodInfo.ReflectedType.Name, methodInfo.Name);
            }
            else if (constructorInfo != null && constructorInfo.ReflectedType != null)
            {
                // Constructors were stored with the class name as the function name, so the key
                // repeats the class name, for example "Reader.Reader".
                functionKey = String.Format("{0}.{1}", constructorInfo.ReflectedType.Name, constructorInfo.ReflectedType.Name);
            }
            if (!string.IsNullOrEmpty(functionKey))
            {
                var functionInfo = GetFunctionInfo(functionKey);
                if (functionInfo != null)
                {
                    return functionInfo.FunctionSummary;
                }
            }

            // Written out in full because the nested MemberInfo class hides the reflection type. A
            // reflected type passed in here finds its class summary by its plain name.
            var memberInfo = member as System.Reflection.MemberInfo;
            if (memberInfo != null)
            {
                // Cognex Type Summary
                var cognexMemberType = GetCognexTypeInfo(memberInfo.Name);
                if (cognexMemberType != null)
                {
                    return cognexMemberType.MemberSummary;
                }
            }
            return "";
        }

        /// <summary>
        /// Every member gets the same priority, so this repository applies no ranking of its own.
        /// </summary>
        public override int GetPriority(object member)
        {
            return 1;
        }

        /// <summary>
        /// Searches upward from the node's parent for the nearest enclosing function declaration.
        /// It returns that node, its name and its parameter names; the parameter types are left
        /// null. If no function encloses the node, it returns null with an Unknown type and a null
        /// parameter list.
        /// </summary>
        protected ISyntaxNode SearchParentScope(ISyntaxNode node, out NetNodeType parentNodeType, out string parentNodeName, out List<MemberInfo> members)
        {
            while (node != null)
            {
                node = node.Parent;
                if (node != null)
                {
                    switch (node.NodeType)
                    {
                        case (int)NetNodeType.FunctionDecl:
                            parentNodeName = node.Name;
                            parentNodeType = NetNodeType.FunctionDecl;

                            members = new List<MemberInfo>();
                            foreach (var childNode in node.ChildList)
                            {
                                if (childNode.NodeType == (int)NetNodeType.FormalParameterList &&
                                    childNode.ChildCount > 0)
                                {
                                    foreach (var opNode in childNode.ChildList)
                                    {
                                        // Only the names from the first non-empty formal parameter
                                        // list are collected. The types are filled in later from
                                        // the definitions.
                                        members.Add(new MemberInfo(opNode.Name, null, false, ""));
                                    }
                                    break;
                                }
                            }

                            return node;
                    }
                }
            }

            parentNodeName = "";
            parentNodeType = NetNodeType.Unknown;
            members = null;
            return node;
        }

        /// <summary>
        /// Resolves an identifier's type in three steps: a parameter of the enclosing function,
        /// then a global variable, then a CognexTypes entry under the bare name. The first one
        /// found is used.
        /// </summary>
        protected override object GetExpressionType(ISyntaxNode node, ISyntaxNode refNode, Point position, string name,
                                           out CodeCompletionScope scope, out object arrayType, out object genericType, out int pointerType)
        {
            NetNodeType parentScopeType;
            string parentScopeName;
            List<MemberInfo> members;
            var scope_node = SearchParentScope(node, out parentScopeType, out parentScopeName, out members);

            MemberInfo functionParamResult = null;
            switch (parentScopeType)
            {
                case NetNodeType.FunctionDecl:
                    // The function is looked up by its bare name, so this matches only functions
                    // stored under an unqualified key.
                    var functionInfo = GetFunctionInfo(parentScopeName);
                    if (functionInfo != null &&
                        members.Count > 0 &&
                        members.Count == functionInfo.Parameters.Count)
                    {
                        for (int i = 0; i < members.Count; i++)
                        {
                            if (name == members[i].MemberName)
                            {
                                // smart code completion insight caller is a parameter in the function
                                functionParamResult = functionInfo.Parameters[i];
                                break;
                            }
                        }
                    }
                    break;
            }
            
            if (functionParamResult == null)
            {
                var globalVarInfo = GetGlobalVarInfo(name);
                if (globalVarInfo != null)
                {
                    // smart code completion insight caller is global variable
                    functionParamResult = globalVarInfo;
                }
            }

            if (functionParamResult == null)
            {
                var memberInfo = GetCognexTypeInfo(name);
                if (memberInfo != null)
                {
                    functionParamResult = memberInfo;
                }
            }

            if (functionParamResult != null)
            {
                scope = CodeCompletionScope.Instance;
                genericType = null;
                pointerType = 0;

                // For an array, the registered Array type is returned as the expression type and
                // the element type goes out through arrayType.
                if (functionParamResult.IsArray)
                {
                    arrayType = functionParamResult.MemberType;
                    return GetRegisteredType(JsArrayTypeName);
                }
                else
                {
                    arrayType = null;
                    return functionParamResult.MemberType;
                }
            }

            scope = CodeCompletionScope.Unknown;
            arrayType = null;
            genericType = null;
            pointerType = 0;
            return null;
        }

        /// <summary>
        /// Whenever the base resolves a type, the scope is replaced by the combined array-element,
        /// static and left-side flags.
        /// </summary>
        protected override object GetBlockNodeType(ISyntaxNode node, ref Point position, bool checkBlock, bool updatePos, out CodeCompletionScope scope)
        {
            var result = base.GetBlockNodeType(node, ref position, checkBlock, updatePos, out scope);
            if (result != null)
            {
                scope = (CodeCompletionScope)((int)CodeCompletionScope.ArrayElement | (int)CodeCompletionScope.Static | (int)CodeCompletionScope.LeftSide);
            }
            return result;
        }

        /// <summary>
        /// Returns the given tree's root for the repository's root node. SkipGlobalMembers then
        /// sees that root and keeps its global members.
        /// </summary>
        protected override ISyntaxNode GetDeclaration(ISyntaxTree tree, ISyntaxNode node)
        {
            if (node == SyntaxTree.Root)
            {
                return tree.Root; //Root is needed for SkipGlobalMembers, in order not to skip global members
            }
            return base.GetDeclaration(tree, node);
        }

        protected override void AddUnitMember(IListMembers members, ISyntaxNode node, string filter, CodeCompletionScope scope)
        {
            base.AddUnitMember(members, node, filter, scope);
            if ((node.Options & NodeOptions.Member) != 0)
            {
                FillMember(members, node, filter, scope);
            }
            // A variable statement can declare several variables. Recursing into its children adds
            // each declared variable as its own member.
            if (node.NodeType == (int)NetNodeType.VariableStatement &&
                node.HasChildren)
            {
                foreach (var childNode in node.ChildList)
                {
                    AddUnitMember(members, childNode, filter, scope);
                }
            }
        }

        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        public override object GetMemberType(ISyntaxNode node, Point position, object member, string name, out CodeCompletionScope scope)
        {
            return base.GetMemberType(node, position, member, name, out scope);
        }

        ModuleBuilder GetModuleBuilder()
        {
            return moduleBuilder;
        }

        /// <summary>
        /// Must run before ApplyDefinitions. Calling it again replaces the builders, and types
        /// created earlier stay in the earlier assembly.
        /// </summary>
        public void InitRepository()
        {
            AssemblyName assemblyName = new AssemblyName();
            assemblyName.Name = "tmpAssembly";
            // Run access keeps the assembly in memory only, and it is never saved to disk.
            assemblyBuilder = Thread.GetDomain().DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            moduleBuilder = assemblyBuilder.DefineDynamicModule("tmpModule");
        }

        /// <summary>
        /// Describes one function. Parameters keep declaration order, and ReturnValueType is null
        /// when the function returns void.
        /// </summary>
        public class FunctionInfo
        {
            public string FunctionName;
            public string FunctionSummary;
            public List<MemberInfo> Parameters;
            public Type ReturnValueType;
            public JSTypeOrigin Origin;

            public FunctionInfo()
            {
            }

            public FunctionInfo(string functionName,
                                string functionSummary,
                                List<MemberInfo> parameters,
                                Type returnValueType,
                                JSTypeOrigin origin)
            {
                FunctionName = functionName;
                FunctionSummary = functionSummary;
                Parameters = parameters;
                ReturnValueType = returnValueType;
                Origin = origin;
            }
        }

        /// <summary>
        /// One name with its type and summary, used for fields, parameters, globals and types. For
        /// arrays MemberType is the element type, with IsArray set.
        /// </summary>
        public class MemberInfo
        {
            public string MemberName;
            public Type MemberType;
            public bool IsArray;
            public string MemberSummary;
            public MemberInfo(string memberName,
                              Type memberType,
                              bool isArray,
                              string memberSummary)
            {
                MemberName = memberName;
                MemberType = memberType;
                IsArray = isArray;
                MemberSummary = memberSummary;
            }
        }

        /// <summary>
        /// Carries one class's builder from the declaration pass to the completion pass and then on
        /// to CreateType.
        /// </summary>
        protected class ClassBuilderInfo
        {
            public string ClassName;
            public string ClassSummary;
            public TypeBuilder ClassTypeBuilder;
            public ClassBuilderInfo(string className, string classSummary, TypeBuilder classTypeBuilder)
            {
                ClassName = className;
                ClassSummary = classSummary;
                ClassTypeBuilder = classTypeBuilder;
            }
        }

        /// <summary>
        /// Stored on every FunctionInfo, as passed to ApplyDefinitions.
        /// </summary>
        public enum JSTypeOrigin
        {
            Unkown,
            JSEngine, // Javascript Engine
            Cognex // Cognex specific
        }
    }
}
