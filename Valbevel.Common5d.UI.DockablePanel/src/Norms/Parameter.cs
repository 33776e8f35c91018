/*
 * Holds a parameter's name, value and unit, each kept as a string.
 */
namespace Valbevel.Common5d.Norms;

public class Parameter {

    public string Name { get; set; }

    public string Value { get; set; }

    public string Unit { get; set; }

}
