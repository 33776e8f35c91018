using Valbevel.Common5d.Norms;
using Valbevel.CommonUI.Mvvm;
using System.Windows.Controls;

namespace Valbevel.Common5d.UI.DockablePanel.ViewModels;

/// <summary>
/// <see cref="Norm"/>의 key-value를 DataGrid와 대응할 ViewModel.
/// <para>
/// 기본값 ( <see cref="ErrorInfo"/> == <see cref="string.Empty"/>).
/// <br>검사 결과 에러가 있으면 <see cref="ErrorInfo"/>에 기록하는 방식</br>
/// </para>
/// </summary>
public class NormPropertyViewModel {

    public NormPropertyViewModel(string name, string value, string errorInfo = null) {
        Name = name;
        Value = value;
        // A null error is stored as empty, so IsValid is true by default and only a non-empty
        // message marks the entry invalid.
        ErrorInfo = errorInfo ?? string.Empty;
    }

    public string Name { get; }

    public string Value { get; }

    /// <summary>
    /// 유효한 값인지. <see cref="ErrorInfo"/>가 <see cref="string.Empty"/> 인지 확인
    /// </summary>
    public bool IsValid => string.IsNullOrEmpty(ErrorInfo);

    public string ErrorInfo { get; }

}
