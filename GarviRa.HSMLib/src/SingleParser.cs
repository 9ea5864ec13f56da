/*
 * Holds everything Parser gathers for one hsm element: attribute values and CDATA text, cursors to
 * the state, method and transition being read, and caches of the resolved State and Method objects
 * that Parser fills at the end tag. GetGenerator then builds the code generator for the chosen
 * language from these values.
 */
using System;
using System.Collections.Generic;
namespace GarviRa.HSMLib
{
    public class SingleParser
    {
       private PseudoCode generator;
       public PseudoCode Generator
    {
	    get { return generator;}
	    set { generator = value;}
    }
       /// <summary>
       /// Chooses the generator by exact, case-sensitive comparison with "csharp", "java" or
       /// "javascript" and stores it in Generator. Any other language returns the previous
       /// Generator, which is null if none was set. With no language attribute, xmlLanguage is null
       /// and the first Equals call throws.
       /// </summary>
       public PseudoCode GetGenerator(String xml)
    {
        if (xmlLanguage.Equals("csharp"))
        {
            Generator = new CSharpGenerator { XML = xml, Nom = xmlName, CustomCode = xmlCode, CustomCtor = xmlCtor, Path = xmlPath, Comments = xmlComments, Imports = xmlImports };
        }
        if (xmlLanguage.Equals("java"))
        {
            Generator = new JavaGenerator { XML = xml, Nom = xmlName, CustomCode = xmlCode, CustomCtor = xmlCtor, Path = xmlPath, Comments = xmlComments, Imports = xmlImports };
        }
        if (xmlLanguage.Equals("javascript"))
        {

            // Only the JavaScript generator also receives the label, the HTML text and the
            // graphviz-dot attribute.
            Generator = new JavascriptGenerator
                            {
                                XML = xml,
                                Nom = xmlName,
                                js_Label = xmlLabel,
                                CustomCode = xmlCode,
                                CustomCtor = xmlCtor,
                                Path = xmlPath,
                                Comments = xmlComments,
                                Imports = xmlImports,
                                js_HTML = xmlHtml,
                                graphvizdot=xmlGraphvizDot
                                };
        }
        return Generator;
    }
    
        

        public string xmlStartupId = null;
        /// <summary>
        /// Keyed by the id attribute of state and method elements. Items that are only referenced
        /// by transitions are synthesized by Parser without being added here.
        /// </summary>
        public Dictionary<string, XmlState> xmlStates = new Dictionary<string, XmlState>();
        public Dictionary<string, XmlMethod> xmlMethods = new Dictionary<string, XmlMethod>();
        public string xmlLanguage = null;
        public string xmlName = null;        
        public string xmlLabel = null;
        public string xmlCode = null;
        public string xmlPath = null;
        public string xmlGraphvizDot = null;
        public string xmlCtor = null;
        public string xmlHtml = null;
        public string xmlComments = null;
        public string xmlImports = null;
        
        /// <summary>
        /// Transitions in document order, resolved in this order at the end tag.
        /// </summary>
        public List<XmlTransition> xmlTransitions = new List<XmlTransition>();
        
        /// <summary>
        /// Objects currently being filled. Nested parameter elements and CDATA sections write into
        /// these.
        /// </summary>
        public XmlState xmlCurState = null;
        public XmlTransition xmlCurTrans = null;
        public XmlMethod xmlCurMethod = null;

        /// <summary>
        /// Stays -1 until the first tag element opens, so CDATA seen before then matches no tag
        /// code and is dropped.
        /// </summary>
        public int xmlTag = -1;



        public State startup = null;
        /// <summary>
        /// Resolved objects keyed by XML id. This keeps one State or Method per id across all
        /// transitions.
        /// </summary>
        public Dictionary<string, State> states = new Dictionary<string, State>();
        public Dictionary<string, Method> methods = new Dictionary<string, Method>();
        /// <summary>
        /// Counter for synthesized method names. It advances on every lookup of an undeclared
        /// method id.
        /// </summary>
        public int cpt_name_methods = 0;

    }
}
