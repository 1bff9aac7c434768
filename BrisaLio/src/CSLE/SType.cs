
namespace CSLE
{
    /// <summary>
    /// A type defined by script rather than by the runtime; CLType wraps it beside native Types.
    /// </summary>
    public class SType
    {
        public string Name { get; private set; }
        public string Namespace { get; private set; }

        public SType(string name, string nameSpace)
        {
            Name = name;
            Namespace = nameSpace;
        }

        /// <summary>
        /// The full name, "Namespace.Name", or Name alone without a namespace.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Namespace))
            {
                return Name;
            }
            return Namespace + "." + Name;
        }
    }
}
