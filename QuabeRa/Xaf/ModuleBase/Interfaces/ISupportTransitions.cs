namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A main form that animates the change of the shown module.
    /// </summary>
    public interface ISupportTransitions
    {
        void StartTransition();

        void EndTransition();
    }
}
