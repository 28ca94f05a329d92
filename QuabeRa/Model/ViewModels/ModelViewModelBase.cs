using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Model.Controls;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.Models;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.Visuals;
using QuabeRa.Utils;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Model.ViewModels
{
    /// <summary>
    /// The designer of one project: its forms (with their fields) and relations as models, the
    /// selection, the tools and the view. Every action of the diagram, the toolbox and the ribbon is
    /// a member here. No field has a WPF type (Mono would refuse to load the class): the diagram is
    /// kept as an object and only made when Control is read.
    /// </summary>
    public abstract class ModelViewModelBase : ViewModelBase, ISchemaViewModel
    {
        public const double MinZoom = 0.25, MaxZoom = 4;
        private static readonly string[] FieldNames = { "PropertyName", "PropertyCaption", "PropertyDescription", "PropertyEditor", "VisibleInDetail", "VisibleInList", "VisibleInListLookup" };

        protected SoftwareObject softwareProject;
        private object control;
        private bool isNew;
        private RelationTypes? relationTool;
        private bool isPanning;
        private IFormModel connectFrom;

        public List<FormShape> Shapes { get; } = new List<FormShape>();
        public List<RelationModel> Relations { get; } = new List<RelationModel>();
        public IFormModel SelectedForm { get; private set; }
        public EditorModel SelectedEditor { get; private set; }
        public double Zoom { get; private set; } = 1;
        public double OffsetX { get; private set; }
        public double OffsetY { get; private set; }

        public Session Session
        {
            get { return softwareProject?.Session; }
        }

        /// <summary>Whether the project's session holds changes not yet committed.</summary>
        public bool NeedSave
        {
            get { return Session != null && Session.GetObjectsToSave().Count > 0; }
        }

        /// <summary>The diagram (WPF), made on first use.</summary>
        public ModelControl Control
        {
            get { return (ModelControl)(control ?? (control = new ModelControl(this))); }
        }

        /// <summary>The FormPropertyObject of the selected field.</summary>
        public FormPropertyObject SelectedProperty
        {
            get { return SelectedEditor == null ? null : GetForm(SelectedForm)?.Properties.FirstOrDefault(p => p.Id == SelectedEditor.EditorId); }
        }

        /// <summary>The relationship tool in use (the next two forms clicked are connected); null is the selection tool.</summary>
        public RelationTypes? RelationTool
        {
            get { return relationTool; }
            set
            {
                relationTool = value;
                connectFrom = null;
                if (value != null)
                    isPanning = false;
                RaisePropertyChanged(nameof(RelationTool));
            }
        }

        /// <summary>The pan tool: dragging the diagram moves the view instead of selecting.</summary>
        public bool IsPanning
        {
            get { return isPanning; }
            set
            {
                isPanning = value;
                if (value)
                    relationTool = null;
                RaisePropertyChanged(nameof(IsPanning));
            }
        }

        /// <summary>True from Initialize of a project whose session was unsaved (a new project) until the first Save.</summary>
        public bool IsNew()
        {
            return isNew;
        }

        public void Save()
        {
            Session.CommitTransaction();
            isNew = false;
            RaisePropertyChanged(nameof(NeedSave));
        }

        /// <summary>Loads the project's forms, their fields and the relations into the designer's models.</summary>
        public void Initialize(SoftwareObject project)
        {
            softwareProject = project;
            isNew = NeedSave;
            Shapes.Clear();
            Relations.Clear();
            SelectedForm = null;
            SelectedEditor = null;
            foreach (var form in project.Forms)
            {
                var model = new FormModel();
                foreach (var p in form.Properties)
                    model.AddItem(ToEditor(p, new EditorModel()));
                Shapes.Add(new FormShape { Model = model, Form = form });
            }
            foreach (var rel in project.FormRelations)
                AddRelation(rel);
            RefreshLayout();
        }

        public FormObject GetForm(IFormModel model)
        {
            return GetFormContainer(model)?.Form;
        }

        public FormShape GetFormContainer(IFormModel model)
        {
            return Shapes.FirstOrDefault(s => s.Model == model);
        }

        /// <summary>Selects the first form whose name or caption holds the text (any case) and scrolls it into view.</summary>
        public void FindForm(string text)
        {
            var shape = Shapes.FirstOrDefault(s => Holds(s.Form.Name, text) || Holds(s.Form.Caption, text));
            if (shape != null)
            {
                OffsetX = 40 - shape.X * Zoom;
                OffsetY = 40 - shape.Y * Zoom;
                Select(shape.Model, null);
            }
        }

        /// <summary>
        /// A click on a form (null: on the background): it becomes the selection. With a relationship
        /// tool, the first form clicked is the parent and the next other one is connected to it.
        /// </summary>
        public void SelectForm(IFormModel model)
        {
            if (relationTool != null && model != null)
            {
                if (connectFrom != null && connectFrom != model)
                    Connect(connectFrom, model);
                else
                    connectFrom = model;
            }
            Select(model, null);
        }

        /// <summary>A click on a field of a form: the form is clicked, then the field selected.</summary>
        public void SelectEditor(IFormModel model, EditorModel editor)
        {
            SelectForm(model);
            Select(model, editor);
        }

        /// <summary>
        /// Adds a toolbox item at (x, y): its form comes from GetNewFormObject, a blank form gets the
        /// item's type, and a form without a name gets a new one. The form joins the project.
        /// </summary>
        public IFormModel AddToolboxItem(FormToolboxItem item, double x, double y)
        {
            var model = new FormModel();
            var shape = new FormShape { Model = model, LibraryId = (item as LibraryToolboxItem)?.LibraryId, X = x, Y = y };
            Shapes.Add(shape);
            var form = GetNewFormObject(model, Session);
            if (string.IsNullOrEmpty(shape.LibraryId))
                form.FormType = (FormObjectType)Enum.Parse(typeof(FormObjectType), item.FormType);
            if (string.IsNullOrEmpty(form.Name))
            {
                int n = 1;
                while (softwareProject.Forms.Any(f => f.Name == form.FormType.ToString() + n))
                    n++;
                form.Name = form.FormType.ToString() + n;
            }
            if (string.IsNullOrEmpty(form.Caption))
                form.Caption = form.Name;
            shape.Form = form;
            softwareProject.Forms.Add(form);
            Select(model, null);
            return model;
        }

        /// <summary>Adds a relation of the current relationship tool's kind between two forms, then returns to the selection tool.</summary>
        public FormRelationObject Connect(IFormModel parent, IFormModel child)
        {
            var from = GetFormContainer(parent);
            var to = GetFormContainer(child);
            if (relationTool == null || from == null || to == null || from == to)
                return null;
            var rel = new FormRelationObject(Session) { ParentForm = from.Form, ChildForm = to.Form, RelationalType = relationTool.Value };
            softwareProject.FormRelations.Add(rel);
            AddRelation(rel);
            RelationTool = null;
            return rel;
        }

        /// <summary>Deletes the selected form with its fields and its relations.</summary>
        public void RemoveSelectedForm()
        {
            var shape = GetFormContainer(SelectedForm);
            if (shape == null)
                return;
            foreach (var rel in Relations.Where(r => r.Parent == shape || r.Child == shape).ToList())
            {
                softwareProject.FormRelations.Remove(rel.Relation);
                rel.Relation.Delete();
                Relations.Remove(rel);
            }
            foreach (var p in shape.Form.Properties.ToList())
                p.Delete();
            softwareProject.Forms.Remove(shape.Form);
            shape.Form.Delete();
            Shapes.Remove(shape);
            Select(null, null);
        }

        public void PanBy(double dx, double dy)
        {
            OffsetX += dx;
            OffsetY += dy;
            RaisePropertyChanged(nameof(OffsetX));
        }

        public void ZoomIn()
        {
            SetZoom(Zoom + 0.25);
        }

        public void ZoomOut()
        {
            SetZoom(Zoom - 0.25);
        }

        /// <summary>Places the forms in a grid (rows as tall as their biggest form) and resets the view.</summary>
        public void RefreshLayout()
        {
            int cols = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Shapes.Count)));
            double y = 40;
            for (int i = 0; i < Shapes.Count; i += cols)
            {
                var row = Shapes.Skip(i).Take(cols).ToList();
                for (int c = 0; c < row.Count; c++)
                {
                    row[c].X = 40 + c * 260;
                    row[c].Y = y;
                }
                y += 80 + 18 * row.Max(s => s.Model.Items.Count);
            }
            OffsetX = OffsetY = 0;
            RaisePropertyChanged(nameof(Shapes));
        }

        public void ToggleListDetailView()
        {
            var form = GetForm(SelectedForm);
            if (form != null)
            {
                form.ShowListDetailView = !form.ShowListDetailView;
                RaisePropertyChanged(nameof(SelectedForm));
            }
        }

        #region Dialogs (changes are kept only on OK)

        public void EditForm()
        {
            var form = GetForm(SelectedForm);
            if (form != null && Edit(PropertyEditControl.For(form, "Name", "Caption", "Description", "FormType", "FormImage", "FormImageName", "NavigationCategory"), form))
                RaisePropertyChanged(nameof(Shapes));
        }

        /// <summary>A new field (visible everywhere by default) is added to the selected form on OK.</summary>
        public void AddEditor()
        {
            var form = GetForm(SelectedForm);
            if (form == null)
                return;
            var control = new PropertyEditControl(typeof(FormPropertyObject), n => n.StartsWith("Visible") ? (object)true : n == "PropertyName" ? "Field" + (form.Properties.Count + 1) : null, FieldNames);
            if (ShowMessage(control) == DialogResult.OK)
            {
                var p = new FormPropertyObject(Session);
                control.Apply(p);
                form.Properties.Add(p);
                var editor = ToEditor(p, new EditorModel());
                SelectedForm.AddItem(editor);
                Select(SelectedForm, editor);
            }
        }

        public void EditEditor()
        {
            var p = SelectedProperty;
            if (p != null && Edit(PropertyEditControl.For(p, FieldNames), p))
            {
                ToEditor(p, SelectedEditor);
                RaisePropertyChanged(nameof(Shapes));
            }
        }

        public void RemoveEditor()
        {
            var p = SelectedProperty;
            if (p == null)
                return;
            GetForm(SelectedForm).Properties.Remove(p);
            p.Delete();
            SelectedForm.Items.Remove(SelectedEditor);
            Select(SelectedForm, null);
        }

        public void EditRules()
        {
            var p = SelectedProperty;
            if (p != null)
                EditList(p.Rules, () => new FormPropertyRuleObject(Session), "Rule", "RuleType", "RuleUnique", "RuleRange", "RuleRangeMinimum", "RuleRangeMaximum", "RuleStringComparison");
        }

        public void EditItems()
        {
            var p = SelectedProperty;
            if (p != null)
                EditList(p.PropertyItems, () => new FormPropertyItemObject(Session), "Item", "Caption", "ItemValue");
        }

        public void EditFormula()
        {
            var p = SelectedProperty;
            if (p != null)
                Edit(PropertyEditControl.For(p, "PropertyType", "CalcExpression"), p);
        }

        #endregion

        /// <summary>The form for a dropped toolbox item; container is already on the diagram. A blank form by default.</summary>
        protected virtual FormObject GetNewFormObject(IFormModel container, Session uow)
        {
            return new FormObject(uow);
        }

        /// <summary>Shows a dialog's control through the parent view model (an IMainViewModel); without one it is not shown (Cancel).</summary>
        protected virtual DialogResult ShowMessage(UserControl control)
        {
            return (((ISupportParentViewModel)this).ParentViewModel as IMainViewModel)?.ShowMessage(control) ?? DialogResult.Cancel;
        }

        private bool Edit(PropertyEditControl control, object target)
        {
            if (ShowMessage(control) != DialogResult.OK)
                return false;
            control.Apply(target);
            return true;
        }

        private void EditList<T>(XPCollection<T> list, Func<T> create, string caption, params string[] names) where T : PersistentBase
        {
            var control = new ListEditControl(typeof(T), list, caption, names);
            if (ShowMessage(control) == DialogResult.OK)
                control.Apply(list, create);
        }

        private void Select(IFormModel model, EditorModel editor)
        {
            SelectedForm = model;
            SelectedEditor = editor;
            RaisePropertyChanged(nameof(SelectedForm));
        }

        private void SetZoom(double zoom)
        {
            Zoom = Math.Max(MinZoom, Math.Min(MaxZoom, zoom));
            RaisePropertyChanged(nameof(Zoom));
        }

        private void AddRelation(FormRelationObject rel)
        {
            var parent = Shapes.FirstOrDefault(s => s.Form == rel.ParentForm);
            var child = Shapes.FirstOrDefault(s => s.Form == rel.ChildForm);
            if (parent != null && child != null)
                Relations.Add(new RelationModel { Parent = parent, Child = child, Relation = rel });
        }

        private static EditorModel ToEditor(FormPropertyObject p, EditorModel editor)
        {
            editor.Editor = p.PropertyEditor.GetDescription();
            editor.Name = p.PropertyName;
            editor.EditorId = p.Id;
            return editor;
        }

        private static bool Holds(string value, string text)
        {
            return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
