/*
 * Fills the tab with a property editor for the project's settings and a checked list of add-ons.
 * Both write straight to the project as the user changes them, with no separate save step. Calling
 * Initialize again disposes the previous controls first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;

namespace QuabeRa.Model.Controls
{
    /// <summary>The Software tab: the project's settings, written to the SoftwareObject as they are changed.</summary>
    public class SoftwareControl : UserControl
    {
        public void Initialize(SoftwareObject project)
        {
            foreach (Control old in Controls.Cast<Control>().ToList())
                old.Dispose();
            var settings = PropertyEditControl.For(project, "SoftwareTitle", "ProjectName", "ProjectDescription", "Category", "SoftwareVersion", "IconPath", "ImageSplashScreen", "SoftwareInterface", "SoftwareSkin", "Brandable", "Customizable");
            settings.Dock = DockStyle.Fill;
            // Every change applies the whole editor, but Apply only writes the properties whose
            // values differ.
            settings.ValueChanged += (s, e) => settings.Apply(project);
            // An add-on is checked while the project has it enabled; checking one adds it when missing.
            var addons = new CheckedListBox { Dock = DockStyle.Right, Width = 200, Name = "Addons", CheckOnClick = true };
            foreach (SoftwareComponent component in Enum.GetValues(typeof(SoftwareComponent)))
                addons.Items.Add(component, project.Addons.Any(a => a.Addon == component && a.IsEnabled));
            addons.ItemCheck += (s, e) =>
            {
                var component = (SoftwareComponent)addons.Items[e.Index];
                var addon = project.Addons.FirstOrDefault(a => a.Addon == component);
                if (addon == null)
                {
                    // A missing add-on is created in the project's own session.
                    addon = new SoftwareAddonObject(project.Session) { Addon = component };
                    project.Addons.Add(addon);
                }
                // ItemCheck fires before the check state changes, so e.NewValue is used rather
                // than the list's current state.
                addon.IsEnabled = e.NewValue == CheckState.Checked;
            };
            Controls.AddRange(new Control[] { settings, addons });
        }
    }
}
