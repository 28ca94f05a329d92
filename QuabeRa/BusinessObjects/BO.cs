/*
 * The old project format's form data lives in these persistent classes, and they hold data only. A
 * BO owns its fields (BOProperty), calculations, static texts, hyperlinks, images and browser
 * panes. Each BOProperty in turn owns its dropdown entries (BOPropertyItem) and validation rules
 * (PropertyRule). Every child list is fetched from the object's session through GetCollection,
 * keyed by the property's own name. The nested enums ObjectTypes and RuleContextType are separate
 * types from those in QuabeRa.Core.Enums, even where their members match.
 */
using System.Drawing;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using QuabeRa.Utils.Enums;

namespace QuabeRa.BusinessObjects
{
    // The old format's form (BO) with its fields and static content. The old format is only read
    // (ProjectUpdateHelper), so its values need no change tracking: plain properties.
    public class BO : BaseObject
    {
        /// <summary>
        /// Every persistent class here takes the Session that loads or creates it and passes it to
        /// BaseObject; without it the object cannot be read from or saved to a file.
        /// </summary>
        public BO(Session session) : base(session) { }

        /// <summary>
        /// Enum values are stored by their number, so reordering or inserting members changes what
        /// existing files mean. None is first, so an object with no type set reads back as None.
        /// </summary>
        public enum ObjectTypes { None, BaseObjectType, AccessGroupType, AccessPermissionType, FilteredAccessType, FileDataType, NonPersistentType }

        public string BOName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string NavigationCategory { get; set; }
        public string ImageName { get; set; }
        public ObjectTypes CustomObjectType { get; set; }

        /// <summary>
        /// GetCollection looks the collection up by the string it is given. Using nameof keeps that
        /// string equal to the property name if the property is renamed, and every collection
        /// property below follows the same pattern.
        /// </summary>
        public XPCollection<BOProperty> BOProperties { get { return GetCollection<BOProperty>(nameof(BOProperties)); } }

        public XPCollection<Calculation> Calculations { get { return GetCollection<Calculation>(nameof(Calculations)); } }

        public XPCollection<StaticText> StaticTexts { get { return GetCollection<StaticText>(nameof(StaticTexts)); } }

        public XPCollection<StaticHyperlink> Hyperlinks { get { return GetCollection<StaticHyperlink>(nameof(Hyperlinks)); } }

        public XPCollection<StaticImage> StaticImages { get { return GetCollection<StaticImage>(nameof(StaticImages)); } }

        public XPCollection<StaticBrowser> Browser { get { return GetCollection<StaticBrowser>(nameof(Browser)); } }
    }

    public class BOProperty : BaseObject
    {
        public BOProperty(Session session) : base(session) { }

        public string PropertyName { get; set; }
        public string PropertyCaption { get; set; }
        public string PropertyDescription { get; set; }
        /// <summary>
        /// PropertyEditor uses the Editors enum from QuabeRa.Utils.Enums, not the Core
        /// PropertyEditorType.
        /// </summary>
        public Editors PropertyEditor { get; set; }
        public bool DefaultProperty { get; set; }
        public bool VisibleInDetail { get; set; }
        public bool VisibleInList { get; set; }
        public bool VisibleInListLookup { get; set; }

        public XPCollection<BOPropertyItem> PropertyItems { get { return GetCollection<BOPropertyItem>(nameof(PropertyItems)); } }

        public XPCollection<PropertyRule> Rules { get { return GetCollection<PropertyRule>(nameof(Rules)); } }
    }

    public class BOPropertyItem : BaseObject
    {
        public BOPropertyItem(Session session) : base(session) { }

        public string Caption { get; set; }
        public string ItemValue { get; set; }
    }

    public class PropertyRule : BaseObject
    {
        public PropertyRule(Session session) : base(session) { }

        /// <summary>
        /// This nested enum has the same members in the same order as
        /// QuabeRa.Core.Enums.RuleContextType (InNew, InEdit), so a stored number means the same
        /// context in both.
        /// </summary>
        public enum RuleContextType { InNew, InEdit }

        public RuleContextType RuleType { get; set; }
        public bool RuleUnique { get; set; }
        public bool RuleRange { get; set; }
        /// <summary>
        /// The range limits are kept as plain strings and nothing here parses or compares them, so
        /// a limit of any kind fits the same column.
        /// </summary>
        public string RuleRangeMinimum { get; set; }
        public string RuleRangeMaximum { get; set; }
        public bool RuleStringComparison { get; set; }
    }

    public class Calculation : BaseObject
    {
        public Calculation(Session session) : base(session) { }

        public string CalcName { get; set; }
        public string CaptionName { get; set; }
        public string Description { get; set; }
        public FieldTypes PropertyType { get; set; }
        /// <summary>
        /// The expression text is stored as entered, and nothing in this class checks it.
        /// </summary>
        public string Expression { get; set; }
    }

    public class StaticText : BaseObject
    {
        public StaticText(Session session) : base(session) { }

        public string Description { get; set; }
        /// <summary>
        /// RTF holds the rich-text markup as a single string, while Description is a separate
        /// plain-text field.
        /// </summary>
        public string RTF { get; set; }
    }

    public class StaticHyperlink : BaseObject
    {
        public StaticHyperlink(Session session) : base(session) { }

        public string HyperlinkCaption { get; set; }
        public string HyperlinkURL { get; set; }
    }

    public class StaticImage : BaseObject
    {
        public StaticImage(Session session) : base(session) { }

        /// <summary>
        /// An image row carries both the picture itself and a URL string, each of which is
        /// optional.
        /// </summary>
        public Image Image { get; set; }
        public string URL { get; set; }
    }

    public class StaticBrowser : BaseObject
    {
        public StaticBrowser(Session session) : base(session) { }

        public string URL { get; set; }
    }
}
