/*
 * Requires implementers to expose a settable, observable collection of Filter objects.
 */
using System.Collections.ObjectModel;
using ControlLibrary.Utils;

namespace ControlLibrary.Interfaces
{
    public interface IFilterHelper
    {
        ObservableCollection<Filter> Collection { get; set; }
    }
}
