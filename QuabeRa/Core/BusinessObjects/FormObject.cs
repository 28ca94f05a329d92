/*
 * A form in the current project format is held here with change-tracked properties. Every setter
 * goes through SetPropertyValue with its own property name, so edits are tracked and saved with
 * the session. The form owns its fields (FormPropertyObject), each of which owns its own entries
 * and rules. It also owns lists of static texts, hyperlinks, images and browser panes, all fetched
 * by name through GetCollection.
 */
using System.Drawing;
using DevExpress.Xpo;
using QuabeRa.Core.Base;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>A form of a project (or of the form library): its fields, static content and picture.</summary>
    public class FormObject : BusinessObjectBase
    {
        public FormObject(Session session) : base(session) { }

        private string name;
        public string Name { get { return name; } set { SetPropertyValue(nameof(Name), ref name, value); } }

        private string caption;
        public string Caption { get { return caption; } set { SetPropertyValue(nameof(Caption), ref caption, value); } }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private string navigationCategory;
        public string NavigationCategory { get { return navigationCategory; } set { SetPropertyValue(nameof(NavigationCategory), ref navigationCategory, value); } }

        /// <summary>
        /// FormType defaults to BaseObject, the first FormObjectType member, until it is set.
        /// </summary>
        private FormObjectType formType;
        public FormObjectType FormType { get { return formType; } set { SetPropertyValue(nameof(FormType), ref formType, value); } }

        /// <summary>
        /// The picture and its name are two independent properties, and neither is filled from the
        /// other here.
        /// </summary>
        private Image formImage;
        public Image FormImage { get { return formImage; } set { SetPropertyValue(nameof(FormImage), ref formImage, value); } }

        private string formImageName;
        public string FormImageName { get { return formImageName; } set { SetPropertyValue(nameof(FormImageName), ref formImageName, value); } }

        /// <summary>
        /// ShowListDetailViewCommand reads this flag to show its checked state, and the view
        /// model's ToggleListDetailView is what it calls to change it.
        /// </summary>
        private bool showListDetailView;
        public bool ShowListDetailView { get { return showListDetailView; } set { SetPropertyValue(nameof(ShowListDetailView), ref showListDetailView, value); } }

        /// <summary>
        /// As with every collection here, nameof keeps the key passed to GetCollection equal to the
        /// property name.
        /// </summary>
        public XPCollection<FormPropertyObject> Properties { get { return GetCollection<FormPropertyObject>(nameof(Properties)); } }

        public XPCollection<StaticTextObject> StaticTexts { get { return GetCollection<StaticTextObject>(nameof(StaticTexts)); } }

        public XPCollection<StaticHyperlinkObject> Hyperlinks { get { return GetCollection<StaticHyperlinkObject>(nameof(Hyperlinks)); } }

        public XPCollection<StaticImageObject> StaticImages { get { return GetCollection<StaticImageObject>(nameof(StaticImages)); } }

        public XPCollection<BrowserObject> Browser { get { return GetCollection<BrowserObject>(nameof(Browser)); } }
    }
}
