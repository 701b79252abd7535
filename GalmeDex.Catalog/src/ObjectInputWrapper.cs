namespace GalmeDex.Catalog
{
    /// <summary>
    /// The interactor's managed side, kept through a GC handle in ObjectInput.
    /// </summary>
    public class ObjectInputWrapper
    {
    }
}
