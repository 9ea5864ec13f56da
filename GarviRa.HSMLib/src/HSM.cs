/*
 * Turns a list of transitions and a start state into the source of one state-machine class. Build
 * collects the distinct states, the leaf states and the methods from the transitions. It then
 * either assembles a CodeDom namespace whose member bodies are raw snippet lines (C# or Visual
 * Basic), or, in UI mode, writes three Silverlight files as plain text. The fields transitions,
 * states, leaves, methods, syntax, indent and lines are filled by Build and WriteUI and read by
 * WriteMethod, WriteTransition, Enter and Add, so those helpers only work inside a Build call.
 * Each generated method branches on _s over the leaves, and entering a target sets _s and,
 * optionally, the label and the Can flags.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GarviRa.HSMLib
{
    /// <summary>
    /// Writes a state machine, given as a list of transitions and a start state, as the source of
    /// one class. Its field _s holds the current leaf state, and each method is a chain of one
    /// branch per leaf state that has a transition on it.
    /// </summary>
    public class HSM
    {
        /// <summary>
        /// "vb" gives Visual Basic, anything else C#.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// When set, the class gets a StateLabel property, and each entry into a state, including
        /// the one in the constructor, assigns the state's label to it.
        /// </summary>
        public bool IsShowStateName { get; set; }
        /// <summary>
        /// When set, the class gets one Can_Method{k} bool property per method, and each entry sets
        /// every flag to whether that method has a transition leaving the new state, its own or a
        /// parent's.
        /// </summary>
        public bool IsCan { get; set; }
        /// <summary>
        /// Writes a Silverlight class with events, commands and a UserControl over it.
        /// </summary>
        public bool IsUI { get; set; }

        /// <summary>
        /// The statement forms of one language.
        /// </summary>
        class Syntax
        {
            /// <summary>
            /// Forms containing {0} go through string.Format, so their literal braces are doubled;
            /// the other forms are added as they stand. End closes the branch chain.
            /// </summary>
            public string First, Next, End, Declare, Take, Try, And, Close, Return, Assign, True, False;

            /// <summary>
            /// Returns a shallow copy in which only the three branch forms are replaced, so the
            /// static instance it is called on stays unchanged and shares all its other forms with
            /// the copy.
            /// </summary>
            public Syntax Branches(string first, string next, string end)
            {
                Syntax syntax = (Syntax)MemberwiseClone();
                syntax.First = first;
                syntax.Next = next;
                syntax.End = end;
                return syntax;
            }
        }

        static readonly Syntax CSharp = new Syntax { First = "if (_s=={0}) {{", Next = "}} else\nif (_s=={0}) {{", End = "} else\nreturn;", Declare = "bool _trans = false;", Take = "_trans = true;", Try = "if (!_trans{0}) {{", And = " && ({0})", Close = "}", Return = "return;", Assign = "{0} = {1};", True = "true", False = "false" };
        /// <summary>
        /// Differs from CSharp only in spacing and in closing the chain with a bare brace, so a UI
        /// method has no trailing else and simply ends when no branch matches.
        /// </summary>
        static readonly Syntax UI = CSharp.Branches("if (_s == {0}) {{ ", "}}\nelse\nif (_s == {0}) {{ ", "}");
        /// <summary>
        /// AndAlso short-circuits like &amp;&amp; in the C# form, so a condition is only evaluated
        /// while no earlier transition was taken.
        /// </summary>
        static readonly Syntax VB = new Syntax { First = "If _s = {0} Then", Next = "ElseIf _s = {0} Then", End = "Else\n  Return\nEnd If", Declare = "Dim _trans As Boolean = False", Take = "_trans = True", Try = "If Not _trans{0} Then", And = " AndAlso ({0})", Close = "End If", Return = "Return", Assign = "{0} = {1}", True = "True", False = "False" };

        List<Transition> transitions;
        List<State> states;
        /// <summary>
        /// The states that are no other state's Parent; a leaf's index in this list is the value _s
        /// holds while the machine is in it.
        /// </summary>
        List<State> leaves;
        List<Method> methods;
        Syntax syntax;
        /// <summary>
        /// One indentation level: two spaces for CodeDom output, a tab in UI mode. It is also given
        /// to CodeGeneratorOptions, so the snippet lines line up with the lines CodeDom writes
        /// itself.
        /// </summary>
        string indent;
        /// <summary>
        /// The output lines of the member body being written; it is replaced by a new list before
        /// each body, so the helpers append only to the current one.
        /// </summary>
        List<string> lines;

        public void Build(string ns, string name, List<Transition> transitions, State start, string path)
        {
            // Wraps the names in a new namespace and an empty type declaration, which therefore
            // has no type parameters.
            Build(new CodeNamespace(ns), new CodeTypeDeclaration(name), transitions, start, path);
        }

        public void Build(CodeNamespace ns, CodeTypeDeclaration type, List<Transition> transitions, State start, string path)
        {
            // States and methods are numbered in order of first appearance; only the leaf states
            // get an _s value, their place among the leaves.
            this.transitions = transitions;
            // From and To of every transition in order of first appearance, without the null To of
            // internal transitions. State does not override Equals, so Distinct and IndexOf
            // compare references. A parent that appears in no transition is not in this list.
            states = transitions.SelectMany(t => new[] { t.From, t.To }).Where(s => s != null).Distinct().ToList();
            // For example, with transitions A→B, B→C, C→A and D→E, where A and B have parent D,
            // the states are A, B, C, D, E and the leaves are A, B, C, E, with _s values 0 to 3.
            leaves = states.Where(s => !states.Any(c => c.Parent == s)).ToList();
            // The index k of a method in this list names its Can_Method{k} flag and, in UI mode,
            // its Method{k}_Command.
            methods = transitions.Select(t => t.Method).Distinct().ToList();

            // Backslashes become the platform separator, so a Windows-style path also works
            // elsewhere. CreateDirectory creates any missing parents and does nothing if the
            // directory exists.
            string dir = path.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(dir);
            // UI mode ignores Language and bypasses CodeDom for the machine class; all three files
            // are C# or XAML.
            if (IsUI)
            {
                // WriteUI sets syntax, indent and lines itself. WriteUserControl is static, and
                // WriteXaml reads only methods.
                File.WriteAllText(Path.Combine(dir, type.Name + ".cs"), WriteUI(ns.Name, type.Name, start));
                File.WriteAllText(Path.Combine(dir, type.Name + "UserControl.xaml.cs"), WriteUserControl(ns.Name, type.Name));
                File.WriteAllText(Path.Combine(dir, type.Name + "UserControl.xaml"), WriteXaml(ns.Name, type.Name));
                return;
            }
            // Exact, case-sensitive comparison: "VB" or a null Language gives C#.
            bool vb = Language == "vb";
            syntax = vb ? VB : CSharp;
            indent = "  ";
            CodeDomProvider provider = CodeDomProvider.CreateProvider(vb ? "VisualBasic" : "CSharp");

            Region(type, "factory");
            type.Comments.Add(new CodeCommentStatement("auto generated type"));
            CodeConstructor ctor = new CodeConstructor { Attributes = MemberAttributes.Public };
            Region(ctor, "instance");
            // CodeDom writes snippet statements from the first column: each line carries its own
            // indentation, three levels for a member's body.
            lines = new List<string>();
            // The constructor enters the start state with raise false; outside UI mode raise has
            // no effect anyway.
            Enter(start, 3, false);
            // Every line becomes its own snippet statement, written verbatim with the indentation
            // Add gave it.
            ctor.Statements.AddRange(lines.Select(l => new CodeSnippetStatement(l)).ToArray());
            type.Members.Add(ctor);
            if (IsShowStateName)
                Property(type, typeof(string), "StateLabel");
            if (IsCan)
                for (int k = 0; k < methods.Count; k++)
                    Property(type, typeof(bool), "Can_Method" + k);
            foreach (Method m in methods)
            {
                // Public without Final, so CodeDom writes the method as virtual, as in "public
                // virtual void K()".
                CodeMemberMethod method = new CodeMemberMethod { Name = m.Name, Attributes = MemberAttributes.Public };
                // Parameter types pass through unchanged; they may name type parameters of the
                // given declaration.
                method.Parameters.AddRange(m.Parameters);
                Region(method, "method " + m.Name);
                lines = new List<string>();
                WriteMethod(m, 3);
                method.Statements.AddRange(lines.Select(l => new CodeSnippetStatement(l)).ToArray());
                type.Members.Add(method);
            }
            // _s is declared last with CodeMemberField's default attributes, which make it a
            // private field.
            CodeMemberField s = new CodeMemberField(typeof(int), "_s");
            s.Comments.Add(new CodeCommentStatement("private data"));
            type.Members.Add(s);
            ns.Types.Add(type);

            StringWriter writer = new StringWriter();
            // BlankLinesBetweenMembers false keeps the output compact; the tests match member
            // boundaries without blank lines.
            provider.GenerateCodeFromNamespace(ns, writer, new CodeGeneratorOptions { BlankLinesBetweenMembers = false, IndentString = indent });
            File.WriteAllText(Path.Combine(dir, type.Name + (vb ? ".vb" : ".cs")), writer.ToString());
        }

        static void Region(CodeTypeMember member, string text)
        {
            // The start directive carries the text and the end directive an empty one, so each
            // region wraps exactly this member.
            member.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, text));
            member.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, ""));
        }

        static void Property(CodeTypeDeclaration type, Type propertyType, string name)
        {
            // The backing field is "_" plus the property name, with CodeMemberField's default
            // private attributes. The property is public without Final, so it is written virtual.
            CodeVariableReferenceExpression field = new CodeVariableReferenceExpression("_" + name);
            type.Members.Add(new CodeMemberField(propertyType, field.VariableName));
            CodeMemberProperty property = new CodeMemberProperty { Name = name, Type = new CodeTypeReference(propertyType), Attributes = MemberAttributes.Public };
            property.GetStatements.Add(new CodeMethodReturnStatement(field));
            property.SetStatements.Add(new CodeAssignStatement(field, new CodePropertySetValueReferenceExpression()));
            type.Members.Add(property);
        }

        string Label(State s)
        {
            // The fallback uses the index among all states, not among the leaves: in the example
            // above the unnamed E would be "S4" while its _s is 3.
            return s.Name ?? "S" + states.IndexOf(s);
        }

        /// <summary>
        /// The transitions on m that leave s: its own first, then those of each parent in turn.
        /// </summary>
        List<Transition> Leaving(State s, Method m)
        {
            // The order matters because WriteMethod tries transitions in list order, so a state's
            // own transitions take precedence over those inherited from its parents.
            List<Transition> list = new List<Transition>();
            for (; s != null; s = s.Parent)
                list.AddRange(transitions.Where(t => t.From == s && t.Method == m));
            return list;
        }

        void Add(int depth, string text)
        {
            // Multi-line text is split so that every line gets the same indentation. Empty pieces
            // still receive indentation, which WriteUI later blanks.
            foreach (string line in text.Split('\n'))
                lines.Add(string.Concat(Enumerable.Repeat(indent, depth)) + line);
        }

        void WriteMethod(Method m, int depth)
        {
            // The first emitted branch uses First and every later one Next, so leaves that are
            // skipped do not break the chain.
            string branch = syntax.First;
            foreach (State leaf in leaves)
            {
                List<Transition> list = Leaving(leaf, m);
                // A leaf with no transition on m gets no branch, so calling m in that state
                // reaches End and does nothing.
                if (list.Count == 0)
                    continue;
                Add(depth, string.Format(branch, leaves.IndexOf(leaf)));
                branch = syntax.Next;
                // A single unconditional transition is written directly, without the _trans flag.
                if (list.Count == 1 && list[0].Condition == null)
                {
                    WriteTransition(list[0], leaf, depth + 1);
                    continue;
                }
                // Tried in list order: the first whose condition holds, or that has none, is taken.
                Add(depth + 1, syntax.Declare);
                foreach (Transition t in list)
                {
                    // Each guard is "!_trans" plus the condition, if there is one. Take sets the
                    // flag, so later guards fail. For example, with conditions 2==2, 1==1 and
                    // none, only the first is taken.
                    Add(depth + 1, string.Format(syntax.Try, t.Condition == null ? "" : string.Format(syntax.And, t.Condition)));
                    Add(depth + 2, syntax.Take);
                    WriteTransition(t, leaf, depth + 2);
                    Add(depth + 1, syntax.Close);
                }
            }
            // In CSharp, End adds a final else that returns for any other _s value; in UI, it only
            // closes the last branch.
            Add(depth, syntax.End);
        }

        void WriteTransition(Transition t, State leaf, int depth)
        {
            if (IsUI)
                Add(depth, "//ACTION\t\t");
            if (t.Action != null)
                Add(depth, t.Action);
            if (IsUI)
                Add(depth, "Events.Add(\"// => ACTION \");");
            // An internal transition: _s, the label and the flags stay as they are.
            if (t.To == null)
            {
                // When nothing else would be written, Return keeps the branch body from being
                // empty; in UI mode, the Events line already fills it.
                if (t.Action == null && !IsUI)
                    Add(depth, syntax.Return);
                return;
            }
            if (IsUI)
            {
                // The exit logs the leaf actually left, which differs from From when the
                // transition is inherited from a parent.
                Add(depth, "//Exit state " + Label(leaf) + "\t\t");
                Add(depth, "Events.Add(\"// => Sortie " + Label(leaf) + "\");");
            }
            // raise true, because during a method call the commands must re-query their Can flags.
            Enter(t.To, depth, true);
        }

        /// <summary>
        /// Sets _s to s and, where asked, its label and the Can flags of the methods.
        /// </summary>
        void Enter(State s, int depth, bool raise)
        {
            // _s takes the target's index among the leaves.
            Add(depth, string.Format(syntax.Assign, "_s", leaves.IndexOf(s)));
            if (IsUI)
                Add(depth, "Events.Add(\"// => -> " + Label(s) + "\");");
            if (IsUI || IsShowStateName)
                Add(depth, string.Format(syntax.Assign, "StateLabel", "\"" + Label(s) + "\""));
            if (IsUI)
                Add(depth, "Events.Add(\"// => enter action " + Label(s) + "\");");
            if (IsUI || IsCan)
                for (int k = 0; k < methods.Count; k++)
                {
                    // The flag ignores conditions, so any leaving transition makes it true. For
                    // example, after entering C in the conditions test, M has no transition from
                    // C, so Can_Method0 = false.
                    Add(depth, string.Format(syntax.Assign, "Can_Method" + k, Leaving(s, methods[k]).Count > 0 ? syntax.True : syntax.False));
                    // Only UI output has commands to notify, and only after the constructor has
                    // created them.
                    if (IsUI && raise)
                        Add(depth, "Method" + k + "_Command.RaiseCanExecuteChanged();");
                }
        }

        /// <summary>
        /// The Silverlight class: a view model whose commands call the methods.
        /// </summary>
        string WriteUI(string ns, string name, State start)
        {
            // Switches the shared syntax and indent to the UI forms before any line is written.
            syntax = UI;
            indent = "\t";
            lines = new List<string>();
            Add(0, "using System.Windows;\nusing System.Windows.Controls;\nusing System.Windows.Ink;\nusing System.Windows.Media.Animation;\nusing System.Collections.ObjectModel;\nusing System.ComponentModel;\n");
            Add(0, "namespace " + ns + "\n{");
            Add(1, "public class " + name + " : INotifyPropertyChanged\n{");
            // Backing fields of the properties below; UIProperty writes accessors that use "_"
            // plus the property name.
            Add(2, "private int _s;\n\n#region notification\nprivate string _StateLabel;\nprivate ObservableCollection<string> _Events;\n");
            for (int k = 0; k < methods.Count; k++)
                Add(2, "private bool _Can_Method" + k + ";\nprivate DelegateCommand _Method" + k + "_Command;");
            Add(2, "#endregion\n\npublic " + name + "()\n{");
            Add(3, "//Simulation StateLabel\nEvents = new ObservableCollection<string>();");
            // Enter runs with raise false because the Method{k}_Command fields are still null
            // here; the loop below creates them.
            Enter(start, 3, false);
            for (int k = 0; k < methods.Count; k++)
                Add(3, "Method" + k + "_Command = new DelegateCommand(this._Callback" + k + ", this._CallbackFunc" + k + ");");
            Add(2, "}\n");
            UIProperty("string", "StateLabel", true);
            UIProperty("ObservableCollection<string>", "Events", false);
            for (int k = 0; k < methods.Count; k++)
            {
                UIProperty("bool", "Can_Method" + k, true);
                UIProperty("DelegateCommand", "Method" + k + "_Command", false);
            }
            Add(2, "public event PropertyChangedEventHandler PropertyChanged;");
            Add(0, "\n#region Callback");
            Add(2, "/*\t[ Callbacks ]*/\n");
            for (int k = 0; k < methods.Count; k++)
                Add(2, "private void _Callback" + k + "(object x) { this." + methods[k].Name + "(); }\nprivate bool _CallbackFunc" + k + " (object x) { return  Can_Method" + k + "; }");
            Add(2, "\n/*\t[ Callbacks ]*/");
            Add(0, " #endregion ");
            Add(2, "/*\t[ Methods ]*/");
            foreach (Method m in methods)
            {
                Add(2, "public virtual void " + m.Name + "() { ");
                WriteMethod(m, 3);
                Add(2, "} \n");
            }
            Add(1, "}\n\n\n\n");
            Add(0, "}");
            // Lines made only of tabs become empty. Lines are joined with Environment.NewLine and
            // the file ends with one newline.
            return string.Join(Environment.NewLine, lines.Select(l => l.Trim('\t').Length == 0 ? "" : l)) + Environment.NewLine;
        }

        /// <summary>
        /// When notify is set, the setter raises PropertyChanged with the property's name. The UI
        /// class uses it for StateLabel and the Can flags, but not for Events or the commands.
        /// </summary>
        void UIProperty(string type, string name, bool notify)
        {
            Add(2, "public virtual " + type + " " + name + "\n{");
            Add(3, "get { return _" + name + "; }\nset\n{");
            Add(4, "_" + name + " = value;");
            if (notify)
            {
                Add(4, "if (PropertyChanged != null)\n{");
                Add(5, "this.PropertyChanged(this, new PropertyChangedEventArgs(\"" + name + "\"));");
                Add(4, "}");
            }
            Add(3, "}");
            Add(2, "}");
        }

        /// <summary>
        /// The code behind of the UserControl; its InitializeComponent loads the XAML.
        /// </summary>
        static string WriteUserControl(string ns, string name)
        {
            // Always C# through CodeDom, with default options; it does not depend on Language.
            CodeNamespace space = new CodeNamespace(ns);
            CodeTypeDeclaration control = new CodeTypeDeclaration(name + "UserControl") { IsPartial = true };
            control.BaseTypes.Add("System.Windows.Controls.UserControl");
            CodeConstructor ctor = new CodeConstructor { Attributes = MemberAttributes.Public };
            ctor.Statements.Add(new CodeMethodInvokeExpression(null, "InitializeComponent"));
            control.Members.Add(ctor);
            space.Types.Add(control);
            StringWriter writer = new StringWriter();
            CodeDomProvider.CreateProvider("CSharp").GenerateCodeFromNamespace(space, writer, new CodeGeneratorOptions());
            return writer.ToString();
        }

        /// <summary>
        /// The view: the machine as DataContext, its label, one button per method and its events.
        /// </summary>
        string WriteXaml(string ns, string name)
        {
            // Written as text: the machine class is created as the DataContext, and each method
            // gets a button bound to its Method{k}_Command, in method order.
            StringBuilder xaml = new StringBuilder();
            xaml.AppendLine("<UserControl x:Class=\"" + ns + "." + name + "UserControl\"");
            xaml.AppendLine("    xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"");
            xaml.AppendLine("    xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"");
            xaml.AppendLine("    xmlns:local=\"clr-namespace:" + ns + "\">");
            xaml.AppendLine("    <UserControl.DataContext>");
            xaml.AppendLine("        <local:" + name + " />");
            xaml.AppendLine("    </UserControl.DataContext>");
            xaml.AppendLine("    <StackPanel>");
            xaml.AppendLine("        <TextBlock Text=\"{Binding StateLabel}\" />");
            for (int k = 0; k < methods.Count; k++)
                xaml.AppendLine("        <Button Content=\"" + methods[k].Name + "\" Command=\"{Binding Method" + k + "_Command}\" />");
            xaml.AppendLine("        <ListBox ItemsSource=\"{Binding Events}\" />");
            xaml.AppendLine("    </StackPanel>");
            xaml.AppendLine("</UserControl>");
            return xaml.ToString();
        }
    }
}
