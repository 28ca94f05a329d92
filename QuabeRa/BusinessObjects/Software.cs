/*
 * The old format's project record is a Software row that owns its forms (CustomObjects) and the
 * relations between them (BORelation). Its add-on switches are one bool per feature, and its trial
 * settings sit on the record itself. ModelChangeAspect and SingletonStore keep saved layout XML as
 * text together with the time it was last updated. Like the form classes, these are plain
 * auto-properties with no logic.
 */
using System.Drawing;
using System;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace QuabeRa.BusinessObjects
{
    // The old project format (.tsb files), read by ESB's ProjectUpdateHelper.
    /// <summary>The project record of the old format.</summary>
    public class Software : BaseObject
    {
        public Software(Session session) : base(session) { }

        /// <summary>
        /// Tabbed is the first member, so a record with no interface set reads back as Tabbed.
        /// </summary>
        public enum DocumentInterface { Tabbed, MDI, SDI }

        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }
        public string Category { get; set; }
        public string SoftwareTitle { get; set; }
        public string SoftwareVersion { get; set; }
        public string SoftwareSkin { get; set; }
        public DocumentInterface SoftwareInterface { get; set; }
        public string IconPath { get; set; }
        public Image ImageSplashScreen { get; set; }
        public Guid InstallationGUID { get; set; }
        public bool Brandable { get; set; }
        public bool Customizable { get; set; }
        /// <summary>
        /// The trial settings are stored directly on the project record here, as a serial string,
        /// an HTML text and a day count.
        /// </summary>
        public string TrialActivationSerial { get; set; }
        public string TrialHTML { get; set; }
        public int TrialPeriodDays { get; set; }
        /// <summary>
        /// These seven flags switch add-ons one by one; the Core SoftwareObject keeps add-ons as a
        /// list of SoftwareAddonObject entries instead.
        /// </summary>
        public bool Reports { get; set; }
        public bool Charts { get; set; }
        public bool Security { get; set; }
        public bool AuditTrail { get; set; }
        public bool KPI { get; set; }
        public bool StateMachine { get; set; }
        public bool Dashboards { get; set; }

        public XPCollection<BO> CustomObjects { get { return GetCollection<BO>(nameof(CustomObjects)); } }

        /// <summary>
        /// Each relation names two BO rows, and those rows are expected to belong to the same
        /// project's CustomObjects.
        /// </summary>
        public XPCollection<BORelation> ObjectRelations { get { return GetCollection<BORelation>(nameof(ObjectRelations)); } }
    }

    public class BORelation : BaseObject
    {
        public BORelation(Session session) : base(session) { }

        /// <summary>
        /// Inner, LeftJoin and Intersect have the same names and order as the Core RelationTypes,
        /// so a stored number keeps its meaning in both.
        /// </summary>
        public enum RelationTypes { Inner, LeftJoin, Intersect }

        public BO ParentBO { get; set; }
        public BO ChildBO { get; set; }
        public RelationTypes RelationalType { get; set; }
    }

    /// <summary>A saved layout row of the old format.</summary>
    public class ModelChangeAspect : BaseObject
    {
        public ModelChangeAspect(Session session) : base(session) { }

        public string AspectName { get; set; }
        /// <summary>
        /// Xml holds one layout aspect's model XML as text, under the name given in AspectName.
        /// </summary>
        public string Xml { get; set; }
        public DateTime UpdateTimestamp { get; set; }
    }

    /// <summary>A saved layout row of the oldest format (whole application model XML).</summary>
    public class SingletonStore : BaseObject
    {
        public SingletonStore(Session session) : base(session) { }

        public string Aspect { get; set; }
        /// <summary>
        /// XmlContent holds the whole application model XML for the aspect named in Aspect.
        /// </summary>
        public string XmlContent { get; set; }
        public DateTime UpdateTimestamp { get; set; }
    }
}
