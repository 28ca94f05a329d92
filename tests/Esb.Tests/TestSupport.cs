using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Esb.UI.Installations;
using Esb.UI.Module.Helper;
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
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null && queue.Count > 0 && queue.Peek()(form))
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
