namespace GarviRa.HSMLib
{
    /// <summary>
    /// A state of a machine. A state with no name is labelled "S" and its place among the states.
    /// </summary>
    public class State
    {
        public State()
        {
        }

        public State(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The composite state that holds this one; its transitions apply here too.
        /// </summary>
        public State Parent { get; set; }
    }
}
