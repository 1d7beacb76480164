/*
 * Assembly-level attribute that parses a date string with DateTime.Parse and exposes it as Built.
 */
namespace BuildTools;

[AttributeUsage(AttributeTargets.Assembly)]
internal class BuildDateTimeAttribute : Attribute
{
    public BuildDateTimeAttribute(string date)
    {
        Built = DateTime.Parse(date);
    }

    public DateTime Built { get; }
}
