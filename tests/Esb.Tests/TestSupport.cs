using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Esb.UI;
using Esb.UI.Installations;
using Esb.UI.Module.Helper;
using Esb.UI.ViewModels;
using QuabeRa.Core;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Utils;
using QuabeRa.Utils.Interfaces;
using Xunit;

// Dialogs and the program's singletons are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Esb.Tests
{
    /// <summary>
    /// The registrations Program.Main makes, and the answers a test gives to the dialogs a job
    /// shows (no test waits on a person).
    /// </summary>
    public static class TestSupport
    {
        public static readonly SoftwareLicense Licence = new SoftwareLicense();

        static TestSupport()
        {
            TypeRepository.Register<IExceptionHandler>(ExceptionHelper.Instance);
            TypeRepository.Register<IDatabaseTools>(new DatabaseTools());
            TypeRepository.Register<ISystem>(Licence);
            TypeRepository.Register<IVersion>(Licence);
            TypeRepository.Register<SoftwareConfiguration>(new MainSoftwareConfiguration());
        }

        /// <summary>Makes sure the program's registrations are in place.</summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Runs the action; each dialog it opens, in turn, gets the next answer: the answer is
        /// called with the newest open form and returns true once it has answered it.
        /// </summary>
        public static void Answering(Action action, params Func<Form, bool>[] answers)
        {
            var queue = new Queue<Func<Form, bool>>(answers);
            var timer = new Timer { Interval = 50 };
            var deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                // A dialog that no answer fits is closed after a while: a broken job fails, not waits.
                if (form != null && DateTime.Now > deadline)
                    form.Close();
                else if (form != null && queue.Count > 0 && queue.Peek()(form))
                    queue.Dequeue();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(queue);
        }

        /// <summary>An answer that presses the button with this text (OK, Cancel, Yes, No, ...).</summary>
        public static Func<Form, bool> Press(string text)
        {
            return form =>
            {
                var button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == text);
                button?.PerformClick();
                return button != null;
            };
        }

        /// <summary>An answer that types the texts into the dialog's text boxes, in order, then presses the button.</summary>
        public static Func<Form, bool> Typing(string button, params string[] texts)
        {
            return form =>
            {
                foreach (var pair in All(form).OfType<TextBox>().Zip(texts, (box, text) => new { box, text }))
                    pair.box.Text = pair.text;
                return Press(button)(form);
            };
        }

        /// <summary>The main form's view model (its field), as the program joins the modules to it.</summary>
        public static MainViewModel ViewModelOf(MainForm form)
        {
            return (MainViewModel)typeof(MainForm).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>An answer that presses the button of a dialog that shows this text.</summary>
        public static Func<Form, bool> Says(string text, string button = "OK")
        {
            return form => All(form).OfType<Label>().Any(l => l.Text.Contains(text)) && Press(button)(form);
        }

        /// <summary>An answer that chooses this file in an open or save dialog.</summary>
        public static Func<Form, bool> ChooseFile(string path)
        {
            return form =>
            {
                var box = All(form).OfType<ComboBox>().Skip(1).FirstOrDefault();
                var button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
                if (box == null || button == null)
                    return false;
                box.Text = path;
                button.PerformClick();
                return true;
            };
        }

        /// <summary>The form's controls, depth first.</summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                    yield return grandChild;
            }
        }
    }
}
