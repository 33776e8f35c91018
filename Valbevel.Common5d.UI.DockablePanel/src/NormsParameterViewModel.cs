/*
 * Read-only view over a norm Parameter: Name, Value and NormUnit are read from the wrapped object
 * on each access, beside a fixed layer id.
 */
using Valbevel.Common5d.Norms;
using Valbevel.CommonUI.Mvvm;

namespace Valbevel.Common5d.UI.DockablePanel.ViewModels;

public class NormsParameterViewModel : ObservableObject {

    private Parameter _source;

    /// <summary>
    /// 값 초과여부에 대하여 판별할 대상 레이어의 id 값
    /// </summary>
    public int LayerId { get; }

    public string Name => _source.Name;

    public string Value => _source.Value;

    public string NormUnit => _source.Unit;

    /// <summary>
    /// LayerId falls back to -1 when no layer is given, and neither field is reassigned after
    /// construction.
    /// </summary>
    public NormsParameterViewModel(Parameter source, int layerId = -1) {
        _source = source;
        LayerId = layerId;
    }

}
