/*
 * The project record of the current format holds the titles, version, skin, interface style, icon,
 * splash image and install id. It owns the project's forms, the relations between those forms and
 * its add-on list. Every setter goes through SetPropertyValue, so edits are tracked and saved with
 * the session. Unlike the old Software record, it keeps no per-feature flags or trial fields on
 * itself.
 */
using System.Drawing;
using System;
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>The one project record of a project file.</summary>
    public class SoftwareObject : BusinessObjectBase
    {
        public SoftwareObject(Session session) : base(session) { }

        /// <summary>
        /// Tabbed is the first member, so a new record starts as Tabbed. The nested enum has the
        /// same member order as the old format's DocumentInterface.
        /// </summary>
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

        /// <summary>
        /// InstallationGUID is held as a Guid value and is never generated here; it keeps whatever
        /// value is assigned to it.
        /// </summary>
        private Guid installationGuid;
        public Guid InstallationGUID { get { return installationGuid; } set { SetPropertyValue(nameof(InstallationGUID), ref installationGuid, value); } }

        private bool brandable;
        public bool Brandable { get { return brandable; } set { SetPropertyValue(nameof(Brandable), ref brandable, value); } }

        private bool customizable;
        public bool Customizable { get { return customizable; } set { SetPropertyValue(nameof(Customizable), ref customizable, value); } }

        /// <summary>
        /// Forms and FormRelations are separate lists, so the forms a relation names are expected
        /// to also be in Forms.
        /// </summary>
        public XPCollection<FormObject> Forms { get { return GetCollection<FormObject>(nameof(Forms)); } }

        public XPCollection<FormRelationObject> FormRelations { get { return GetCollection<FormRelationObject>(nameof(FormRelations)); } }

        /// <summary>
        /// Add-ons are a list of entries rather than fixed flags, so each SoftwareComponent can
        /// appear with its own IsEnabled value.
        /// </summary>
        public XPCollection<SoftwareAddonObject> Addons { get { return GetCollection<SoftwareAddonObject>(nameof(Addons)); } }
    }
}
