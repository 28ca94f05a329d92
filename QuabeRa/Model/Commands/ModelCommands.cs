/*
 * These are the design surface's menu and toolbar commands, each a thin wrapper around a
 * ModelViewModelBase. Execute calls one view-model method or sets one property, and CanExecute
 * enables the command from the view model's state. The shared bases give the checks:
 * FormCommandBase needs a selected form, and EditorCommandBase needs a selected field.
 * RelationToolCommandBase needs more than one shape and sets the relation kind. The relation tool
 * and the pan tool are separate pieces of state that different commands set and clear.
 */
using QuabeRa.Commands;
using QuabeRa.Core.Enums;
using QuabeRa.Model.ViewModels;

namespace QuabeRa.Model.Commands
{
    /// <summary>A command that applies to the selected form.</summary>
    public abstract class FormCommandBase : CommandBase<ModelViewModelBase>
    {
        protected FormCommandBase(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override bool CanExecute()
        {
            // A form must be selected; any command derived from this base stays disabled until one
            // is.
            return ViewModel.SelectedForm != null;
        }
    }

    /// <summary>A command that applies to the selected field.</summary>
    public abstract class EditorCommandBase : CommandBase<ModelViewModelBase>
    {
        protected EditorCommandBase(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override bool CanExecute()
        {
            // A field must be selected. EditorItemsCommand and EditorFormulaCommand replace this
            // check with stricter ones of their own.
            return ViewModel.SelectedProperty != null;
        }
    }

    /// <summary>Takes up a relationship tool; it needs two forms to connect.</summary>
    public abstract class RelationToolCommandBase : CommandBase<ModelViewModelBase>
    {
        /// <summary>
        /// The relation kind is fixed when the command is built, so each subclass always sets the
        /// same tool.
        /// </summary>
        private readonly RelationTypes kind;

        protected RelationToolCommandBase(ModelViewModelBase viewModel, RelationTypes kind) : base(viewModel)
        {
            this.kind = kind;
        }

        public override void Execute()
        {
            // This only sets the active tool; the relation itself is created elsewhere, once forms
            // are connected on the surface.
            ViewModel.RelationTool = kind;
        }

        public override bool CanExecute()
        {
            // At least two shapes are needed to connect. With 0 or 1 shape on the surface the
            // command is disabled, and with 2 it is enabled.
            return ViewModel.Shapes.Count > 1;
        }
    }

    public class EnableOneToOneCommand : RelationToolCommandBase
    {
        /// <summary>
        /// One-to-one maps to RelationTypes.Inner, whose description is "One to One".
        /// </summary>
        public EnableOneToOneCommand(ModelViewModelBase viewModel) : base(viewModel, RelationTypes.Inner)
        {
        }
    }

    public class EnableOneToManyCommand : RelationToolCommandBase
    {
        /// <summary>
        /// One-to-many maps to RelationTypes.LeftJoin.
        /// </summary>
        public EnableOneToManyCommand(ModelViewModelBase viewModel) : base(viewModel, RelationTypes.LeftJoin)
        {
        }
    }

    public class EnableManyToManyCommand : RelationToolCommandBase
    {
        /// <summary>
        /// Many-to-many maps to RelationTypes.Intersect.
        /// </summary>
        public EnableManyToManyCommand(ModelViewModelBase viewModel) : base(viewModel, RelationTypes.Intersect)
        {
        }
    }

    /// <summary>Shows whether the selected form shows its list and detail views together, and switches it.</summary>
    public class ShowListDetailViewCommand : FormCommandBase, ICheckCommand
    {
        public ShowListDetailViewCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.ToggleListDetailView();
        }

        public bool IsChecked()
        {
            // The null-conditional and the "== true" test make the item show unchecked when no
            // form is selected or GetForm returns null.
            return ViewModel.GetForm(ViewModel.SelectedForm)?.ShowListDetailView == true;
        }
    }

    /// <summary>Ends the relationship tool.</summary>
    public class EnableSelectionToolCommand : CommandBase<ModelViewModelBase>
    {
        public EnableSelectionToolCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            // Clearing RelationTool with null ends relation drawing, but it leaves IsPanning as it
            // is.
            ViewModel.RelationTool = null;
        }
    }

    public class FormEditCommand : FormCommandBase
    {
        public FormEditCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.EditForm();
        }
    }

    public class FormRemoveCommand : FormCommandBase
    {
        public FormRemoveCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.RemoveSelectedForm();
        }
    }

    /// <summary>The Options submenu (its items have their own commands): enabled for a selected form.</summary>
    public class FormOptionsCommand : FormCommandBase
    {
        public FormOptionsCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
        }
    }

    /// <summary>
    /// Adding a field needs only a selected form, so this command derives from FormCommandBase, not
    /// from EditorCommandBase.
    /// </summary>
    public class EditorAddCommand : FormCommandBase
    {
        public EditorAddCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.AddEditor();
        }
    }

    public class EditorRemoveCommand : EditorCommandBase
    {
        public EditorRemoveCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.RemoveEditor();
        }
    }

    public class EditorEditCommand : EditorCommandBase
    {
        public EditorEditCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.EditEditor();
        }
    }

    public class EditorRulesCommand : EditorCommandBase
    {
        public EditorRulesCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.EditRules();
        }
    }

    /// <summary>The entries of a dropdown or flags field.</summary>
    public class EditorItemsCommand : EditorCommandBase
    {
        public EditorItemsCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.EditItems();
        }

        public override bool CanExecute()
        {
            // When no field is selected, SelectedProperty?.PropertyEditor is null, both
            // comparisons are false and the command is disabled. It is enabled for a DropdownList
            // or Flags editor, and disabled for any other editor such as Text.
            return ViewModel.SelectedProperty?.PropertyEditor == PropertyEditorType.DropdownList || ViewModel.SelectedProperty?.PropertyEditor == PropertyEditorType.Flags;
        }
    }

    /// <summary>The expression of a calculated field.</summary>
    public class EditorFormulaCommand : EditorCommandBase
    {
        public EditorFormulaCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.EditFormula();
        }

        public override bool CanExecute()
        {
            // The command is enabled only for a Calculation field; no selection gives null, which
            // is not equal to Calculation.
            return ViewModel.SelectedProperty?.PropertyEditor == PropertyEditorType.Calculation;
        }
    }

    public class RefreshLayoutCommand : CommandBase<ModelViewModelBase>
    {
        public RefreshLayoutCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.RefreshLayout();
        }

        public override bool CanExecute()
        {
            // Layout needs at least one shape, so on an empty surface the command is disabled.
            return ViewModel.Shapes.Count > 0;
        }
    }

    /// <summary>Ends the pan tool.</summary>
    public class SelectToolCommand : CommandBase<ModelViewModelBase>
    {
        public SelectToolCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            // Setting IsPanning to false ends panning only; RelationTool is left as it is.
            ViewModel.IsPanning = false;
        }
    }

    public class PanToolCommand : CommandBase<ModelViewModelBase>
    {
        public PanToolCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            // The pan tool is a flag on the view model and is independent of the relation tool.
            ViewModel.IsPanning = true;
        }
    }

    /// <summary>The Zoom submenu (Zoom In and Out have their own commands): enabled while there are forms.</summary>
    public class ZoomSubCommand : CommandBase<ModelViewModelBase>
    {
        public ZoomSubCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
        }

        public override bool CanExecute()
        {
            // Like RefreshLayoutCommand, this submenu is enabled only while the surface has at
            // least one shape.
            return ViewModel.Shapes.Count > 0;
        }
    }

    public class ZoomInCommand : CommandBase<ModelViewModelBase>
    {
        public ZoomInCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.ZoomIn();
        }

        public override bool CanExecute()
        {
            // Zooming in is enabled while Zoom is below MaxZoom, so it turns off once Zoom reaches
            // MaxZoom.
            return ViewModel.Zoom < ModelViewModelBase.MaxZoom;
        }
    }

    public class ZoomOutCommand : CommandBase<ModelViewModelBase>
    {
        public ZoomOutCommand(ModelViewModelBase viewModel) : base(viewModel)
        {
        }

        public override void Execute()
        {
            ViewModel.ZoomOut();
        }

        public override bool CanExecute()
        {
            // Zooming out is enabled while Zoom is above MinZoom; at MinZoom the command is
            // disabled.
            return ViewModel.Zoom > ModelViewModelBase.MinZoom;
        }
    }
}
