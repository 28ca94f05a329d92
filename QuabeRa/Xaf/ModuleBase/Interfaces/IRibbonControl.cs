/*
 * Exposes the DevExpress ribbon of a control that owns one.
 */
using DevExpress.XtraBars.Ribbon;

namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    public interface IRibbonControl
    {
        RibbonControl Ribbon { get; }
    }
}
