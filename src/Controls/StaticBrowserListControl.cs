using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A form's browser pages: the URL of each.
    /// </summary>
    public class StaticBrowserListControl : StaticListControlBase<BrowserObject>
    {
        public StaticBrowserListControl()
        {
            Text = "Browser";
            AddColumn(nameof(BrowserObject.URL), "URL");
        }

        public void Initialize(FormObject form)
        {
            Initialize(form.Browser, s => new BrowserObject(s));
        }
    }
}
