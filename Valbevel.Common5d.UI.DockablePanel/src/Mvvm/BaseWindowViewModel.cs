using System.Windows;

namespace Valbevel.CommonUI.Mvvm;

public abstract class BaseWindowViewModel<TWindow> where TWindow : Window, new() {

    /// <summary>
    /// Creates the window with this view model as its DataContext and shows it as a dialog.
    /// </summary>
    public bool? ShowDialog() => new TWindow { DataContext = this }.ShowDialog();

}
