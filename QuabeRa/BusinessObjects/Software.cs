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

        public enum DocumentInterface { Tabbed, MDI, SDI }

        private string projectName;
        public string ProjectName { get { return projectName; } set { SetPropertyValue(nameof(ProjectName), ref projectName, value); } }

        private string projectDescription;
        public string ProjectDescription { get { return projectDescription; } set { SetPropertyValue(nameof(ProjectDescription), ref projectDescription, value); } }

        private string category;
        public string Category { get { return category; } set { SetPropertyValue(nameof(Category), ref category, value); } }

        private string softwareTitle;
        public string SoftwareTitle { get { return softwareTitle; } set { SetPropertyValue(nameof(SoftwareTitle), ref softwareTitle, value); } }

        private string softwareVersion;
        public string SoftwareVersion { get { return softwareVersion; } set { SetPropertyValue(nameof(SoftwareVersion), ref softwareVersion, value); } }

        private string softwareSkin;
        public string SoftwareSkin { get { return softwareSkin; } set { SetPropertyValue(nameof(SoftwareSkin), ref softwareSkin, value); } }

        private DocumentInterface softwareInterface;
        public DocumentInterface SoftwareInterface { get { return softwareInterface; } set { SetPropertyValue(nameof(SoftwareInterface), ref softwareInterface, value); } }

        private string iconPath;
        public string IconPath { get { return iconPath; } set { SetPropertyValue(nameof(IconPath), ref iconPath, value); } }

        private Image imageSplashScreen;
        public Image ImageSplashScreen { get { return imageSplashScreen; } set { SetPropertyValue(nameof(ImageSplashScreen), ref imageSplashScreen, value); } }

        private Guid installationGuid;
        public Guid InstallationGUID { get { return installationGuid; } set { SetPropertyValue(nameof(InstallationGUID), ref installationGuid, value); } }

        private bool brandable;
        public bool Brandable { get { return brandable; } set { SetPropertyValue(nameof(Brandable), ref brandable, value); } }

        private bool customizable;
        public bool Customizable { get { return customizable; } set { SetPropertyValue(nameof(Customizable), ref customizable, value); } }

        private string trialActivationSerial;
        public string TrialActivationSerial { get { return trialActivationSerial; } set { SetPropertyValue(nameof(TrialActivationSerial), ref trialActivationSerial, value); } }

        private string trialHTML;
        public string TrialHTML { get { return trialHTML; } set { SetPropertyValue(nameof(TrialHTML), ref trialHTML, value); } }

        private int trialPeriodDays;
        public int TrialPeriodDays { get { return trialPeriodDays; } set { SetPropertyValue(nameof(TrialPeriodDays), ref trialPeriodDays, value); } }

        private bool reports;
        public bool Reports { get { return reports; } set { SetPropertyValue(nameof(Reports), ref reports, value); } }

        private bool charts;
        public bool Charts { get { return charts; } set { SetPropertyValue(nameof(Charts), ref charts, value); } }

        private bool security;
        public bool Security { get { return security; } set { SetPropertyValue(nameof(Security), ref security, value); } }

        private bool auditTrail;
        public bool AuditTrail { get { return auditTrail; } set { SetPropertyValue(nameof(AuditTrail), ref auditTrail, value); } }

        private bool kpi;
        public bool KPI { get { return kpi; } set { SetPropertyValue(nameof(KPI), ref kpi, value); } }

        private bool stateMachine;
        public bool StateMachine { get { return stateMachine; } set { SetPropertyValue(nameof(StateMachine), ref stateMachine, value); } }

        private bool dashboards;
        public bool Dashboards { get { return dashboards; } set { SetPropertyValue(nameof(Dashboards), ref dashboards, value); } }

        public XPCollection<BO> CustomObjects { get { return GetCollection<BO>(nameof(CustomObjects)); } }

        public XPCollection<BORelation> ObjectRelations { get { return GetCollection<BORelation>(nameof(ObjectRelations)); } }
    }

    public class BORelation : BaseObject
    {
        public BORelation(Session session) : base(session) { }

        public enum RelationTypes { Inner, LeftJoin, Intersect }

        private BO parentBo;
        public BO ParentBO { get { return parentBo; } set { SetPropertyValue(nameof(ParentBO), ref parentBo, value); } }

        private BO childBo;
        public BO ChildBO { get { return childBo; } set { SetPropertyValue(nameof(ChildBO), ref childBo, value); } }

        private RelationTypes relationalType;
        public RelationTypes RelationalType { get { return relationalType; } set { SetPropertyValue(nameof(RelationalType), ref relationalType, value); } }
    }

    /// <summary>A saved layout row of the old format.</summary>
    public class ModelChangeAspect : BaseObject
    {
        public ModelChangeAspect(Session session) : base(session) { }

        private string aspectName;
        public string AspectName { get { return aspectName; } set { SetPropertyValue(nameof(AspectName), ref aspectName, value); } }

        private string xml;
        public string Xml { get { return xml; } set { SetPropertyValue(nameof(Xml), ref xml, value); } }

        private DateTime updateTimestamp;
        public DateTime UpdateTimestamp { get { return updateTimestamp; } set { SetPropertyValue(nameof(UpdateTimestamp), ref updateTimestamp, value); } }
    }

    /// <summary>A saved layout row of the oldest format (whole application model XML).</summary>
    public class SingletonStore : BaseObject
    {
        public SingletonStore(Session session) : base(session) { }

        private string aspect;
        public string Aspect { get { return aspect; } set { SetPropertyValue(nameof(Aspect), ref aspect, value); } }

        private string xmlContent;
        public string XmlContent { get { return xmlContent; } set { SetPropertyValue(nameof(XmlContent), ref xmlContent, value); } }

        private DateTime updateTimestamp;
        public DateTime UpdateTimestamp { get { return updateTimestamp; } set { SetPropertyValue(nameof(UpdateTimestamp), ref updateTimestamp, value); } }
    }
}
