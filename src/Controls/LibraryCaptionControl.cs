using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// The caption of a form in the form library.
    /// </summary>
    public class LibraryCaptionControl : EditorControlBase
    {
        private readonly TextEdit txtCaption;

        public LibraryCaptionControl()
        {
            Text = "Library Form";
            txtCaption = AddRow("Caption", new TextEdit());
        }

        public void Initialize(FormObject form)
        {
            Bind(txtCaption, form, nameof(FormObject.Caption));
        }
    }
}
