// Stand-in for DevExpress Utils.Animation (see README.md): transitions are kept but not animated;
// the module swap between StartTransition and EndTransition simply shows at once.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation;

public class TransitionManager : Component
{
    public TransitionManager(IContainer container)
    {
        container?.Add(this);
    }

    public NotifyList<Transition> Transitions { get; } = new NotifyList<Transition>();

    public void StartTransition(Control control) { }

    public void EndTransition() { }
}

public class Transition
{
    public Control Control { get; set; }
    public SlideTransition TransitionType { get; set; }
}

public class SlideTransition
{
    public SlideParameters Parameters { get; } = new SlideParameters();
}

public class SlideParameters
{
    public int FrameInterval { get; set; }
}
