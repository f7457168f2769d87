using System;

namespace LANVEVEX.Attributes
{
    /// <summary>
    /// Marks a module method whose body is written by hand rather than generated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class GeneratorCustomImplAttribute : Attribute
    {
    }
}
