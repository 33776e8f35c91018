/*
 * View model for NormCorrectionsWindow that holds a norm name and its list of corrections, both
 * publicly settable.
 */
using Valbevel.Common5d.Norms;
using Valbevel.Common5d.UI.DockablePanel.Views;
using Valbevel.CommonUI.Mvvm;
using System.Collections.Generic;

namespace Valbevel.Common5d.UI.DockablePanel.ViewModels;

public class NormCorrectionsViewModel : BaseWindowViewModel<NormCorrectionsWindow> {

    public string NormName { get; set; }

    public List<Correction> Corrections { get; set; }

}
