namespace ControlLibrary.Utils
{
    /// <summary>
    /// An item of IFilterHelper.Collection.
    /// </summary>
    public class Filter
    {
    }
}
