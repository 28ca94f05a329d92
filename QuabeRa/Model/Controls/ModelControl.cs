/*
 * Draws the schema view model as a WPF grid: the first, auto-sized column holds the toolbox and
 * the second holds the drawing surface. Every PropertyChanged of the view model clears and
 * rebuilds the content canvas, drawing the relation lines and their labels first, then one box per
 * form with a line per editor. Zoom and pan are applied as a render transform on the content
 * canvas, so shapes keep their diagram coordinates. Mouse input on the surface either pans (with
 * the pan tool) or selects. Toolbox drops and clicks become AddToolboxItem calls in diagram
 * coordinates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.ToolBox;
using QuabeRa.Utils;

namespace QuabeRa.Model.Controls
{
    /// <summary>
    /// The diagram (WPF): the toolbox on the left, the forms and their relations on the right, drawn
    /// anew whenever the view model changes. Clicks, drags and drops only call the view model.
    /// </summary>
    public class ModelControl : Grid
    {
        private const double BoxWidth = 200;
        private readonly ISchemaViewModel viewModel;
        /// <summary>
        /// The surface clips the transformed content and accepts drops. content holds the shapes
        /// and is the only child a redraw clears.
        /// </summary>
        private readonly Canvas surface = new Canvas { Background = Brushes.White, ClipToBounds = true, AllowDrop = true };
        private readonly Canvas content = new Canvas();
        private ToolboxControl toolbox;
        /// <summary>
        /// Last mouse position on the surface, used to turn mouse moves into pan deltas.
        /// </summary>
        private Point last;

        public ModelControl(ISchemaViewModel viewModel)
        {
            this.viewModel = viewModel;
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition());
            SetColumn(surface, 1);
            surface.Children.Add(content);
            Children.Add(surface);
            surface.MouseLeftButtonDown += (s, e) =>
            {
                last = e.GetPosition(surface);
                // A click on empty surface clears the form selection. Clicks on boxes and editor
                // lines are marked handled in Click and never reach here, unless the pan tool is
                // on.
                if (!viewModel.IsPanning)
                    viewModel.SelectForm(null);
            };
            surface.MouseMove += (s, e) =>
            {
                var p = e.GetPosition(surface);
                if (viewModel.IsPanning && e.LeftButton == MouseButtonState.Pressed)
                    viewModel.PanBy(p.X - last.X, p.Y - last.Y);
                last = p;
            };
            surface.Drop += (s, e) =>
            {
                var item = e.Data.GetData(typeof(FormToolboxItem)) as FormToolboxItem;
                // The position is taken relative to the transformed content canvas, so the drop
                // point is already in diagram coordinates.
                var p = e.GetPosition(content);
                if (item != null)
                    viewModel.AddToolboxItem(item, p.X, p.Y);
            };
            viewModel.PropertyChanged += (s, e) => Draw();
            Draw();
        }

        /// <summary>The toolbox shown beside the diagram; a clicked item is added at the view's top left.</summary>
        public ToolboxControl Toolbox
        {
            get { return toolbox; }
            set
            {
                // A replaced toolbox is taken out of the grid before the new one is added.
                if (toolbox != null)
                    Children.Remove(toolbox);
                toolbox = value;
                Children.Add(value);
                // Maps the view point (40,40) back into diagram coordinates by undoing the
                // translation and then the scale. With OffsetX 100 and Zoom 2, the X is (40-100)/2
                // = -30.
                value.ItemClicked += item => viewModel.AddToolboxItem(item, (40 - viewModel.OffsetX) / viewModel.Zoom, (40 - viewModel.OffsetY) / viewModel.Zoom);
            }
        }

        private void Draw()
        {
            content.Children.Clear();
            // The scale is applied before the translation, so a diagram point p appears on screen
            // at p*Zoom+Offset.
            var transform = new TransformGroup();
            transform.Children.Add(new ScaleTransform(viewModel.Zoom, viewModel.Zoom));
            transform.Children.Add(new TranslateTransform(viewModel.OffsetX, viewModel.OffsetY));
            content.RenderTransform = transform;
            // Relations are added first, so the boxes added later sit above the lines.
            foreach (var relation in viewModel.Relations)
            {
                Point a = Center(relation.Parent), b = Center(relation.Child);
                content.Children.Add(new Line { X1 = a.X, Y1 = a.Y, X2 = b.X, Y2 = b.Y, Stroke = Brushes.SteelBlue, StrokeThickness = 2 });
                // The label's top-left corner is placed at the midpoint of the relation line.
                Place(new TextBlock { Text = relation.Relation.RelationalType.GetDescription(), Background = Brushes.White }, (a.X + b.X) / 2, (a.Y + b.Y) / 2);
            }
            foreach (var shape in viewModel.Shapes)
            {
                var model = shape.Model;
                var panel = new StackPanel();
                panel.Children.Add(new TextBlock { Text = shape.Form.Caption + " (" + shape.Form.FormType.GetDescription() + ")", FontWeight = FontWeights.Bold, Background = Brushes.LightSteelBlue, Padding = new Thickness(4) });
                foreach (var editor in model.Items)
                {
                    var line = new TextBlock { Text = editor.Name + " : " + editor.Editor, Padding = new Thickness(4, 1, 4, 1), Background = editor == viewModel.SelectedEditor ? Brushes.LightBlue : Brushes.Transparent };
                    // The closure captures this iteration's model and editor.
                    line.MouseLeftButtonDown += (s, e) => Click(e, () => viewModel.SelectEditor(model, editor));
                    panel.Children.Add(line);
                }
                var box = new Border { Width = BoxWidth, Child = panel, Background = Brushes.White, BorderBrush = model == viewModel.SelectedForm ? Brushes.OrangeRed : Brushes.Gray, BorderThickness = new Thickness(model == viewModel.SelectedForm ? 2 : 1) };
                box.MouseLeftButtonDown += (s, e) => Click(e, () => viewModel.SelectForm(model));
                Place(box, shape.X, shape.Y);
            }
        }

        private void Click(MouseButtonEventArgs e, System.Action select)
        {
            // With the pan tool a click starts a drag of the view instead.
            if (!viewModel.IsPanning && !e.Handled)
            {
                // Marking the event handled keeps the enclosing box and the surface from running
                // their handlers. Selecting an editor therefore doesn't reselect its form or clear
                // the selection.
                e.Handled = true;
                select();
            }
        }

        private void Place(UIElement element, double x, double y)
        {
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
            content.Children.Add(element);
        }

        private static Point Center(Visuals.FormShape shape)
        {
            // Estimates a box's height as a 24-unit header plus 18 units per editor line. With 3
            // editors the centre is 39 below the top and 100 to the right. 24+18n is always even,
            // so the integer halving is exact.
            return new Point(shape.X + BoxWidth / 2, shape.Y + (24 + 18 * shape.Model.Items.Count) / 2);
        }
    }
}
