/*
 * These enums hold the choices the designer's data uses. The Description attributes give display
 * text that can differ from the member names. Because enum values are stored by their number,
 * reordering or inserting members changes what saved projects mean.
 */
using System.ComponentModel;

namespace QuabeRa.Core.Enums
{
    /// <summary>
    /// BaseObject is member 0, so it is the value of any form type left unset.
    /// </summary>
    public enum FormObjectType
    {
        [Description("Base Object")] BaseObject,
        [Description("Access Group")] AccessGroup,
        [Description("Access Permission")] AccessPermission,
        /// <summary>
        /// The member name stays Filtred while its display text reads "Filtered".
        /// </summary>
        [Description("Filtered")] Filtred,
        [Description("Persistent Object")] PersistentObject,
        [Description("File Data")] FileData,
        [Description("Non Persistent")] NonPersistent,
        [Description("Detail Form")] Detail,
        [Description("Grid Form")] Grid,
        [Description("List Detail Form")] ListDetail,
        [Description("Modal Form")] Modal,
        [Description("Report")] Report,
        [Description("Export")] Export,
        [Description("Import")] Import,
        [Description("Line")] Line,
        [Description("Polygon")] Polygon,
        [Description("Rectangle")] Rectangle,
        [Description("Triangle")] Triangle
    }

    public enum PropertyEditorType
    {
        /// <summary>
        /// Text is member 0, the editor a new field starts with. DropdownList, Flags and
        /// Calculation are the members the field commands test for.
        /// </summary>
        Text, Memo, Number, Price, Percent, Unit, Boolean, DropdownList, Flags, Email, Phone, Font, Geo,
        Image, Language, Month, Week, Year, Time, Sketcher, Speech, Special, Null, Calculation
    }

    public enum CalcPropertyTypes { String, Decimal, DateTime, Bytes, Boolean }

    /// <summary>How two related forms join; the designer's relation tools map onto these.</summary>
    public enum RelationTypes
    {
        [Description("One to One")] Inner,
        [Description("One to Many")] LeftJoin,
        [Description("Many to Many")] Intersect
    }

    /// <summary>
    /// InNew is member 0, the context a new rule starts with.
    /// </summary>
    public enum RuleContextType { InNew, InEdit }

    public enum SoftwareComponent
    {
        Reports, Charting, Security,
        /// <summary>
        /// The member name stays AuditTrial while its display text is "Audit Trail".
        /// </summary>
        [Description("Audit Trail")] AuditTrial,
        KPI,
        [Description("State Machine")] StateMachine,
        Dashboards
    }

    /// <summary>Editions of ESB; an unregistered copy is Trial.</summary>
    public enum SoftwareVersion
    {
        [Description("Trial")] Trial,
        [Description("Professional")] Professional
    }
}
