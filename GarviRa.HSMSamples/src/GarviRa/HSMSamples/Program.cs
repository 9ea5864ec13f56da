/*
 * Builds a set of sample state machines, one per Build method, and hands each to HSM.Build. Each
 * sample creates State objects, Method objects naming the triggers, and Transition objects that
 * link a method to a source state and an optional target state, with optional Action and Condition
 * code strings. Main runs the samples in a fixed sequence. Each sample uses a fresh HSM instance,
 * so options such as Language or IsUI set in one sample do not carry over to the next. Each Build
 * call gets a namespace, a class name, the transition list, the initial state and a directory from
 * the static fields below.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using GarviRa.HSMLib;


namespace GarviRa.HSMSamples
{
    public class Program
    {
        /// <summary>
        /// Each path is relative to the working directory and climbs three levels using Windows
        /// separators. Each path is paired with the namespace field that follows it.
        /// </summary>
        static string consoleVBPath = @"..\..\..\GarviRa.HSMConsoleVB\Generated";
        static string consoleVBNamespace = "GarviRa.HSMConsoleVB";

        static string consolePath = @"..\..\..\GarviRa.HSMConsole\Generated";
        static string consoleNamespace = "GarviRa.HSMConsole";

        static string silverlightPath = @"..\..\..\GarviRa.HSMSilverlight\Generated";
        static string silverlightNamespace = "GarviRa.HSMSilverlight";


        /// <summary>
        /// Three samples reuse the class name Switch, but each targets a different namespace and
        /// path (console, VB console, Silverlight), so the names do not collide.
        /// </summary>
        static void Main(string[] args)
        {
            BuildHelloWorld();

            BuildGenerics1();
            
            BuildPattern1();
            BuildSwitch();
            BuildStrategy();
            BuildConditions();
            BuildSwitchVB();

            BuildTestLocal1();
            
            BuildTestSwitch();

            BuildSilver1();

            BuildSilver2();
        }


        private static void BuildTestLocal1()
        {


            State A = new State();

            Method F = new Method("F");
            // The action is C# source code held in a string rather than code compiled into this
            // program.
            Transition AtoA = new Transition(F, A) { Action = "k++;" };

            HSM h = new HSM();
            h.Build(consoleNamespace, "TestLocal1", new List<Transition>() { AtoA }, A, consolePath);
        }




        private static void BuildTestSwitch()
        {

            State A = new State();
            State B = new State();

            Method F = new Method("F");
            Method K = new Method("K");
            

            Transition AtoB = new Transition(F, A, B);

            Transition BtoA = new Transition(F, B, A);

            // K loops B onto itself, so from B only F changes state, and A has no K transition at
            // all.
            Transition BtoB = new Transition(K, B) { Action = "k++;" };


            HSM h = new HSM();
            h.Build(consoleNamespace, "TestSwitch1", new List<Transition>() {AtoB, BtoA, BtoB}, A, consolePath);
        }

        private static void BuildPattern1()
        {

            // Each state is named after the prefix of 01100 matched so far, with S meaning nothing
            // matched. P0 steps on a 0 and P1 steps on a 1.
            State S = new State("S");
            State s0 = new State("0");
            State s01 = new State("01");
            State s011 = new State("011");
            State s0110 = new State("0110");
            State s01100 = new State("01100");
            Method P1 = new Method("p1");
            Method P0 = new Method("p0");

            // Two-argument transitions name only a method and a source state, giving a transition
            // that leaves the machine in the same state; StoS and s0tos0 use this form.
            Transition StoS = new Transition(P1, S);
            // From S, the calls p0, p1, p1, p0, p0 walk through S, 0, 01, 011, 0110 and 01100, and
            // only the last step runs Trouve().
            Transition s0tos01 = new Transition(P1, s0, s01);
            Transition s01tos011 = new Transition(P1, s01, s011);
            Transition s011toS = new Transition(P1, s011, S);
            Transition Stos0 = new Transition(P0, S, s0);
            Transition s0tos0 = new Transition(P0, s0);
            Transition s01tos0 = new Transition(P0, s01, s0);
            Transition s011tos0110 = new Transition(P0, s011, s0110);
            Transition s0110tos01100 = new Transition(P0, s0110, s01100) { Action = "Trouve();" };
            // Each fallback move keeps the longest input suffix that is still a prefix of 01100.
            // For example, after 0110 a p1 gives 01101, whose suffix 01 leads to s01.
            Transition s0110tos01 = new Transition(P1, s0110, s01);
            Transition s01100tos0 = new Transition(P0, s01100, s0);
            Transition s01100tos01 = new Transition(P1, s01100, s01);

            HSM h = new HSM();
            h.Build(consoleNamespace, "Pattern1", new List<Transition>() { StoS, s0tos01, s01tos011, s011toS, Stos0, s0tos0, s01tos0, s011tos0110, s0110tos01100, s0110tos01, s01100tos0, s01100tos01 }, S, consolePath);
        }

        private static void BuildConditions()
        {

            State A = new State("A");
            State B = new State("B");
            State C = new State("C");
            State D = new State("D");

            Method M = new Method("M");

            // All three transitions leave A on M. The two conditions are constant-true strings and
            // AtoD has none, so this sample sets up overlapping choices for the same trigger.
            Transition AtoC = new Transition(M, A, C) { Condition = "2==2" };

            Transition AtoB = new Transition(M, A, B) { Condition = "1==1" };

            Transition AtoD = new Transition(M, A, D);

            // IsShowStateName and IsCan are set only in this sample.
            HSM h = new HSM() { IsShowStateName = true, IsCan = true };
            h.Build(consoleNamespace, "Conditions", new List<Transition>() { AtoC, AtoB, AtoD }, A, consolePath);
        }

        private static void BuildStrategy()
        {

            // Only A is given a name here; B uses the parameterless constructor.
            State A = new State("w1");
            State B = new State();

            Method F = new Method("Px");

            Transition AtoB = new Transition(F, A, B);
            Transition BtoA = new Transition(F, B, A);
            
            HSM h = new HSM();
            h.Build(consoleNamespace, "Strategy", new List<Transition>() { AtoB, BtoA }, A, consolePath);
        }

        private static void BuildSwitchVB()
        {

            State A = new State();
            State B = new State();

            Method F = new Method("Test");


            Transition AtoB = new Transition(F, A, B);

            Transition BtoA = new Transition(F, B, A);



            // This is the same two-state machine as BuildSwitch, but with Language set to vb and
            // the VB namespace and path.
            HSM h = new HSM() { Language = "vb" };
            h.Build(consoleVBNamespace, "Switch", new List<Transition>() { AtoB, BtoA }, A, consoleVBPath);
        }

        private static void BuildSwitch()
        {

            State A = new State();
            State B = new State();

            Method F = new Method("Test");


            Transition AtoB = new Transition(F, A, B);

            Transition BtoA = new Transition(F, B, A);



            HSM h = new HSM();
            h.Build(consoleNamespace, "Switch", new List<Transition>() { AtoB, BtoA }, A, consolePath);
        }


        private static void BuildHelloWorld()
        {

            State A = new State();
            Method f = new Method("Hello");
            // The escaped quotes keep the message a string literal inside the action code.
            Transition AtoA = new Transition(f, A) { Action = "System.Console.WriteLine(\"Hello Ixnedex HSM !\");" };
            HSM h = new HSM();
            h.Build(consoleNamespace, "HelloWorld", new List<Transition>() { AtoA }, A, consolePath);
        }

        private static void BuildGenerics1()
        {
            State A = new State();
            State B = new State();
            
            // The parameter types T and U match the type parameters added to td below, so each
            // method takes a value of one of the class's generic types.
            Method f = new Method("Foo", new CodeParameterDeclarationExpression("T", "value"));
            Method g = new Method("Bar", new CodeParameterDeclarationExpression("U", "value"));

            HSM h = new HSM();

            CodeNamespace ns = new CodeNamespace(consoleNamespace);            
            CodeTypeDeclaration td = new CodeTypeDeclaration("Generics1");
            td.TypeParameters.Add("T");
            td.TypeParameters.Add("U");

            Transition AtoB = new Transition(f, A, B) { Action = "System.Console.WriteLine(value);" };
            Transition BtoA = new Transition(g, B, A) { Action = "System.Console.WriteLine(value);" };

            // This overload takes the CodeDom namespace and type declaration instead of two
            // strings, which is how the type parameters reach Build.
            h.Build(ns, td, new List<Transition>() { AtoB, BtoA }, A, consolePath);
        }




        private static void BuildSilver1()
        {
            State A = new State();
            State B = new State();

            Method f = new Method("f0");
            Method g = new Method("f1");
            // Here h names a Method, so the HSM instance below is called h2.
            Method h = new Method("f9");


            Transition AtoB = new Transition(f, A, B);
            Transition BtoA = new Transition(g, B, A);
            Transition BtoB = new Transition(h, B);

            // IsUI is set only in the two Silverlight samples.
            HSM h2 = new HSM() { IsUI = true };
            h2.Build(silverlightNamespace, "Switch", new List<Transition>() { AtoB, BtoA, BtoB }, A, silverlightPath);
        }

        private static void BuildSilver2()
        {
            State A = new State();
            State B = new State();
            State C = new State();
            State D = new State();
            State E = new State();

            // A and B get D as their parent, while D appears only as the source of DtoE. C and E
            // have no parent, and the start state A has no f1 transition of its own.
            A.Parent = D;
            B.Parent = D;

            Method f = new Method("f0");
            Method g = new Method("f1");

            Transition AtoB = new Transition(f, A, B);
            Transition BtoC = new Transition(f, B, C);
            Transition CtoA = new Transition(f, C, A);

            Transition DtoE = new Transition(g, D, E);


            HSM h = new HSM() { IsUI = true };
            h.Build(silverlightNamespace, "H1", new List<Transition>() { AtoB, BtoC, CtoA, DtoE }, A, silverlightPath);
        }
    }
}
