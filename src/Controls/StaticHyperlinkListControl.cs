/*
 * Shows a form's hyperlinks as caption and URL columns. Add makes each new hyperlink in the form's
 * session through the factory passed to the base class.
 */
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A form's hyperlinks: caption and URL.
    /// </summary>
    public class StaticHyperlinkListControl : StaticListControlBase<StaticHyperlinkObject>
    {
        public StaticHyperlinkListControl()
        {
            Text = "Hyperlinks";
            AddColumn(nameof(StaticHyperlinkObject.HyperlinkCaption), "Caption");
            AddColumn(nameof(StaticHyperlinkObject.HyperlinkURL), "URL");
        }

        public void Initialize(FormObject form)
        {
            Initialize(form.Hyperlinks, s => new StaticHyperlinkObject(s));
        }
    }
}
