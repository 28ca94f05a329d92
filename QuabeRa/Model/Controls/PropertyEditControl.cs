/*
 * Builds a two-column table with a label and an editor for each named property. Start values come
 * from a callback, and the kind of editor is chosen from the property's type. The editors are kept
 * by property name; Apply reads each one back and writes it to a target through reflection on the
 * type given at construction. Every editor raises ValueChanged, so a host can apply on each change
 * as well as once at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuabeRa.Model.Controls
{
    /// <summary>
    /// Edits a copy of some properties of an object: one labelled editor per property (named after
    /// it), chosen by its type. Apply writes the values that differ to a target object.
    /// </summary>
    public class PropertyEditControl : UserControl
    {
        private readonly Type type;
        /// <summary>
        /// Editors by property name. Apply visits every entry.
        /// </summary>
        private readonly Dictionary<string, Control> editors = new Dictionary<string, Control>();

        /// <summary>value(name) gives a property's first value; null means its type's default.</summary>
        public PropertyEditControl(Type type, Func<string, object> value, params string[] names)
        {
            this.type = type;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var name in names)
            {
                // Every name must be a public property of type; otherwise GetProperty returns null
                // and this line throws.
                var editor = CreateEditor(type.GetProperty(name).PropertyType, name, value(name));
                editor.Name = name;
                editor.Dock = DockStyle.Fill;
                // The regex inserts a space at each lower-to-upper case boundary, so
                // "SoftwareTitle" is labelled "Software Title".
                table.Controls.Add(new LabelControl { Text = Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "), AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(editor);
                editors[name] = editor;
            }
            Controls.Add(table);
            // The height allows 40 plus 34 per row, and 60 more when a FormImage editor is shown,
            // capped at 520. Eleven properties give 40 + 374 = 414; rows beyond the cap scroll.
            Size = new Size(460, Math.Min(520, 40 + 34 * names.Length + (editors.ContainsKey("FormImage") ? 60 : 0)));
        }

        /// <summary>Raised when the user changes a value.</summary>
        public event EventHandler ValueChanged;

        public static PropertyEditControl For(object source, params string[] names)
        {
            // Start values are read by reflection from the source's runtime type, which also
            // becomes the type that Apply writes through.
            return new PropertyEditControl(source.GetType(), n => source.GetType().GetProperty(n).GetValue(source), names);
        }

        public void Apply(object target)
        {
            foreach (var pair in editors)
            {
                var property = type.GetProperty(pair.Key);
                var value = ReadValue(pair.Value);
                var current = property.GetValue(target);
                // Only differing values are set, so unchanged properties are never written. An
                // empty text box against a null property also counts as unchanged, which keeps
                // null instead of writing "".
                if (!Equals(value, current) && !("".Equals(value) && current == null))
                    property.SetValue(target, value);
            }
        }

        private Control CreateEditor(Type propertyType, string name, object value)
        {
            EventHandler changed = (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            if (propertyType == typeof(bool))
            {
                // A missing or non-bool value leaves the box unchecked.
                var check = new CheckEdit { Checked = value as bool? ?? false };
                check.CheckedChanged += changed;
                return check;
            }
            if (propertyType.IsEnum)
            {
                var combo = new ComboBoxEdit { DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Properties.Items.AddRange(Enum.GetValues(propertyType).Cast<object>().ToArray());
                // Null selects the enum's first declared value.
                combo.EditValue = value ?? Enum.GetValues(propertyType).GetValue(0);
                combo.SelectedIndexChanged += changed;
                return combo;
            }
            if (propertyType == typeof(Image))
            {
                // A click loads a picture from a file.
                var picture = new PictureEdit { EditValue = value, Height = 90 };
                picture.Click += (s, e) =>
                {
                    using (var dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.ico" })
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            picture.EditValue = Image.FromFile(dialog.FileName);
                            changed(s, e);
                        }
                    }
                };
                return picture;
            }
            // Descriptions and expressions get several lines.
            TextEdit text = name.Contains("Description") || name.Contains("Expression") ? new MemoEdit { Height = 60 } : new TextEdit();
            // A value that isn't a string shows as empty text.
            text.Text = value as string ?? "";
            text.TextChanged += changed;
            return text;
        }

        private static object ReadValue(Control editor)
        {
            // The specific editor kinds are checked before the Text fallback, so a combo returns
            // its enum value rather than its display text and a check box returns a bool.
            if (editor is CheckEdit)
                return ((CheckEdit)editor).Checked;
            if (editor is ComboBoxEdit)
                return ((ComboBoxEdit)editor).EditValue;
            if (editor is PictureEdit)
                return ((PictureEdit)editor).EditValue as Image;
            return editor.Text;
        }
    }
}
