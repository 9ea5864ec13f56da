/*
 * Reads an XML file that describes one or more state machines and runs code generation for each of
 * them. Start streams the file once with an XmlTextReader. Each hsm start tag opens a new
 * SingleParser, which then collects attributes, states, methods, transitions and CDATA text. The
 * matching end tag turns the collected transitions into Transition objects through GetMethod and
 * GetState, then hands them to that machine's generator. The whole file is also kept as lines, so
 * From2Points can cut out the raw text of the current hsm element from the recorded start and end
 * lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GarviRa.HSMLib;

namespace GarviRa.HSMLib {

    /// <summary>
    /// Holds the position of the current hsm element and the list of per-machine parsers. One
    /// instance can parse a file through Start.
    /// </summary>
    public class Parser {
        /// <summary>
        /// Tag codes stored in SingleParser.xmlTag when a tag element opens. The CDATA handler
        /// compares against them to decide which field receives the section's text.
        /// </summary>
        const int condition = 0;
        const int action = 1;
        const int enter = 2;
        const int exit = 3;
        const int code = 4;
        const int ctor = 5;
        const int html = 6;
        const int comments = 7;
        const int imports = 8;
        /// <summary>
        /// Every line of the input file, filled by Start before XML reading begins, so that
        /// From2Points can index them by line number.
        /// </summary>
        public List<string> linesOfXml;
        /// <summary>
        /// Lowercases the node name, so element and attribute names match case-insensitively
        /// against the lowercase literals below.
        /// </summary>
        string Name(XmlTextReader r) {
            return r.Name.ToLower();
        }
        string Value(XmlTextReader r) {
            return r.Value;
        }

        /// <summary>
        /// One entry per hsm element, added in document order when its start tag is read.
        /// </summary>
        public List<SingleParser> HSMParsers = new List<SingleParser>();

        public Parser() { }

        /// <summary>
        /// One-based line and column of the current hsm start tag (line1, col1) and of its end tag
        /// (line2, col2), taken from the reader. From2Points uses only the line values.
        /// </summary>
        public int line1 { get; set; }
        public int col1 { get; set; }
        public int line2 { get; set; }
        public int col2 { get; set; }

        public string From2Points() {
            var range = linesOfXml.Where((s, i) => i >= line1 - 1 && i <= line2 - 1);
            return string.Join("\n", range);
        }
        public void Start(string xmlFile) {
            this.linesOfXml = File.ReadAllLines(xmlFile).ToList();

            SingleParser currentParser = null;
            using (XmlTextReader reader = new XmlTextReader(xmlFile)) {
            // With no resolver, the reader does not fetch external resources such as DTDs that the
            // document refers to.
            reader.XmlResolver = null;

            while (!reader.EOF) {
                while (reader.Read()) {
                    switch (reader.NodeType) {
                        case XmlNodeType.EndElement: {
                                var name = Name(reader);
                                switch (name.ToLower()) {
                                    case "hsm": {
                                            // The reader is now on the end tag, so its line number
                                            // closes the range that From2Points will slice.
                                            line2 = reader.LineNumber;
                                            col2 = reader.LinePosition;

                                            List<Transition> transitions = new
                                                List<Transition>();
                                            // A transition must carry a methodid: a null id
                                            // reaches Dictionary.ContainsKey in GetMethod, which
                                            // throws. A missing from or to is allowed and resolves
                                            // to a null state.
                                            foreach (XmlTransition xt in currentParser.xmlTransitions) {
                                                transitions.Add(new Transition(GetMethod(xt.MethodId, currentParser), GetState(xt.From, currentParser), GetState(xt.To, currentParser)) {
                                                    Condition = xt.Condition,
                                                    Action = xt.Action,
                                                    Index = xt.Index != null ? int.Parse(xt.Index) : 0
                                                });
                                            }
                                            // BuildPseudo gets the startup state, which GetState
                                            // sets as a side effect while resolving states. So the
                                            // transition loop above must run before this call.
                                            PseudoCode generator = currentParser.GetGenerator(From2Points());
                                            generator.BuildPseudo(transitions, currentParser.startup);

                                            generator.GenerateCode();
                                            break;
                                        }
                                }
                            }
                            break;
                        case XmlNodeType.Element: {
                                switch (Name(reader)) {
                                    case "hsm": {
                                            // Prints one dot per machine as a progress marker.
                                            System.Console.WriteLine(".");
                                            // Records where the element begins, so its raw text
                                            // can be sliced at the end tag.
                                            line1 = reader.LineNumber;
                                            col1 = reader.LinePosition;
                                            currentParser = new SingleParser();
                                            HSMParsers.Add(currentParser);
                                            // Attributes other than the five names below are
                                            // ignored.
                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                switch (name) {
                                                    case "language": currentParser.xmlLanguage = value; break;
                                                    case "name": currentParser.xmlName = value; break;
                                                    case "js-label": currentParser.xmlLabel = value; break;
                                                    case "path": currentParser.xmlPath = value; break;
                                                    case "graphviz-dot": currentParser.xmlGraphvizDot = value; break;
                                                }
                                            }
                                            break;
                                        }
                                    case "startup": {
                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                switch (name) {
                                                    case "id": currentParser.xmlStartupId = value; break;
                                                }
                                            }
                                            break;
                                        }
                                    // Tag elements like these only set xmlTag. Their text arrives
                                    // later as a CDATA node and is routed by that code.
                                    case "comments": currentParser.xmlTag = comments; break;
                                    case "constructor": currentParser.xmlTag = ctor; break;
                                    case "code": currentParser.xmlTag = code; break;
                                    case "js-html": currentParser.xmlTag = html; break;

                                    case "state": {
                                            // The new state becomes the target for enter and exit
                                            // CDATA until the next state element opens.
                                            currentParser.xmlCurState = new XmlState();
                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                switch (name) {
                                                    case "id":
                                                        currentParser.xmlCurState.Id = value;
                                                        // The state is stored when its id is read. Later
                                                        // parentid and name attributes still fill the same
                                                        // object through xmlCurState. Dictionary.Add throws
                                                        // if two state elements share an id.
                                                        currentParser.xmlStates.Add(currentParser.xmlCurState.Id, currentParser.xmlCurState);
                                                        break;
                                                    case "parentid":
                                                        currentParser.xmlCurState.ParentId = value;
                                                        break;
                                                    case "name":
                                                        currentParser.xmlCurState.Name = value;
                                                        break;


                                                }
                                            }
                                            break;
                                        }
                                    case "method": {
                                            currentParser.xmlCurMethod = new XmlMethod();

                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                if (name.Equals("id")) {
                                                    currentParser.xmlCurMethod.Id = value;
                                                    // Same pattern as states: the method is registered
                                                    // on its id, and a duplicate id makes Add throw.
                                                    currentParser.xmlMethods.Add(currentParser.xmlCurMethod.Id, currentParser.xmlCurMethod);
                                                } else if (name.Equals("name"))
                                                    currentParser.xmlCurMethod.Name = value;
                                            }
                                            break;
                                        }
                                    case "transition": {
                                            currentParser.xmlCurTrans = new XmlTransition();
                                            // The transition is added to the list before its
                                            // attributes are read. Every attribute then fills that
                                            // same object, and condition and action CDATA attach
                                            // to it afterwards.
                                            currentParser.xmlTransitions.Add(currentParser.xmlCurTrans);
                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                if (name.Equals("from")) {
                                                    currentParser.xmlCurTrans.From = value;
                                                } else if (name.Equals("to")) {
                                                    currentParser.xmlCurTrans.To = value;
                                                } else if (name.Equals("methodid")) {
                                                    currentParser.xmlCurTrans.MethodId = value;
                                                } else if (name.Equals("index")) {
                                                    currentParser.xmlCurTrans.Index = value;
                                                }
                                            }
                                            break;
                                        }
                                    // Parameters attach to the most recently opened method
                                    // element, so one must precede them. A parameter with no name
                                    // attribute is skipped, while a missing type is kept as null.
                                    case "parameter": {
                                            string paramName = null;
                                            string paramType = null;

                                            while (reader.MoveToNextAttribute()) {
                                                var name = Name(reader);
                                                var value = Value(reader);
                                                switch (name) {
                                                    case "name": paramName = value; break;
                                                    case "type": paramType = value; break;
                                                }
                                            }
                                            if (paramName != null) {
                                                currentParser.xmlCurMethod.Parameters.Add(new XmlParameter() { Name = paramName, Type = paramType });
                                            }
                                            break;
                                        }



                                    case "condition": currentParser.xmlTag = condition; break;
                                    case "action": currentParser.xmlTag = action; break;
                                    case "enter": currentParser.xmlTag = enter; break;
                                    case "exit": currentParser.xmlTag = exit; break;

                                    case "imports": currentParser.xmlTag = imports;  break;

                                }
                            }
                            break;
                        // Plain text content is only echoed to the console and never stored, so
                        // code bodies must be written in CDATA sections to reach the generator.
                        case XmlNodeType.Text: {
                                System.Console.WriteLine(Value(reader));
                            }
                            break;
                        // The text goes to the field matching the last tag element opened.
                        // Condition and action go to the current transition, and enter and exit go
                        // to the current state. A second CDATA under the same tag overwrites the
                        // first.
                        case XmlNodeType.CDATA: {
                                if (currentParser.xmlTag == condition) {
                                    currentParser.xmlCurTrans.Condition = Value(reader);
                                }
                                if (currentParser.xmlTag == action) {
                                    currentParser.xmlCurTrans.Action = Value(reader);
                                }
                                if (currentParser.xmlTag == enter) {
                                    currentParser.xmlCurState.Enter = Value(reader);
                                }
                                if (currentParser.xmlTag == exit) {
                                    currentParser.xmlCurState.Exit = Value(reader);
                                }
                                if (currentParser.xmlTag == ctor) {
                                    currentParser.xmlCtor = Value(reader);
                                }
                                if (currentParser.xmlTag == code) {
                                    currentParser.xmlCode = Value(reader);
                                }
                                if (currentParser.xmlTag == html) {
                                    currentParser.xmlHtml = Value(reader);
                                }
                                if (currentParser.xmlTag == comments) {
                                    currentParser.xmlComments = Value(reader);
                                }
                                if (currentParser.xmlTag == imports) {
                                    currentParser.xmlImports = Value(reader);
                                }
                                break;
                            }
                        case XmlNodeType.Attribute: {
                            }
                            break;


                    }
                }

            }
            }
        }


        /// <summary>
        /// Returns the Method for a transition's methodid and caches it in currentParser.methods
        /// under the id. An id with no method element gets a synthesized name "M" plus the counter,
        /// and the counter advances on every such lookup, even when the Method is already cached.
        /// For example, two lookups of undeclared "x" followed by one of undeclared "y" give "x"
        /// the name M0 and "y" the name M2.
        /// </summary>
        Method GetMethod(string id, SingleParser currentParser) {
            XmlMethod xm = null;

            //If there is no method tag for method,
            //create one
            if (!currentParser.xmlMethods.ContainsKey(id)) {
                xm = new XmlMethod() { Id = id, Name = "M" + currentParser.cpt_name_methods };
                currentParser.cpt_name_methods++;
            }
            //else use the xmlMethod that already exists
            else {
                xm = currentParser.xmlMethods[id];
            }


            if (!currentParser.methods.ContainsKey(xm.Id)) {
                Method m = new Method(xm.Name);

                // Copies the declared parameters, type first and name second, into the Method's
                // parameter list.
                foreach (XmlParameter xp in xm.Parameters) {
                    m.Parameters.Add(new Par(xp.Type, xp.Name));
                }
        

                currentParser.methods.Add(xm.Id, m);
            }
            return currentParser.methods[xm.Id];


        }

        /// <summary>
        /// Returns the State for an id, building it once and caching it in currentParser.states. A
        /// null id, from a transition missing from or to, yields null. An id with no state element
        /// yields a State with a null name and no parent.
        /// </summary>
        State GetState(string id, SingleParser currentParser) {
  
            if (id == null) return null;
            XmlState xs = null;

            if (!currentParser.xmlStates.ContainsKey(id)) {
                //If there is no state tag for state,
                //create one
                xs = new XmlState() { Id = id };
            } else {
                //else use the xmlState that already exists
                xs = currentParser.xmlStates[id];
            }


            if (!currentParser.states.ContainsKey(id)) {

                State s = new State(xs.Name);
                // The state is cached before its parent is resolved. A repeated id inside the
                // recursive parent lookup therefore returns this object instead of recursing
                // again.
                currentParser.states.Add(id, s);

                // The startup state is set only when its id is reached through a transition or a
                // parent chain. Otherwise it stays null.
                if (id.Equals(currentParser.xmlStartupId))
                    currentParser.startup = s;

                if (xs.ParentId != null) {
                    // Resolves ancestors recursively, creating parent states that no transition
                    // mentions directly.
                    s.Parent = GetState(xs.ParentId, currentParser);
                }

                if (xs.Enter != null) {
                    s.EnterAction = xs.Enter;
                }
                if (xs.Exit != null) {
                    s.ExitAction = xs.Exit;
                }


                return s;
            } else {

                return currentParser.states[id];
            }

           
       }
    }

}
