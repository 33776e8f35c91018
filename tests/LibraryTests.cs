/*
 * Checks library types by their visible behaviour: when a norm property is valid, how a parameter
 * view model follows its parameter, and the one-byte return marshalling of ReportProgress.
 */
using mstManagedAPI;
using System.Reflection;
using System.Runtime.InteropServices;
using Valbevel.Common5d.Norms;
using Valbevel.Common5d.UI.DockablePanel.ViewModels;
using Xunit;

public class LibraryTests
{
    [Theory]
    [InlineData(null, true, "")]
    [InlineData("", true, "")]
    [InlineData("Value too high", false, "Value too high")]
    public void NormPropertyIsValidOnlyWithoutAnErrorMessage(string error, bool valid, string errorInfo)
    {
        // A null or empty error both mean valid with empty ErrorInfo. Any other text means invalid
        // and is shown unchanged.
        var property = new NormPropertyViewModel("Thickness", "12", error);
        Assert.Equal(valid, property.IsValid);
        Assert.Equal(errorInfo, property.ErrorInfo);
    }

    [Fact]
    public void NormsParameterReadsItsParameterLive()
    {
        var parameter = new Parameter { Name = "Thickness", Value = "12", Unit = "mm" };
        var viewModel = new NormsParameterViewModel(parameter);
        // Value changes after construction, so the view model must read the parameter live.
        parameter.Value = "15";
        Assert.Equal(("Thickness", "15", "mm", -1), (viewModel.Name, viewModel.Value, viewModel.NormUnit, viewModel.LayerId));
        // With no layer argument the id is -1, and a second argument sets it.
        Assert.Equal(3, new NormsParameterViewModel(parameter, 3).LayerId);
    }

    [Fact]
    public void ReportProgressHandsItsBoolAsOneByte()
    {
        var marshal = typeof(IProgressWnd).GetMethod("ReportProgress").ReturnParameter.GetCustomAttribute<MarshalAsAttribute>();
        Assert.Equal(UnmanagedType.U1, marshal.Value);
    }
}
