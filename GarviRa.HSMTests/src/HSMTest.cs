/*
 * Builds small machines with HSM.Build into a shared temporary directory and checks the written
 * files. Most tests assert exact substrings, including indentation and line breaks. The UI test
 * compares the whole class line by line with a reference file found by walking up from the test
 * binaries. Each test writes files with its own name, so the tests do not overwrite each other.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using GarviRa.HSMLib;

namespace GarviRa.HSMTests
{
    /// <summary>
    /// Builds the sample machines of GarviRa.HSMSamples and reads what HSM.Build wrote.
    /// </summary>
    [TestClass]
    public class HSMTest
    {
        static string dir = Path.Combine(Path.GetTempPath(), "GarviRa.HSMTests");

        static string Read(string file)
        {
            // Line endings are normalized to \n, so the expected strings match whatever
            // Environment.NewLine the writer used.
            return File.ReadAllText(Path.Combine(dir, file)).Replace("\r\n", "\n");
        }

        [TestMethod]
        public void ConditionsAreTriedInOrderWithLabelsAndCanFlags()
        {
            State A = new State("A");
            Method M = new Method("M");
            // The states are A, C, B, D in order of first appearance, so C gets _s 1, B 2 and D 3,
            // as the expected code shows.
            Transition AtoC = new Transition(M, A, new State("C")) { Condition = "2==2" };
            Transition AtoB = new Transition(M, A, new State("B")) { Condition = "1==1" };
            Transition AtoD = new Transition(M, A, new State("D"));
            new HSM() { IsShowStateName = true, IsCan = true }.Build("NS", "Conditions", new List<Transition>() { AtoC, AtoB, AtoD }, A, dir);

            string code = Read("Conditions.cs");
            // Three levels of two spaces give the six-space indentation of constructor statements.
            StringAssert.Contains(code, "    public Conditions() {\n      _s = 0;\n      StateLabel = \"A\";\n      Can_Method0 = true;\n    }");
            StringAssert.Contains(code, "public virtual string StateLabel {");
            StringAssert.Contains(code, "public virtual bool Can_Method0 {");
            // Both conditions hold, yet only C is taken, because the later guards test _trans
            // first.
            StringAssert.Contains(code,
                "      if (_s==0) {\n        bool _trans = false;\n" +
                "        if (!_trans && (2==2)) {\n          _trans = true;\n          _s = 1;\n          StateLabel = \"C\";\n          Can_Method0 = false;\n        }\n" +
                "        if (!_trans && (1==1)) {\n          _trans = true;\n          _s = 2;\n          StateLabel = \"B\";\n          Can_Method0 = false;\n        }\n" +
                "        if (!_trans) {\n          _trans = true;\n          _s = 3;\n          StateLabel = \"D\";\n          Can_Method0 = false;\n        }\n" +
                "      } else\n      return;\n");
        }

        [TestMethod]
        public void InternalTransitionsKeepTheState()
        {
            State A = new State();
            State B = new State();
            Method F = new Method("F");
            Method K = new Method("K");
            // A is 0 and B is 1. K in A is internal with no action, so its branch is "return;"; K
            // in B runs its action and keeps the state.
            List<Transition> list = new List<Transition>() { new Transition(F, A, B), new Transition(F, B, A), new Transition(K, B) { Action = "k++;" }, new Transition(K, A) };
            new HSM().Build("NS", "TestSwitch1", list, A, dir);

            StringAssert.Contains(Read("TestSwitch1.cs"), "    public virtual void K() {\n      if (_s==0) {\n        return;\n      } else\n      if (_s==1) {\n        k++;\n      } else\n      return;\n    }");
        }

        [TestMethod]
        public void TheHierarchyInUIModeIsWrittenAsTheSilverlightViewerHoldsIt()
        {
            State A = new State();
            State B = new State();
            State C = new State();
            State D = new State();
            State E = new State();
            A.Parent = D;
            B.Parent = D;
            Method f = new Method("f0");
            Method g = new Method("f1");
            // D is composite, so its transition on g is inherited by its children A and B. The
            // leaves are A, B, C, E.
            List<Transition> list = new List<Transition>() { new Transition(f, A, B), new Transition(f, B, C), new Transition(f, C, A), new Transition(g, D, E) };
            new HSM() { IsUI = true }.Build("GarviRa.HSMSilverlight", "H1", list, A, dir);

            // GarviRa.HSMSilverlight holds an earlier output of the generator, with comments added by hand.
            string root = AppContext.BaseDirectory;
            // Walks up from the test binaries until a directory containing GarviRa.HSMSilverlight
            // is found.
            while (!Directory.Exists(Path.Combine(root, "GarviRa.HSMSilverlight")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // Drops the hand-added lines starting "// " or "///"; generated lines such as
            // "//ACTION" and "//Exit state" have no space after the slashes, so they stay.
            string[] expected = File.ReadAllLines(Path.Combine(root, "GarviRa.HSMSilverlight", "src", "H1.cs"))
                .Where(l => !l.TrimStart().StartsWith("// ") && !l.TrimStart().StartsWith("///")).ToArray();
            // TrimEnd removes the file's final newline, so the split gives no empty last item,
            // matching ReadAllLines.
            CollectionAssert.AreEqual(expected, Read("H1.cs").TrimEnd('\n').Split('\n'));

            StringAssert.Contains(Read("H1UserControl.xaml.cs"), "public partial class H1UserControl : System.Windows.Controls.UserControl {");
            string xaml = Read("H1UserControl.xaml");
            StringAssert.Contains(xaml, "<local:H1 />");
            StringAssert.Contains(xaml, "<TextBlock Text=\"{Binding StateLabel}\" />");
            StringAssert.Contains(xaml, "<Button Content=\"f1\" Command=\"{Binding Method1_Command}\" />");
            StringAssert.Contains(xaml, "<ListBox ItemsSource=\"{Binding Events}\" />");
        }

        [TestMethod]
        public void TypeParametersOfAGivenTypeAreKept()
        {
            State A = new State();
            State B = new State();
            // The parameter types T and U refer to type parameters of the declaration passed to
            // Build.
            Method f = new Method("Foo", new CodeParameterDeclarationExpression("T", "value"));
            Method g = new Method("Bar", new CodeParameterDeclarationExpression("U", "value"));
            CodeTypeDeclaration td = new CodeTypeDeclaration("Generics1");
            td.TypeParameters.Add("T");
            td.TypeParameters.Add("U");
            List<Transition> list = new List<Transition>() { new Transition(f, A, B) { Action = "System.Console.WriteLine(value);" }, new Transition(g, B, A) };
            // The CodeTypeDeclaration overload keeps td's TypeParameters, which CodeDom writes as
            // Generics1<T, U>.
            new HSM().Build(new CodeNamespace("NS"), td, list, A, dir);

            string code = Read("Generics1.cs");
            StringAssert.Contains(code, "public class Generics1<T, U> {");
            StringAssert.Contains(code, "public virtual void Foo(T value) {\n      if (_s==0) {\n        System.Console.WriteLine(value);\n        _s = 1;\n");
            StringAssert.Contains(code, "public virtual void Bar(U value) {");
        }

        [TestMethod]
        public void VisualBasicIsWrittenIntoABackslashPath()
        {
            State A = new State();
            State B = new State();
            Method F = new Method("Test");
            // The backslash is converted by Build, so the output lands in a VB subfolder on any
            // platform.
            new HSM() { Language = "vb" }.Build("NS", "Switch", new List<Transition>() { new Transition(F, A, B), new Transition(F, B, A) }, A, dir + @"\VB");

            // The VB CodeDom provider writes a public, non-Final method as "Public Overridable
            // Sub".
            StringAssert.Contains(Read(Path.Combine("VB", "Switch.vb")),
                "    Public Overridable Sub Test()\n      If _s = 0 Then\n        _s = 1\n      ElseIf _s = 1 Then\n        _s = 0\n      Else\n        Return\n      End If\n    End Sub");
        }
    }
}
