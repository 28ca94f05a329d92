using QuabeRa.Core.Enums;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>The edition this copy runs as.</summary>
    public interface ISystem
    {
        SoftwareVersion SoftwareVersion { get; }
    }

    /// <summary>The licence check: whether the edition grants a form type.</summary>
    public interface IVersion
    {
        bool HasAccess(FormObjectType formType);
    }
}
