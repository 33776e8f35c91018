/*
 * Code-behind whose constructor only loads the markup through InitializeComponent.
 */
namespace Valbevel.Common5d.UI.DockablePanel.Views;

public partial class NormCorrectionsWindow {

    public NormCorrectionsWindow() {
        InitializeComponent();
    }

}
