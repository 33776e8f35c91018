/*
 * Builds a corrections view model for one norm, with two sample corrections, and opens it through
 * ShowDialog.
 */
using Valbevel.Common5d.Norms;
using Valbevel.Common5d.UI.DockablePanel.ViewModels;
using System;
using System.Collections.Generic;

namespace NormCorrections;

public static class Program {

    /// <summary>
    /// WPF windows need a single-threaded apartment, so Main must carry this attribute.
    /// </summary>
    [STAThread]
    public static void Main() {
        var viewModel = new NormCorrectionsViewModel {
            NormName = "Concrete works",
            Corrections = new List<Correction> {
                new Correction { Name = "Winter conditions", Value = "1.15" },
                new Correction { Name = "Cramped site", Value = "1.1" },
            },
        };
        viewModel.ShowDialog();
    }

}
