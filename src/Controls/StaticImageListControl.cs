using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A form's images (banners): the picture, chosen from a file with a double-click on it, and
    /// the URL it links to.
    /// </summary>
    public class StaticImageListControl : StaticListControlBase<StaticImageObject>
    {
        public StaticImageListControl()
        {
            Text = "Images";
            grid.RowTemplate.Height = 48;
            grid.Columns.Add(new DataGridViewImageColumn { DataPropertyName = nameof(StaticImageObject.Image), HeaderText = "Image (double-click)", ImageLayout = DataGridViewImageCellLayout.Zoom, DefaultCellStyle = { NullValue = null } });
            AddColumn(nameof(StaticImageObject.URL), "URL");
            grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 0) ChooseImage();
            };
        }

        public void Initialize(FormObject form)
        {
            Initialize(form.StaticImages, s => new StaticImageObject(s));
        }

        private void ChooseImage()
        {
            using (var dialog = new XtraOpenFileDialog())
            {
                dialog.Filter = "Images (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A copy, so the file is not kept open.
                    using (var image = Image.FromFile(dialog.FileName))
                    {
                        Current.Image = new Bitmap(image);
                    }
                    source.ResetCurrentItem();
                }
            }
        }
    }
}
