using System;

namespace QuabeRa.Utils.Attributes
{
    /// <summary>TypeRepository creates a class marked with this only once.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute
    {
    }
}
