using System.CodeDom;

namespace GarviRa.HSMLib
{
    /// <summary>
    /// A public method of the generated machine; each call may fire a transition.
    /// </summary>
    public class Method
    {
        public Method(string name, params CodeParameterDeclarationExpression[] parameters)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; private set; }
        public CodeParameterDeclarationExpression[] Parameters { get; private set; }
    }
}
