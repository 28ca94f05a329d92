using System.Drawing;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using QuabeRa.Utils.Enums;

namespace QuabeRa.BusinessObjects
{
    // The old format's form (BO) with its fields and static content.
    public class BO : BaseObject
    {
        public BO(Session session) : base(session) { }

        public enum ObjectTypes { None, BaseObjectType, AccessGroupType, AccessPermissionType, FilteredAccessType, FileDataType, NonPersistentType }

        private string boName;
        public string BOName { get { return boName; } set { SetPropertyValue(nameof(BOName), ref boName, value); } }

        private string caption;
        public string Caption { get { return caption; } set { SetPropertyValue(nameof(Caption), ref caption, value); } }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private string navigationCategory;
        public string NavigationCategory { get { return navigationCategory; } set { SetPropertyValue(nameof(NavigationCategory), ref navigationCategory, value); } }

        private string imageName;
        public string ImageName { get { return imageName; } set { SetPropertyValue(nameof(ImageName), ref imageName, value); } }

        private ObjectTypes customObjectType;
        public ObjectTypes CustomObjectType { get { return customObjectType; } set { SetPropertyValue(nameof(CustomObjectType), ref customObjectType, value); } }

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

        private string propertyName;
        public string PropertyName { get { return propertyName; } set { SetPropertyValue(nameof(PropertyName), ref propertyName, value); } }

        private string propertyCaption;
        public string PropertyCaption { get { return propertyCaption; } set { SetPropertyValue(nameof(PropertyCaption), ref propertyCaption, value); } }

        private string propertyDescription;
        public string PropertyDescription { get { return propertyDescription; } set { SetPropertyValue(nameof(PropertyDescription), ref propertyDescription, value); } }

        private Editors propertyEditor;
        public Editors PropertyEditor { get { return propertyEditor; } set { SetPropertyValue(nameof(PropertyEditor), ref propertyEditor, value); } }

        private bool defaultProperty;
        public bool DefaultProperty { get { return defaultProperty; } set { SetPropertyValue(nameof(DefaultProperty), ref defaultProperty, value); } }

        private bool visibleInDetail;
        public bool VisibleInDetail { get { return visibleInDetail; } set { SetPropertyValue(nameof(VisibleInDetail), ref visibleInDetail, value); } }

        private bool visibleInList;
        public bool VisibleInList { get { return visibleInList; } set { SetPropertyValue(nameof(VisibleInList), ref visibleInList, value); } }

        private bool visibleInListLookup;
        public bool VisibleInListLookup { get { return visibleInListLookup; } set { SetPropertyValue(nameof(VisibleInListLookup), ref visibleInListLookup, value); } }

        public XPCollection<BOPropertyItem> PropertyItems { get { return GetCollection<BOPropertyItem>(nameof(PropertyItems)); } }

        public XPCollection<PropertyRule> Rules { get { return GetCollection<PropertyRule>(nameof(Rules)); } }
    }

    public class BOPropertyItem : BaseObject
    {
        public BOPropertyItem(Session session) : base(session) { }

        private string caption;
        public string Caption { get { return caption; } set { SetPropertyValue(nameof(Caption), ref caption, value); } }

        private string itemValue;
        public string ItemValue { get { return itemValue; } set { SetPropertyValue(nameof(ItemValue), ref itemValue, value); } }
    }

    public class PropertyRule : BaseObject
    {
        public PropertyRule(Session session) : base(session) { }

        public enum RuleContextType { InNew, InEdit }

        private RuleContextType ruleType;
        public RuleContextType RuleType { get { return ruleType; } set { SetPropertyValue(nameof(RuleType), ref ruleType, value); } }

        private bool ruleUnique;
        public bool RuleUnique { get { return ruleUnique; } set { SetPropertyValue(nameof(RuleUnique), ref ruleUnique, value); } }

        private bool ruleRange;
        public bool RuleRange { get { return ruleRange; } set { SetPropertyValue(nameof(RuleRange), ref ruleRange, value); } }

        private string ruleRangeMinimum;
        public string RuleRangeMinimum { get { return ruleRangeMinimum; } set { SetPropertyValue(nameof(RuleRangeMinimum), ref ruleRangeMinimum, value); } }

        private string ruleRangeMaximum;
        public string RuleRangeMaximum { get { return ruleRangeMaximum; } set { SetPropertyValue(nameof(RuleRangeMaximum), ref ruleRangeMaximum, value); } }

        private bool ruleStringComparison;
        public bool RuleStringComparison { get { return ruleStringComparison; } set { SetPropertyValue(nameof(RuleStringComparison), ref ruleStringComparison, value); } }
    }

    public class Calculation : BaseObject
    {
        public Calculation(Session session) : base(session) { }

        private string calcName;
        public string CalcName { get { return calcName; } set { SetPropertyValue(nameof(CalcName), ref calcName, value); } }

        private string captionName;
        public string CaptionName { get { return captionName; } set { SetPropertyValue(nameof(CaptionName), ref captionName, value); } }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private FieldTypes propertyType;
        public FieldTypes PropertyType { get { return propertyType; } set { SetPropertyValue(nameof(PropertyType), ref propertyType, value); } }

        private string expression;
        public string Expression { get { return expression; } set { SetPropertyValue(nameof(Expression), ref expression, value); } }
    }

    public class StaticText : BaseObject
    {
        public StaticText(Session session) : base(session) { }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private string rtf;
        public string RTF { get { return rtf; } set { SetPropertyValue(nameof(RTF), ref rtf, value); } }
    }

    public class StaticHyperlink : BaseObject
    {
        public StaticHyperlink(Session session) : base(session) { }

        private string hyperlinkCaption;
        public string HyperlinkCaption { get { return hyperlinkCaption; } set { SetPropertyValue(nameof(HyperlinkCaption), ref hyperlinkCaption, value); } }

        private string hyperlinkURL;
        public string HyperlinkURL { get { return hyperlinkURL; } set { SetPropertyValue(nameof(HyperlinkURL), ref hyperlinkURL, value); } }
    }

    public class StaticImage : BaseObject
    {
        public StaticImage(Session session) : base(session) { }

        private Image image;
        public Image Image { get { return image; } set { SetPropertyValue(nameof(Image), ref image, value); } }

        private string url;
        public string URL { get { return url; } set { SetPropertyValue(nameof(URL), ref url, value); } }
    }

    public class StaticBrowser : BaseObject
    {
        public StaticBrowser(Session session) : base(session) { }

        private string url;
        public string URL { get { return url; } set { SetPropertyValue(nameof(URL), ref url, value); } }
    }
}
