namespace GarviRa.HSMLib
{
    /// <summary>
    /// Fires when Method is called in From. Without To it is internal: its action runs, the state
    /// stays, and nothing exits or enters.
    /// </summary>
    public class Transition
    {
        public Transition(Method method, State from)
            : this(method, from, null)
        {
        }

        public Transition(Method method, State from, State to)
        {
            Method = method;
            From = from;
            To = to;
        }

        public Method Method { get; private set; }
        public State From { get; private set; }
        public State To { get; private set; }

        /// <summary>
        /// Code copied verbatim into the generated method, in the generated language.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Boolean expression copied verbatim; the transition is taken only when it holds.
        /// </summary>
        public string Condition { get; set; }
    }
}
