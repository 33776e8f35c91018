/*
 * Holds a correction's name and value, both kept as strings.
 */
namespace Valbevel.Common5d.Norms;

public class Correction {

    public string Name { get; set; }

    public string Value { get; set; }

}
